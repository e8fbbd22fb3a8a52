/*
 * Wraps an email repository inherited from ServiceBase. Lookups and writes are passed to it
 * unchanged, and the three write methods first reject a null entity. IsValid checks address format
 * with a regular expression and does not touch the repository.
 */
using System;
using System.Text.RegularExpressions;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Provides access to email addresses.
    /// </summary>
    public class UserEmailService 
        : ServiceBase<IUserEmailRepository>, IUserEmailService
    {
        /// <summary>
        /// Creates a new UserEmailService instance.
        /// </summary>
        /// <param name="repository">A repository that provides access to email entities.</param>
        public UserEmailService(IUserEmailRepository repository) : base(repository)
        {
        }

        public UserEmail GetPrimaryUserEmail(long userId)
        {
            return _repository.GetPrimaryUserEmail(userId);
        }

        public bool AddUserEmail(UserEmail usrEmail)
        {
            // Null is rejected before the repository is called. RemoveUserEmail and
            // UpdateUserEmail guard the same way, while the lookup methods pass their arguments
            // through unchecked.
            if (usrEmail == null)
            {
                throw new ArgumentNullException(@"usrEmail");
            }

            return _repository.Add(usrEmail);
        }

        public bool RemoveUserEmail(UserEmail usrEmail)
        {
            if (usrEmail == null)
            {
                throw new ArgumentNullException(@"usrEmail");
            }

            return _repository.Remove(usrEmail);
        }

        public bool UpdateUserEmail(UserEmail usrEmail)
        {
            if (usrEmail == null)
            {
                throw new ArgumentNullException(@"usrEmail");
            }

            return _repository.Update(usrEmail);
        }

        public UserEmail GetUserEmail(decimal id)
        {
            return _repository.Get(id);
        }

        public UserEmail GetUserEmail(string email)
        {
            return _repository.GetUserEmail(email);
        }

        public UserEmail[] GetUserEmailsByUser(User usr)
        {
            return _repository.GetUserEmailsByUser(usr);
        }

        public UserEmail[] GetUserEmailsByUser(decimal usrId)
        {
            return _repository.GetUserEmailsByUser(usrId);
        }

        public bool IsValid(string email)
        {
            return Regex.IsMatch(email, @"^[-a-zA-Z0-9_+][-.a-zA-Z0-9_+]{0,}@(?:[-a-zA-Z0-9]+\.)+[a-zA-Z]{2,9}$");
        }
    }
}
