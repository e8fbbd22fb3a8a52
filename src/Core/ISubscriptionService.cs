/*
 * Adds, updates, removes and fetches Subscription records by key or by user guid string, or
 * returns only the paid ones.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface ISubscriptionService
	{
		bool AddSubscription(Subscription item);
		bool RemoveSubscription(Subscription item);
		bool UpdateSubscription(Subscription item);
		Subscription GetSubscription(decimal id);
		Subscription[] GetSubscriptions(string userGuid);
		Subscription[] GetPaidSubscriptions();
	}
}
