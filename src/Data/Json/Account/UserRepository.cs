/*
 * Serves user lookups from the Data list of the JsonRepository base, whose constructor receives
 * the path the path finder returns for FileName. Each lookup locks the shared _syncRoot, scans
 * Data in memory and turns a JsonFileException into a GroupdocsCoreException with a
 * method-specific error code; other exceptions pass through unwrapped. The Find-based lookups
 * return the first match in list order or null, and GetAccountUsers and GetUsers return arrays
 * that are empty when nothing matches. RefreshUser hands its user straight to the base Refresh
 * without taking the lock.
 */
using System;
using System.Linq;
using Groupdocs.Core;
using Groupdocs.Core.Exceptions;
using Groupdocs.Utils;
using Groupdocs.Common;

namespace Groupdocs.Data.Json.Account
{
    /// <summary>
    /// Represents json based user repository.
    /// </summary>
    public class UserRepository : JsonRepository<User>, IUserRepository
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="UserRepository"/> class.
        /// </summary>
        /// <param name="pathFinder">The path finder.</param>
        public UserRepository(IRepositoryPathFinder pathFinder)
            : base(pathFinder.Find(UserRepository.FileName))
        { }

        #endregion

        #region IUserRepository Implementation

        /// <summary>
        /// No lock is taken here; the call is passed to the base Refresh unchanged.
        /// </summary>
        public void RefreshUser(User user)
        {
            Refresh(user);
        }

