/*
 * Adds, updates, removes and fetches SubscriptionItem records, and reads and sets the item set of
 * one plan.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ISubscriptionItemService
    {
        bool AddSubscriptionItem(SubscriptionItem item);

        bool RemoveSubscriptionItem(SubscriptionItem item);

        bool UpdateSubscriptionItem(SubscriptionItem item);

        SubscriptionItem GetSubscriptionItem(decimal id);

        SubscriptionItem[] GetSubscriptionPlanItems(decimal planId);

        /// <summary>
        /// Returns nothing, so a caller gets no success flag.
        /// </summary>
        void SetSubscriptionPlanItems(decimal planId, SubscriptionItem[] items);
    }
}
