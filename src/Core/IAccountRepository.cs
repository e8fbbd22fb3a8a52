/*
 * Adds account queries to IRepository: last-used, unused, by plan description, free active within
 * days, and by user.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IAccountRepository : IRepository<Account>
    {
        Account[] GetLastUsedAccounts();

        Account[] GetUnusedAccounts();

        Account[] GetAccountsByPlanDescription(string type);

        Account[] GetFreeActiveAccounts(double days);

        Account GetAccountByUserId(string userId);
    }
}
