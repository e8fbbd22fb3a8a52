using System;
using System.Data;
using System.Linq;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Subscription repository methods
	/// </summary>
	public class SubscriptionRepository : EntitiesRepository<Subscription>, ISubscriptionRepository
	{
		/// <summary>
		/// Actual name of the free subscription.
		/// </summary>
		public const string FreeSubscriptionName = "free";
		/// <summary>
		/// Initializes a new instance of the SubscriptionRepository class.
		/// </summary>
		/// <param name="context">Context to use.</param> 
		public SubscriptionRepository(IWelletraDb context) : base(context)	{
		}

		/// <summary>
		/// Returns all subscriptions.
		/// </summary>
		/// <param name="userGuid">Guid of the user which email will be used for payment interface.</param>
		/// <returns>Returns all subscriptions.</returns>
		public Subscription[] GetSubscriptions(string userGuid)
		{
			// The catch rewraps DataException as GroupdocsCoreException, so callers handle one
			// exception type. The original error stays as the inner exception.
			try
			{
				return _objectSet.ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryGetAllSubscriptions, err);
			}
		}

		/// <summary>
		/// Returns all paid subscriptions.
		/// </summary>
		/// <returns>Returns all paid subscriptions.</returns>
		public Subscription[] GetPaidSubscriptions()
		{
			try
			{
				// Description is lowercased before the comparison, so "Free" or "FREE" also count
				// as the free plan. Plans on trial are excluded as well.
				return _objectSet.Where(x => x.Description.ToLower() != FreeSubscriptionName && !x.IsOnTrial).ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositoryGetAllSubscriptions, err);
			}
		}
	}
}
