using System;

using Groupdocs.Data;
using Groupdocs.Auxiliary;

namespace Groupdocs.Core
{
    /// <summary>
    /// Details balance
    /// </summary>
    public class BalanceService : ServiceBase<IBalanceRepository>, IBalanceService
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="BalanceService"/> class.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public BalanceService(IBalanceRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Gets the details of current balance
        /// </summary>
        /// <param name="balanceId">Balance identifier.</param>
        /// <returns>Balance's details</returns>
        public AccountBalance GetBalance(decimal balanceId)
        {
            // This looks up by the balance's own id, not by account or user; use GetAccountBalance
            // or GetUserBalance for those.
            return _repository.Get(balanceId);
        }

        /// <summary>
        /// Gets the account balance.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>Balance</returns>
        public AccountBalance GetAccountBalance(decimal accountId)
        {
            return _repository.GetAccountBalance(accountId);
        }

        /// <summary>
        /// Gets the balance.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>Balance</returns>
        public AccountBalance GetUserBalance(Int64 userId)
        {
            return _repository.GetUserBalance(userId);
        }

        /// <summary>
        /// Updates the balance.
        /// </summary>
        /// <param name="balance">The balance.</param>
        /// <returns>True, if success</returns>
        public bool UpdateBalance(AccountBalance balance)
        {
            // Rejects null before the repository is reached, so nothing is sent to the data
            // context for a null balance.
            Throw.IfNull(balance, "balance");
            // The repository's success flag is returned as is; this method adds no checks of its
            // own.
            return _repository.Update(balance);
        }

        /// <summary>
        /// Adds the balance.
        /// </summary>
        /// <param name="balance">The balance.</param>
        /// <returns>True, if success</returns>
        public bool AddBalance(AccountBalance balance)
        {
            // Same null guard as UpdateBalance, applied before the add.
            Throw.IfNull(balance, "balance");
            return _repository.Add(balance);
        }

        /// <summary>
        /// Removes the balance.
        /// </summary>
        /// <param name="balance">The balance.</param>
        /// <returns>True, if success</returns>
        public bool RemoveBalance(AccountBalance balance)
        {
            // Same null guard, applied before the removal.
            Throw.IfNull(balance, "balance");
            return _repository.Remove(balance);
        }
    }
}
