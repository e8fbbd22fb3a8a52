/*
 * Extends the generic User repository with lookups by e-mail, guid, name, reset or verification
 * token and account, plus a paged user search, permissions and roles.
 */
using System;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IUserRepository : IRepository<User>
    {
        void RefreshUser(User user);

        User GetUser(string email);

        User GetUserByGuid(string guid);

        User GetUserByName(string userName);

        User GetUserByResetToken(string token);

        User GetUserByVerifToken(string token);

        User GetPrimaryUser(decimal accountId);

        User[] GetAccountUsers(decimal accountId);

        /// <summary>
        /// page and pageSize are nullable ints; sortField is a string and sortOrder a bool.
        /// </summary>
        Groupdocs.Common.PagedResult<User> GetUsers(int? page, int? pageSize, string nickName, string firstName, string lastName, DateTime? signupDate, string sortField, bool sortOrder);

        User GetUserInfo(long id);

        Groupdocs.Common.Permissions GetPermissions(long userId);

        Role[] GetRoles(long userId);

        Role[] GetRoles(string email);

        bool AddUserRole(User user, Role role);

        /// <summary>
        /// SetUserRoles takes the whole role array, while AddUserRole takes one role.
        /// </summary>
        bool SetUserRoles(User user, Role[] roles);
    }
}
