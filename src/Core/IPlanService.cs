/*
 * Subscription plan operations at service level: fetch by decimal key, user, account, reference or
 * name, list a family, and add, update or remove a plan; GetUserPlan takes the user id as a
 * string.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface IPlanService
	{
		SubscriptionPlan GetPlan(decimal planId);
		SubscriptionPlan GetUserPlan(string userId);
		SubscriptionPlan GetAccountPlan(decimal accountId);
		SubscriptionPlan GetPlanByReference(string referenceId);
		SubscriptionPlan GetPlanByName(string name);
		SubscriptionPlan[] GetPlans(string family);
		bool AddPlan(SubscriptionPlan plan);
		bool RemovePlan(SubscriptionPlan plan);
		bool UpdatePlan(SubscriptionPlan plan);
	}
}
