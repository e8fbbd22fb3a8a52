/*
 * UserEmail operations: fetch by key, address or user, or the primary address, plus add, update
 * and remove, and an address check that returns a bool.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IUserEmailService
    {
        UserEmail GetPrimaryUserEmail(long userId);

        bool AddUserEmail(UserEmail usrEmail);

        bool RemoveUserEmail(UserEmail usrEmail);

        bool UpdateUserEmail(UserEmail usrEmail);

        UserEmail GetUserEmail(decimal id);

        UserEmail GetUserEmail(string email);

        UserEmail[] GetUserEmailsByUser(User usr);

        UserEmail[] GetUserEmailsByUser(decimal usrId);

        bool IsValid(string email);
    }
}
