using System.Data;
using System.Linq;

using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Subscription item repository class.
    /// </summary>
    public class SubscriptionItemRepository : EntitiesRepository<SubscriptionItem>, ISubscriptionItemRepository
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Database context</param>
        public SubscriptionItemRepository(IWelletraDb context) : base(context)
        {
        }

        /// <summary>
        /// Returns subscription plan items.
        /// </summary>
        /// <param name="planId">Plan id.</param>
        /// <returns>List of items.</returns>
        /// <exception cref="GroupdocsCoreException">
        /// GroupdocsCoreException with inner DataException when unable to get items.
        /// </exception>
        public SubscriptionItem[] GetSubscriptionPlanItems(decimal planId)
        {
            try
            {
                // Empty array when the plan has no items. The plan id is not range checked here;
                // the service checks it before calling.
                return _objectSet.Where(x => x.SubscriptionPlanId == planId).ToArray();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("GetSubscriptionPlanItems: Unable to get items", ex);
            }
        }
    }
}
