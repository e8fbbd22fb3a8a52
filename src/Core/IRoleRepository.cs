/*
 * Extends the generic role repository with lookups by role name, a role list, a user's roles by id
 * or guid, and assigning roles to a user.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IRoleRepository : Groupdocs.Data.IRepository<Role>
    {
        Role Get(string roleName);

        Role[] GetRoles();

        Role[] GetUserRoles(long userId);

        Role[] GetUserRoles(string userGuid);

        bool AddRolesUser(Groupdocs.Data.Role[] roles, Groupdocs.Data.User user);
    }
}
