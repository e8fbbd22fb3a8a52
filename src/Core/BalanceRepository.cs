/*
 * Finds the balance linked to an account, or to a user through that user's account, by joining the
 * balance, account and user sets of the shared database context. Each lookup yields null when
 * nothing matches and rethrows data-layer failures as the core exception type.
 */
using System;
using System.Linq;

using Groupdocs.Data;
using Groupdocs.Core.Exceptions;

namespace Groupdocs.Core
{
    /// <summary>
    /// Balance repository
    /// </summary>
    public class BalanceRepository : EntitiesRepository<AccountBalance>, IBalanceRepository
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="BalanceRepository"/> class.
        /// </summary>
        /// <param name="context">The database context.</param>
        public BalanceRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Gets the account balance.
        /// </summary>
        /// <param name="accountId">The account id.</param>
        /// <returns>Balance</returns>
        public AccountBalance GetAccountBalance(decimal accountId)
        {
            try
            {
                // The inner join keeps only balances referenced by some account's
                // AccountBalanceId, so an account with no linked balance produces no row.
                var queryResult = (from balance in _context.AccountBalances
                                   join account in _context.Accounts
                                   on balance.Id equals account.AccountBalanceId
                                   select new { AccBalance = balance, Account = account })
                                   .Where(x => x.Account.Id == accountId);
                // The query runs only here at FirstOrDefault, still inside the try, so database
                // errors raised during execution are caught below; the result is null when no row
                // matches.
                return queryResult.Select(result => result.AccBalance).FirstOrDefault();
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Cant retrieve User because of DataException", ex);
            }
        }

        /// <summary>
        /// Gets the balance.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>Balance</returns>
        public AccountBalance GetUserBalance(Int64 userId)
        {
            try
            {
                // The user joins to an account by AccountId and that account to its balance, so a
                // missing link at either step yields no row.
                var queryResult =(from balance in _context.AccountBalances
                    join account in _context.Accounts on balance.Id equals account.AccountBalanceId
                    join u in _context.Users on account.Id equals u.AccountId
                    select new {AccBalance = balance, Account = account, User = u})
                    .Where(x => x.User.Id == userId);
                // Returns the first matching balance, or null for an unknown user.
                return queryResult.Select(result => result.AccBalance).FirstOrDefault();
            }
            catch (System.Data.DataException ex)
            {
                 throw new GroupdocsCoreException("Cant retrieve User because of DataException", ex);
            }
        }
    }
}
