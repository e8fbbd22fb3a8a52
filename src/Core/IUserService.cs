/*
 * User operations at service level that mirror the repository lookups, plus add, update, remove,
 * fetch by long key and a password reset.
 */
using System;
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IUserService
    {
        User GetUserByName(string userName);

        User GetUser(string email);

        bool AddUser(User user);

        bool RemoveUser(User user);

        bool UpdateUser(User user);

        void RefreshUser(User user);

        /// <summary>
        /// This overload and GetUser(string email) differ by parameter type; an integer argument
        /// binds here, and a string or a null literal binds to the e-mail overload.
        /// </summary>
        User GetUser(long userId);

        User GetUserByGuid(string guid);

        User GetUserByResetToken(string token);

        User GetUserByVerifToken(string token);

        User GetPrimaryUser(decimal accountId);

        User[] GetAccountUsers(decimal accountId);

        PagedResult<User> GetUsers(int? page, int? pageSize, string nickName, string firstName, string lastName, DateTime? signupDate, string sortField, bool sortOrder);

        User GetUserInfo(long id);

        Permissions GetPermissions(long userId);

        Role[] GetRoles(long userId);

        Role[] GetRoles(string email);

        bool AddUserRole(User user, Role role);

        bool SetUserRoles(User user, Role[] roles);

        /// <summary>
        /// Takes the User entity, not a key or an e-mail.
        /// </summary>
        bool ResetPassword(User user);
    }
}
