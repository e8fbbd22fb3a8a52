/*
 * Queries and updates Role records through the database context given to the constructor. Lookups
 * by name, by numeric user id or by user Guid run as LINQ queries over the context's Roles set.
 * Listing all roles reads the inherited entity set. A DataException raised while querying or
 * committing is rethrown wrapped in a GroupdocsCoreException, with the original kept as the inner
 * exception, and other exception types pass through unchanged. AddRolesUser is the only method
 * that writes, and it calls Commit itself.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using Groupdocs.Auxiliary;
using Groupdocs.Data;
using Groupdocs.Core.Exceptions;
using System.Data;


namespace Groupdocs.Core
{
    /// <summary>
    /// RoleRepository
    /// </summary>
	public class RoleRepository : EntitiesRepository<Role>, IRoleRepository
    {
        public RoleRepository(IWelletraDb context) : base(context) { }

        /// <summary>
        /// Gets Role by specified role name
        /// </summary>
        /// <param name="roleName"></param>
        /// <returns></returns>
        public Role Get(string roleName)
        {
            try
            {
                // FirstOrDefault yields null when no role has exactly this name, so callers must
                // handle a missing role.
                return _context.Roles.FirstOrDefault(r => r.Name == roleName);
            }
            catch (DataException dex)
            {
                // The role name is put into the message so the failing lookup can be identified.
                throw new GroupdocsCoreException("Error obtaining object with query {0}".SFormat(roleName),
                                                 dex);
            }
        }

        /// <summary>
        /// Gets user roles
        /// </summary>
        /// <param name="userId">user identifier</param>
        /// <returns>user roles</returns>
        public Role[] GetUserRoles(long userId)
        {
            try
            {
                // Selects the roles whose Users collection holds a user with this Id, so a user
                // with no roles gives an empty array.
                return _context.Roles.Where(r => r.Users.Any(u => u.Id == userId)).ToArray();
            }
            catch (DataException dex)
            {
                throw new GroupdocsCoreException("Error obtaining object with query {0}".SFormat(userId),
                                                 dex);
            }
        }

        /// <summary>
        /// Gets users roles
        /// </summary>
        /// <returns>user roles</returns>
        public Role[] GetRoles()
        {
            try
            {
                // Materializes every role without any filter.
                return _objectSet.ToArray();
            }
            catch (DataException dex)
            {
                throw new GroupdocsCoreException("Error obtaining objects",
                                                 dex);
            }
        }

        /// <summary>
        /// Gets user roles
        /// </summary>
        /// <param name="userGuid">user user guid</param>
        /// <returns>user roles</returns>
        public Role[] GetUserRoles(string userGuid)
        {
            try
            {
                return _context.Roles.Where(r => r.Users.Any(u => u.Guid == userGuid)).ToArray();
            }
            catch (DataException dex)
            {
                throw new GroupdocsCoreException("Error obtaining object with query {0}",
                                                 dex);
            }
        }

        /// <summary>
        /// Adds user roles
        /// </summary>
        /// <param name="roles">roles object</param>
        /// <param name="user">user object</param>
        /// <returns>true if seccussful</returns>
        public bool AddRolesUser(Role[] roles, User user)
        {
            try
            {
                // Adds the user to each role's Users collection, and the lambda parameter named u
                // is a Role. An empty array adds nothing, yet Commit still runs and true is
                // returned.
                Array.ForEach(roles, u => u.Users.Add(user));
                // Commit is called once, after the user has been linked to every role.
                this.Commit();
                // On this path the method returns only true, and failures reach the caller as
                // exceptions.
                return true;
            }
            catch (DataException dex)
            {
                throw new GroupdocsCoreException("Error assigning user roles", dex);
            }
        }
    }
}
