namespace Groupdocs.Data.MsSql.Account
{
    using System;
    using System.Data;
    using Groupdocs.Core;
    using Groupdocs.Core.Exceptions;
    using Common;
    using System.Linq;
    /// <summary>
    /// Provides utility methods to retrieve existing user info and manage user roles.
    /// </summary>
    public class UserRepository : EntitiesRepository<User>, IUserRepository
    {
        public UserRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets the user by guid.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <returns></returns>
        public User GetUserByGuid(string guid)
        {
            // Only DataException is wrapped in GroupdocsCoreException. Any other exception reaches
            // the caller unchanged.
            try
            {
                return _objectSet.Where(u => u.Guid == guid).FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to read user info by provided Guid.", ex);
            }
        }

        /// <summary>
        /// Gets the user by name.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">Parameter 'userName' is not provided</exception>
        public User GetUserByName(string userName)
        {
            // An empty string is rejected the same way as null.
            if (String.IsNullOrEmpty(userName))
                throw new ArgumentNullException("Parameter 'userName' is not provided");

            try
            {
                if (userName != null) return _context.Users.Where(u => u.UserName == userName).FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to read user info by provided UserName.", ex);
            }

            return null;
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="email">Email address associated with the user.</param>
        /// <returns>
        ///   <see cref="Groupdocs.Common.User"/> instance or NULL if user not found.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Parameter 'user' is not provided</exception>
        public User GetUser(string email)
        {
            // An empty string is rejected the same way as null.
            if (String.IsNullOrEmpty(email))
                throw new ArgumentNullException("Parameter 'user' is not provided");

            try
            {
                // The address is looked up in UserEmails and not in UserName. If several users
                // share the address, the first match is returned.
                return
                    _context.Users.Join(_context.UserEmails,
                                        u => u.Id,
                                        ue => ue.UserId,
                                        (u, e) => new { User = u, UserEmail = e })
                            .Where(el => el.UserEmail.Address == email)
                            .Select(item => item.User)
                            .FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to retrieve users list.", ex);
            }
        }

        /// <summary>
        /// Gets the primary user.
        /// </summary>
        /// <param name="accountId">Account ID.</param>
        /// <returns></returns>
        public User GetPrimaryUser(decimal accountId)
        {
            if (accountId <= 0) throw new ArgumentOutOfRangeException("'accountId' needs to be greater than zero");

            try
            {
                // A null IsPrimary counts as not primary. If several users qualify, the first one
                // found is returned.
                return _context.Users.FirstOrDefault(u => u.AccountId == accountId && (u.IsPrimary ?? false));
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to retrieve primary user for a given account.", ex);
            }
        }

        /// <summary>
        /// Gets the account users.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns></returns>
        public User[] GetAccountUsers(decimal accountId)
        {
            try
            {
                // Only users whose Status is 0 or null are returned.
                return _objectSet.Where(u => u.AccountId == accountId && (u.Status ?? 0) == 0)
                                 .ToArray();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to retrieve users list.", ex);
            }
        }

        /// <summary>
        /// Refreshes the user.
        /// </summary>
        /// <param name="user">The user.</param>
        public void RefreshUser(User user)
        {
            try
            {
                _context.Refresh(user);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gets the user by reset token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        public User GetUserByResetToken(string token)
        {
            if (String.IsNullOrEmpty(token)) throw new ArgumentNullException("'token' is null or empty");

            try
            {
                // A token that belongs to a user whose Status is not 0 or null gives null, the
                // same as an unknown token.
                return _context.Users.Where(
                    u => u.PswdResetToken == token && (u.Status ?? 0) == 0)
                               .FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Provide token was not found.", ex);
            }
        }

        /// <summary>
        /// Gets the user by verification token.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        public User GetUserByVerifToken(string token)
        {
            if (String.IsNullOrEmpty(token)) throw new ArgumentNullException("'token' is null or empty");

            try
            {
                // Same status rule as the reset-token lookup.
                return _context.Users.Where(
                    u => u.VerificationToken == token && (u.Status ?? 0) == 0).
                                FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Provide token was not found.", ex);
            }
        }

        /// <summary>
        /// Gets the permissions.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <returns></returns>
        public Groupdocs.Common.Permissions GetPermissions(long userId)
        {
            try
            {
                var result = _context.UserPermissions.FirstOrDefault(u => u.UserId == userId);
                // A user with no permissions row gets the value 0.
                return (Groupdocs.Common.Permissions)(result != null ? result.Permissions.Value : 0);
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to retrieve user permissions.", ex);
            }
        }

        /// <summary>
        /// Gets the roles.
        /// </summary>
        /// <param name="userId">Id of the user.</param>
        /// <returns></returns>
        public Role[] GetRoles(long userId)
        {
            try
            {
                var result = _context.Users.Where(u => u.Id == userId).Select(u => u.Roles).FirstOrDefault();
                // An unknown user gives an empty array, never null.
                return result != null ? result.ToArray() : new Role[] { };
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to retrieve user roles.", ex);
            }
        }

        /// <summary>
        /// Gets the roles.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <returns></returns>
        public Role[] GetRoles(string email)
        {
            try
            {
                // Matched against UserName, not against the UserEmails table that GetUser uses.
                var result = _context.Users.Where(u => u.UserName == email).Select(u => u.Roles).FirstOrDefault();
                return result != null ? result.ToArray() : new Role[] { };
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to retrieve user roles.", ex);
            }
        }

        /// <summary>
        /// Adds the user role.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="role">The role.</param>
        public bool AddUserRole(User user, Role role)
        {
            try
            {
                _context.AttachTo(_context.Users, user);
                _context.AttachTo(_context.Roles, role);
                // Loading the stored roles first lets Commit add only the new link to what is
                // already saved.
                _context.LoadProperty(user, u => u.Roles);
                user.Roles.Add(role);
                Commit();
                return true;
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to add a user role.", ex);
            }
            finally
            {
                // Detaching in finally, even after a failed Commit, keeps the context from still
                // tracking user and role. Entity Framework refuses to attach an object whose key
                // it already tracks, so a later call with the same entities could otherwise fail.
                _context.Detach(user);
                _context.Detach(role);
            }
        }

        /// <summary>
        /// Sets the user roles.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="roles">The roles.</param>
        /// <returns></returns>
        public bool SetUserRoles(User user, Role[] roles)
        {
            try
            {
                _context.AttachTo(_context.Users, user);
                AttachAll(_context.Roles, roles);
                _context.LoadProperty(user, u => u.Roles);
                // Clear works on the loaded set, so the saved roles are replaced as a whole. An
                // empty roles array leaves the user with no roles.
                user.Roles.Clear();
                Array.ForEach(roles, p => user.Roles.Add(p));
                Commit();
                return true;
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to set user roles.", ex);
            }
            finally
            {
                _context.Detach(user);
                // Runs on success and on failure, for the same reason as the detach in
                // AddUserRole.
                DetachAll(_context.Roles, roles);
            }
        }

        /// <summary>
        /// Gets a page of users.
        /// </summary>
        /// <param name="page">The requested page.</param>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="nickName">The nick name.</param>
        /// <param name="firstName">The first name.</param>
        /// <param name="lastName">The last name.</param>
        /// <param name="signupDate">The signup date.</param>
        /// <param name="sortField">The name of the sorting field.</param>
        /// <param name="sortOrder">The  sorting order.</param>
        /// <returns></returns>
        public Groupdocs.Common.PagedResult<User> GetUsers(int? page, int? pageSize, string nickName, string firstName, string lastName, DateTime? signupDate, string sortField, bool sortOrder)
        {
            try
            {
                // A null or empty text filter and a null signupDate each drop their clause. The
                // date bound is inclusive. Users with a null IsPrimary are excluded, and a null
                // Status counts as 0.
                IQueryable<User> query = _objectSet.Where(
                    u => u.IsPrimary.HasValue &&
                         u.IsPrimary.Value && (u.Status ?? 0) == 0 &&
                         (String.IsNullOrEmpty(nickName) || u.UserName.Contains(nickName)) &&
                         (String.IsNullOrEmpty(firstName) || u.FirstName.Contains(firstName)) &&
                         (String.IsNullOrEmpty(lastName) || u.LastName.Contains(lastName)) &&
                         (!signupDate.HasValue || u.SignupDate >= signupDate.Value));

                // sortOrder true means ascending. A null or unknown sortField always falls back to
                // Id ascending and ignores sortOrder. LINQ to Entities accepts Skip only on a
                // sorted query, so every path must order.
                switch (sortField)
                {
                    case "UserName": query = sortOrder ? query.OrderBy(p => p.UserName) : query.OrderByDescending(p => p.UserName); break;
                    case "LastName": query = sortOrder ? query.OrderBy(p => p.LastName) : query.OrderByDescending(p => p.LastName); break;
                    case "FirstName": query = sortOrder ? query.OrderBy(p => p.FirstName) : query.OrderByDescending(p => p.FirstName); break;
                    case "SignupDate": query = sortOrder ? query.OrderBy(p => p.SignupDate) : query.OrderByDescending(p => p.SignupDate); break;
                    default: query = query.OrderBy(p => p.Id); break;
                }

                // Paging applies only when both page and pageSize are given. Otherwise the whole
                // filtered, sorted list is returned.
                if (page.HasValue && pageSize.HasValue)
                    return new Groupdocs.Common.PagedResult<User>()
                            {
                                Count = query.Count(),
                                Entities = query.Skip((page.Value - 1) * pageSize.Value).Take(pageSize.Value).ToArray()
                            };

                return new Groupdocs.Common.PagedResult<User>() { Count = query.Count(), Entities = query.ToArray() };
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Unable to retrieve users list.", ex);
            }
        }

        /// <summary>
        /// Gets the user information.
        /// </summary>
        /// <param name="id">The user id.</param>
        /// <returns></returns>
        public User GetUserInfo(long id)
        {
            // Unlike the other lookups, errors here are not wrapped. SingleOrDefault throws if
            // more than one row has this id.
            return _objectSet.Where(u => u.Id == id).SingleOrDefault();
        }
    }
}
