using System;
using System.Collections.Generic;

using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Subscription item service class.
    /// </summary>
    public class SubscriptionItemService : ServiceBase<ISubscriptionItemRepository>, ISubscriptionItemService
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SubscriptionItemService(ISubscriptionItemRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Add subscription item.
        /// </summary>
        /// <exception cref="ArgumentNullException">Item is null.</exception>
        public bool AddSubscriptionItem(SubscriptionItem item)
        {
            Throw.IfNull(item, "item");
            return _repository.Add(item);
        }

        /// <summary>
        /// Remove subscription item.
        /// </summary>
        /// <param name="item">Item to be removed.</param>
        /// <returns>True on success.</returns>
        /// <exception cref="ArgumentNullException">Item is null.</exception>
        public bool RemoveSubscriptionItem(SubscriptionItem item)
        {
            Throw.IfNull(item, "item");
            return _repository.Remove(item);
        }

        /// <summary>
        /// Update subscription item.
        /// </summary>
        /// <param name="item">Item to be updated.</param>
        /// <returns>True on success.</returns>
        /// <exception cref="ArgumentNullException">Item is null.</exception>
        public bool UpdateSubscriptionItem(SubscriptionItem item)
        {
            Throw.IfNull(item, "item");
            return _repository.Update(item);
        }

        /// <summary>
        /// Get subskription item.
        /// </summary>
        /// <param name="id">Item id.</param>
        /// <returns>Item.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Id is 0 or less.</exception>
        public SubscriptionItem GetSubscriptionItem(decimal id)
        {
            Throw.IfNotGreater(id, default(decimal), "id");
            return _repository.Get(id);
        }

        /// <summary>
        /// Returns subscription plan items.
        /// </summary>
        /// <param name="planId">Plan id.</param>
        /// <returns>List of items.</returns>
        /// <exception cref="ArgumentOutOfRangeException">PlanId is 0 or less.</exception>
        public SubscriptionItem[] GetSubscriptionPlanItems(decimal planId)
        {
            Throw.IfNotGreater(planId, default(decimal), "planId");
            return _repository.GetSubscriptionPlanItems(planId);
        }

        /// <summary>
        /// Updates all plan items.
        /// </summary>
        /// <param name="planId">Plan id.</param>
        /// <param name="items">New items.</param>
        public void SetSubscriptionPlanItems(decimal planId, SubscriptionItem[] items)
        {
            // Holds the plan's current items. After the loop it holds only those not matched by Id
            // in items, and these are deleted. For example, current ids 1, 2 and 3 with items
            // holding id 2 and one new item: 2 is updated, the new one is added, and 1 and 3 are
            // removed.
            var lst = new List<SubscriptionItem>(_repository.GetSubscriptionPlanItems(planId));

            int index;

            foreach (SubscriptionItem item in items)
            {
                // Matching is by Id only. Any entry whose Id is not among this plan's current
                // items is added as a new item of this plan.
                index = lst.FindIndex(i => i.Id == item.Id);
                if (index < 0)
                {
                    // The plan id is written onto the caller's object before it is added.
                    item.SubscriptionPlanId = planId;
                    _repository.Add(item);
                }
                else
                {
                    // Only these five fields are copied; all other fields of the stored item keep
                    // their values.
                    lst[index].Name = item.Name;
                    lst[index].Description = item.Description;
                    lst[index].MaxValue = item.MaxValue;
                    lst[index].MinValue = item.MinValue;
                    lst[index].ExtraPrice = item.ExtraPrice;
                    _repository.Update(lst[index]);
                    // Taking the matched item out keeps it from being deleted below. A second
                    // entry in items with the same Id then finds no match and is added as new.
                    lst.RemoveAt(index);
                }
            }
            // An empty items array leaves every current item in lst, so all of them are removed.
            if (lst.Count > 0)
            {
                _repository.Remove(lst);
            }
        }
    }
}