        public User GetUser(string email)
        {
            // Every lookup in this class locks this same _syncRoot, so these scans of Data never
            // run at the same time.
            lock (this._syncRoot){
                try
                {
                    return this.Data.Find(
                        delegate(Groupdocs.Data.User user)
                        {
                            // The comparison is ordinal and case-sensitive, so addresses differing
                            // only in letter case do not match. Find returns the first match in
                            // list order, or null. A null email finds the first user whose UserName
                            // is null.
                            return user.UserName == email;
                        }
                    );
                }
                catch (JsonFileException e)
                {
                    // Only JsonFileException is converted. GetUserInfo reports this same
                    // GetUserFailed code.
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetUserFailed, e);
                }
            }
        }

        public User GetUserByGuid(string guid)
        {
            lock (this._syncRoot){
                try
                {
                    return this.Data.Find(
                        delegate(Groupdocs.Data.User user)
                        {
                            // Guid is compared as a plain string with ordinal, case-sensitive
                            // equality, so the same value written in different letter case does
                            // not match.
                            return user.Guid == guid;
                        }
                    );
                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetUserByGuidFailed, e);
                }
            }

        }

        public User GetUserByName(string userName)
        {
            lock (this._syncRoot){
                try
                {
                    return this.Data.Find(
                        delegate(Groupdocs.Data.User user)
                        {
                            // This is the same predicate as in GetUser, so both methods return the
                            // same user for the same string and differ only in the error code they
                            // report.
                            return user.UserName == userName;
                        }
                    );
                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetUserByNameFailed, e);
                }
            }
        }

        public User GetUserByResetToken(string token)
        {
            lock (this._syncRoot){
                try
                {
                    return this.Data.Find(
                        delegate(Groupdocs.Data.User user)
                        {
                            // A null token returns the first user whose PswdResetToken is null, not
                            // null.
                            return user.PswdResetToken == token;
                        }
                    );
                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetUserByResetTokenFailed, e);
                }
            }
        }

        public User GetUserByVerifToken(string token)
        {
            lock (this._syncRoot){
                try
                {
                    return this.Data.Find(
                        delegate(Groupdocs.Data.User user)
                        {
                            // The same applies to VerificationToken: a null token matches the first user
                            // that has none.
                            return user.VerificationToken == token;
                        }
                    );
                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetUserByTokenFailed, e);
                }
            }
        }

        public User GetPrimaryUser(decimal accountId)
        {
            lock (this._syncRoot){
                try
                {
                    return this.Data.Find(
                        delegate(Groupdocs.Data.User user)
                        {
                            // A null IsPrimary counts as not primary. If an account has several
                            // primary users, the first in list order is returned; if it has none,
                            // null.
                            return (user.IsPrimary ?? false) && user.AccountId == accountId;
                        }
                    );
                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetPrimaryUserFailed, e);
                }
            }
        }

        public User[] GetAccountUsers(decimal accountId)
        {
            lock (this._syncRoot){
                try
                {
                    // FindAll keeps list order and gives an empty array, never null, when the
                    // account has no users.
                    return this.Data.FindAll(
                        delegate(Groupdocs.Data.User user)
                        {
                            return user.AccountId == accountId;
                        }
                    ).ToArray();
                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetAccountUsersFailed, e);
                }
            }
        }

        /// <summary>
        /// Filters, sorts and optionally pages the users, enumerating the query inside the lock. A
        /// null or empty text filter and a null signupDate are skipped; any given filter must match
        /// exactly, with ordinal, case-sensitive comparison for the text fields.
        /// </summary>
        public Groupdocs.Common.PagedResult<User> GetUsers(int? page, int? pageSize, string nickName, string firstName, string lastName, DateTime? signupDate, string sortField, bool sortOrder)
        {
            lock (this._syncRoot){
                try
                {
                    var users =
                        from u in this.Data
                        where ((string.IsNullOrEmpty(nickName) || u.UserName == nickName) 
                               && (string.IsNullOrEmpty(firstName) || u.FirstName == firstName)
                               && (string.IsNullOrEmpty(lastName) || u.LastName == lastName)
                               && (!signupDate.HasValue || u.SignupDate == signupDate.Value))
                        select u;

                    // sortField must match one of these names exactly, letter case included. A
                    // true sortOrder sorts ascending and false sorts descending.
                    switch (sortField)
                    {
                        case "UserName":
                            users = sortOrder ? users.OrderBy(a => a.UserName) : users.OrderByDescending(a => a.UserName);
                            break;
                        case "LastName":
                            users = sortOrder ? users.OrderBy(a => a.LastName) : users.OrderByDescending(a => a.LastName);
                            break;      
                        case "FirstName":
                            users = sortOrder ? users.OrderBy(a => a.FirstName) : users.OrderByDescending(a => a.FirstName);
                            break;
                        case "SignupDate":
                            users = sortOrder ? users.OrderBy(a => a.SignupDate) : users.OrderByDescending(a => a.SignupDate);
                            break;                  
                        default:
                            // Any other sortField, null included, sorts by Id ascending and
                            // ignores sortOrder.
                            users = users.OrderBy(a => a.Id);
                            break;
                    }

                    // return paged result
                    if (page.HasValue && pageSize.HasValue)
                    {
                        // page is 1-based: page 3 with pageSize 10 skips (3-1)*10 = 20 users and
                        // takes up to 10. Count is the total number of filtered users, not the
                        // page length. The query runs twice, once for Count and once for the
                        // array, both under the lock. A page of 0 gives a negative skip, which
                        // Skip treats as zero, so the first page comes back.
                        return new PagedResult<User>
                        {
                            Count = users.Count(),
                            Entities = users.Skip((page.Value - 1) * pageSize.Value).Take(pageSize.Value).ToArray()
                        };
                    }

                    // simple result
                    return new PagedResult<User> { Count = users.Count(), Entities = users.ToArray() };

                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetUsersFailed, e);
                }
            }
        }

        public User GetUserInfo(long id)
        {
            lock (this._syncRoot){
                try
                {
                    // SingleOrDefault returns null when no user has this id but throws
                    // InvalidOperationException when two or more do, and the catch below does not
                    // wrap that exception.
                    return this.Data.Where(
                        user => user.Id == id
                    ).SingleOrDefault();
                }
                catch (JsonFileException e)
                {
                    throw new GroupdocsCoreException(GroupdocsErrorCodes.GetUserFailed, e);
                }
            }
        }

        public Common.Permissions GetPermissions(long userId)
        {
            throw new NotImplementedException();
        }

        public Role[] GetRoles(long userId)
        {
            throw new NotImplementedException();
        }

        public Role[] GetRoles(string email)
        {
            throw new NotImplementedException();
        }

        public bool AddUserRole(User user, Role role)
        {
            throw new NotImplementedException();
        }

        public bool SetUserRoles(User user, Role[] roles)
        {
            throw new NotImplementedException();
        }



        #endregion
    }
}
