/*
 * Repository lookups for subscriptions by user GUID, or all paid subscriptions.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface ISubscriptionRepository : IRepository<Subscription>
	{
		Subscription[] GetSubscriptions(string userGuid);
		Subscription[] GetPaidSubscriptions();
	}
}
