/*
 * Adds balance lookups by account id or by user id to IRepository.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IBalanceRepository : IRepository<AccountBalance>
    {
        AccountBalance GetAccountBalance(decimal accountId);

        AccountBalance GetUserBalance(long userId);
    }
}
