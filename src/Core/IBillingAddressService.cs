/*
 * Adds, removes, updates and finds billing addresses by id or by user, and changes return whether
 * they succeeded.
 */
namespace Groupdocs.Core
{
    using Groupdocs.Data;

    public interface IBillingAddressService
    {
        bool AddBillingAddress(BillingAddress item);

        bool RemoveBillingAddress(BillingAddress item);

        bool UpdateBillingAddress(BillingAddress item);

        BillingAddress GetBillingAddress(decimal id);

        BillingAddress GetUserBillingAddress(long userId);
    }
}
