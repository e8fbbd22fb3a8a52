/*
 * Extends the generic billing address repository with a lookup of one user's address by id.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IBillingAddressRepository : Groupdocs.Data.IRepository<BillingAddress>
    {
        BillingAddress GetUserBillingAddress(long userId);
    }

}
