/*
 * Declares role lookups by name, dedicated getters for the system admin, admin, user and guest
 * roles, role listing, and reading or setting a user's roles.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IRoleService
    {
        Role GetRole(string roleName);

        Role GetSysAdminRole();

        Role GetAdminRole();

        Role GetUserRole();

        Role GetGuestRole();

        Role[] GetRoles();

        Role[] GetUserRoles(long userId);

        Role[] GetUserRoles(string userGuid);

        /// <summary>
        /// Takes the user first and the roles second, the reverse of the argument order in the
        /// repository's AddRolesUser.
        /// </summary>
        bool SetUserRoles(Groupdocs.Data.User user, Groupdocs.Data.Role[] roles);
    }
}
