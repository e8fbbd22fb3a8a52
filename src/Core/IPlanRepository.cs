/*
 * Adds to the generic SubscriptionPlan repository lookups by user, account, reference and name,
 * and all plans of a family.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IPlanRepository : IRepository<SubscriptionPlan>
	{
		SubscriptionPlan GetUserPlan(string userId);
		SubscriptionPlan GetAccountPlan(decimal accountId);
		SubscriptionPlan GetPlanByReference(string referenceId);
		SubscriptionPlan GetPlanByName(string name);
		SubscriptionPlan[] GetPlans(string family);
	}
}
