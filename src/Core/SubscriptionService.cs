/*
 * Exposes subscription data to callers by forwarding to the injected ISubscriptionRepository. Add,
 * remove, update and single-item get throw NotSupportedException, so only the two list queries
 * reach the database.
 */
using System;

using Groupdocs.Data;

namespace Groupdocs.Core
{
	public class SubscriptionService : ServiceBase<ISubscriptionRepository>, ISubscriptionService
	{
		/// <summary>
		/// Initializes a new instance of the SubscriptionService class.
		/// </summary>
		/// <param name="repository">Repository to be used.</param>
		public SubscriptionService(ISubscriptionRepository repository)
			: base(repository)
		{
		}

		public bool AddSubscription(Subscription item)
		{
			throw new NotSupportedException();
		}

		public bool RemoveSubscription(Subscription item)
		{
			throw new NotSupportedException();
		}

		public bool UpdateSubscription(Subscription item)
		{
			throw new NotSupportedException();
		}

		public Subscription GetSubscription(decimal id)
		{
			throw new NotSupportedException();
		}

		public Subscription[] GetSubscriptions(string userGuid)
		{
			return _repository.GetSubscriptions(userGuid);
		}

		/// <summary>
		/// Paid means the Description, lowercased, is not "free" and IsOnTrial is false; a plan
		/// described as "Free" or one on trial is left out.
		/// </summary>
		public Subscription[] GetPaidSubscriptions()
		{
			return _repository.GetPaidSubscriptions();
		}
	}
}
