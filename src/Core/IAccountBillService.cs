/*
 * Contract for account bills: add, remove and update each return a bool, and one bill is fetched
 * by decimal id.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IAccountBillService
    {
        bool AddAccountBill(AccountBill item);
        
        bool RemoveAccountBill(AccountBill item);
        
        bool UpdateAccountBill(AccountBill item);
        
        AccountBill GetAccountBill(decimal id);
    }
}
