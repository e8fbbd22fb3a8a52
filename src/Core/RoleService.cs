using System;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Role service
    /// </summary>
    public class RoleService : ServiceBase<IRoleRepository>, IRoleService
    {
        /// <summary>
        /// System administrator role name
        /// </summary>
        public const string SysAdminRoleName = "SysAdmin";

        /// <summary>
        /// Administrator role name
        /// </summary>
        public const string AdminRoleName = "Admin";

        /// <summary>
        /// User role name
        /// </summary>
        public const string UserRoleName = "User";

        /// <summary>
        /// Guest role name
        /// </summary>
        public const string GuestRoleName = "Guest";

        /// <summary>
        /// Initializes a new instance of the <see cref="RoleService"/> class.
        /// </summary>
        /// <param name="repository">The repository.</param>
        public RoleService(IRoleRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Gets role by its name
        /// </summary>
        /// <param name="roleName">role name</param>
        /// <returns>role object</returns>
        public Role GetRole(string roleName)
        {
            // The name is checked for null before the repository is queried; an unknown name comes
            // back as null, not an exception.
            roleName.IfNull("roleName");
            return _repository.Get(roleName);
        }

        /// <summary>
        /// Gets system administrator role
        /// </summary>
        /// <returns>system administrator role object</returns>
        public Role GetSysAdminRole()
        {
            // These four getters rely on role rows named exactly as the constants above; if a row
            // is missing they return null.
            return GetRole(SysAdminRoleName);
        }

        /// <summary>
        /// Gets administrator role
        /// </summary>
        /// <returns>administrator role object</returns>
        public Role GetAdminRole()
        {
            return GetRole(AdminRoleName);
        }

        /// <summary>
        /// Gets user role
        /// </summary>
        /// <returns>user role object</returns>
        public Role GetUserRole()
        {
            return GetRole(UserRoleName);
        }

        /// <summary>
        /// Gets guest role
        /// </summary>
        /// <returns>guest role object</returns>
        public Role GetGuestRole()
        {
            return GetRole(GuestRoleName);
        }

        /// <summary>
        /// Gets user roles
        /// </summary>
        /// <param name="userId">user identifier</param>
        /// <returns>user roles</returns>
        public Role[] GetUserRoles(long userId)
        {
            ((decimal)userId).IfNotGreater(0, "userId");
            // The check above requires userId greater than zero; the cast to decimal only lets the
            // shared guard accept a long.
            return _repository.GetUserRoles(userId);
        }

		/// <summary>
        /// Returns all the user roles
        /// </summary>
        /// <returns>user roles</returns>
        public Role[] GetRoles()
        {
            return _repository.GetRoles();
        }

        /// <summary>
        /// Gets user roles
        /// </summary>
        /// <param name="userGuid">user identifier</param>
        /// <returns>user roles</returns>
        public Role[] GetUserRoles(string userGuid)
        {
            userGuid.IfNull("userGuid");
            // Only null is checked here; any other string goes to the query as is.
            return _repository.GetUserRoles(userGuid);
        }

        /// <summary>
        /// Sets user roles
        /// </summary>
        /// <param name="user">user object</param>
        /// <param name="roles">user roles</param>
        /// <returns>true if seccussful</returns>
        public bool SetUserRoles(User user, Role[] roles)
        {
            user.IfNull("user");
            roles.IfNull("roles");

            // Keeps only roles whose Users hold no user with this Guid, so calling again never
            // adds the user to a role twice. Roles the user already has but which are not listed
            // stay assigned; nothing is removed.
            Role[] newRoles = roles.Where(r => r.Users.All(u => u.Guid != user.Guid)).ToArray();
            // If every role already holds the user, an empty array is passed, the repository still
            // commits and true is returned.
            return _repository.AddRolesUser(newRoles, user);
        }
	}
}
