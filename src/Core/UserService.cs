/*
 * Exposes user lookups, account and role queries, paging and password reset by forwarding each
 * call to the repository held by ServiceBase. Only GetUserByName, GetUser(string) and
 * ResetPassword check their input first. ResetPassword is the one method that changes an entity
 * itself, setting a fresh reset token before saving it through the repository's Update.
 */
using System;
using Groupdocs.Common;
using Groupdocs.Data;
using Groupdocs.Security;

namespace Groupdocs.Core
{
    /// <summary>
    /// Provides access to users.
    /// </summary>
    public class UserService 
        : ServiceBase<IUserRepository>, IUserService
    {
        public UserService(IUserRepository repository) : base(repository)
        {
        }

        public User GetUserByName(string userName)
        {
            // Whitespace-only names are rejected here, whereas GetUser(string) below uses
            // IsNullOrEmpty, so an email of "  " still reaches the repository.
            if (String.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentNullException(@"userName");
            }

            return _repository.GetUserByName(userName);
        }

        public User GetUser(string email)
        {
            if (String.IsNullOrEmpty(email))
            {
                // Thrown without a parameter name, unlike the other null guards in these services.
                throw new ArgumentNullException();
            }

            return _repository.GetUser(email);
        }

        public bool AddUser(User user)
        {
            return _repository.Add(user);
        }

        public bool RemoveUser(User user)
        {
            return _repository.Remove(user);
        }

        public bool UpdateUser(User user)
        {
            return _repository.Update(user);
        }

        public void RefreshUser(User user)
        {
            _repository.RefreshUser(user);
        }

        /// <summary>
        /// This overload looks a user up by numeric id; the string overload above looks up by
        /// email.
        /// </summary>
        public User GetUser(long userId)
        {
            return _repository.Get(userId);
        }

        public User GetUserByGuid(string guid)
        {
            return _repository.GetUserByGuid(guid);
        }

        public User GetUserByResetToken(string token)
        {
            return _repository.GetUserByResetToken(token);
        }

        public User GetUserByVerifToken(string token)
        {
            return _repository.GetUserByVerifToken(token);
        }

        public User GetPrimaryUser(decimal accountId)
        {
            return _repository.GetPrimaryUser(accountId);
        }

        public User[] GetAccountUsers(decimal accountId)
        {
            return _repository.GetAccountUsers(accountId);
        }

        public PagedResult<User> GetUsers(
            int? page, 
            int? pageSize, 
            string nickName, 
            string firstName, 
            string lastName, 
            DateTime? signupDate, 
            string sortField, 
            bool sortOrder)
        {
            // All filters, paging values and the sort flag go to the repository unchanged, so the
            // handling of a null page or pageSize and the meaning of sortOrder are decided there.
            return _repository.GetUsers(
                page, pageSize, nickName, firstName, lastName, signupDate, 
                sortField, sortOrder);
        }

        public User GetUserInfo(long id)
        {
            return _repository.GetUserInfo(id);
        }

        public Permissions GetPermissions(long userId)
        {
            return _repository.GetPermissions(userId);
        }
        
        public Role[] GetRoles(long userId)
        {
            return _repository.GetRoles(userId);
        }

        public Role[] GetRoles(string email)
        {
            return _repository.GetRoles(email);
        }

        public bool AddUserRole(User user, Role role)
        {
            return _repository.AddUserRole(user, role);
        }

        public bool SetUserRoles(User user, Role[] roles)
        {
            return _repository.SetUserRoles(user, roles);
        }

        public bool ResetPassword(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(@"user");
            }

            // The value from KeyGenerator.Generate(64) replaces any earlier token on the passed
            // entity before saving. If Update returns false, the in-memory user still carries the
            // new token.
            user.PswdResetToken = KeyGenerator.Generate(64);

            return _repository.Update(user);
        }
    }
}
