using Groupdocs.Data;

namespace Groupdocs.Core.Application
{
    public interface IAccountManagementService
    {
        /// <summary>
        /// Creates an account together with its primary user; null when it cannot be created.
        /// </summary>
        Account CreateAccount(string email, string userName, string lang);

        User GetUser(long userId);

        User FindUser(string email);
    }
}
