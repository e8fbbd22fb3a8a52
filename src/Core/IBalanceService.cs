/*
 * Adds, updates, removes and finds account balances by balance id, account id or user id, and
 * changes report success as a bool.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IBalanceService
    {
        AccountBalance GetBalance(decimal balanceId);

        AccountBalance GetAccountBalance(decimal accountId);

        AccountBalance GetUserBalance(long userId);

        bool UpdateBalance(AccountBalance balance);

        bool AddBalance(AccountBalance balance);

        bool RemoveBalance(AccountBalance balance);
    }
}
