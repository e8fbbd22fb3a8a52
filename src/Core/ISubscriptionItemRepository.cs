/*
 * Adds to the generic SubscriptionItem repository a lookup of the items of one plan.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ISubscriptionItemRepository : IRepository<SubscriptionItem>
    {
        SubscriptionItem[] GetSubscriptionPlanItems(decimal planId);
    }
}
