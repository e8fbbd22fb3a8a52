/*
 * Creates an account, its primary user and that user's primary e-mail through three repositories,
 * and looks users up by id or by e-mail. CreateAccount adds the records in order, and each add
 * needs the id the previous one produced. It returns null at the first add that fails, and it does
 * not remove the records added before the failure.
 */
using Groupdocs.Auxiliary;
using Groupdocs.Data;
using System;

namespace Groupdocs.Core.Application
{
    /// <summary>
    /// Creates accounts with their primary users and finds users for the management services.
    /// </summary>
    public class AccountManagementService : IAccountManagementService
    {
        private IAccountRepository _accountRepository;
        private IUserRepository _userRepository;
        private IUserEmailRepository _userEmailRepository;

        public AccountManagementService(IAccountRepository accountRepository,
            IUserRepository userRepository,
            IUserEmailRepository userEmailRepository)
        {
            this._accountRepository = accountRepository;
            this._userRepository = userRepository;
            this._userEmailRepository = userEmailRepository;
        }

        /// <summary>
        /// The account's primary user takes the user name, and the e-mail becomes its primary address.
        /// </summary>
        public Account CreateAccount(string email, string userName, string lang)
        {
            Throw.IfNull(email, "Email cannot be null.");
            var account = new Account();
            if (!this._accountRepository.Add(account))
            {
                return null;
            }

            // AccountId reads account.Id after Add, so Add must have set the new key on the passed
            // object.
            var user = new User()
            {
                Guid = Guid.NewGuid().ToString("N"),
                UserName = userName,
                AccountId = account.Id,
                IsPrimary = true,
                SignupDate = DateTime.UtcNow
            };
            if (!this._userRepository.Add(user))
            {
                return null;
            }

            // The e-mail add decides the result: the account when it succeeds, null otherwise.
            return this._userEmailRepository.Add(new UserEmail() { UserId = user.Id, Address = email, IsPrimary = true }) ? account : null;
        }

        public User GetUser(long userId)
        {
            // T is inferred as long, and bound 0 rejects zero and negatives: userId 0 throws
            // ArgumentOutOfRangeException and 1 passes.
            Throw.IfNotGreater(userId, 0, "UserId must have value greater than 0.");
            return this._userRepository.Get(userId);
        }

        public User FindUser(string email)
        {
            Throw.IfNull(email, "Email cannot be null.");
            return this._userRepository.GetUser(email);
        }
    }
}
