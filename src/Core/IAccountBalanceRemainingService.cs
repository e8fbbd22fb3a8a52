/*
 * Contract for storing and reading balance-remaining records: add, remove and update each report
 * success as a bool, and lookups go by decimal id or by user GUID string.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IAccountBalanceRemainingService
    {
        bool AddAccountBalanceRemaining(AccountBalanceRemaining item);

        bool RemoveAccountBalanceRemaining(AccountBalanceRemaining item);

        bool UpdateAccountBalanceRemaining(AccountBalanceRemaining item);

        AccountBalanceRemaining GetAccountBalanceRemaining(decimal id);

        /// <summary>
        /// Despite the plural name, this returns a single record for the user.
        /// </summary>
        AccountBalanceRemaining GetUserBalanceRemainings(string userGuid);
    }
}
