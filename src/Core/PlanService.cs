using System;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Represents base class for all plan services
	/// </summary>
	public class PlanService : ServiceBase<IPlanRepository>, IPlanService
	{
		#region Ctor

		public PlanService(IPlanRepository repository)
			: base(repository) 
		{
		}

		#endregion

		#region IPlanService Members

		/// <summary>
		/// Gets Subscription plan
		/// </summary>
		/// <param name="planId">The Id to search plan</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetPlan(decimal planId)
		{
			// Primary-key lookup through the base repository. Unlike the lookups below, it uses no
			// plan-specific query.
			return _repository.Get(planId);
		}

		/// <summary>
		/// Get active user plan
		/// </summary>
		/// <returns>User plan</returns>
		public SubscriptionPlan GetUserPlan(string userId)
		{
			// userId is passed through without any validation.
			return _repository.GetUserPlan(userId);
		}

		/// <summary>
		/// Get plan by account id
		/// </summary>
		/// <param name="accountId">The id of account</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetAccountPlan(decimal accountId)
		{
			// Returns null when the account has no matching plan.
			return _repository.GetAccountPlan(accountId);
		}

		/// <summary>
		/// Gets plan by reference id
		/// </summary>
		/// <param name="referenceId">Reference id of plan to get</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetPlanByReference(string referenceId)
		{
			return _repository.GetPlanByReference(referenceId);
		}

		/// <summary>
		/// Gets plan by name
		/// </summary>
		/// <param name="name">Name of plan to get</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetPlanByName(string name)
		{
			return _repository.GetPlanByName(name);
		}

		/// <summary>
		/// Gets all the plans
		/// </summary>
		/// <returns>All availabl plans</returns>
		public SubscriptionPlan[] GetPlans(string family)
		{
			// The family rules (empty string versus prefix) are applied in the repository query.
			return _repository.GetPlans(family);
		}

		/// <summary>
		/// Adds plan to store
		/// </summary>
		/// <param name="plan">The plan to add</param>
		/// <returns>Method returns true if plan is successfully added. Otherwise it is false</returns>
		public bool AddPlan(SubscriptionPlan plan)
		{
			// Null is rejected here so the repository never receives a null entity. The same guard
			// protects RemovePlan and UpdatePlan.
			if (plan == null)
			{
				throw new ArgumentNullException("plan");
			}

			// The boolean result comes straight from the repository. A false result gets no
			// further handling here.
			return _repository.Add(plan);
		}

		/// <summary>
		/// Removes plan from store
		/// </summary>
		/// <param name="plan">The plan to remove</param>
		/// <returns>Method returns true if plan is successfully removed. Otherwise it is false</returns>
		public bool RemovePlan(SubscriptionPlan plan)
		{
			if (plan == null)
			{
				throw new ArgumentNullException("plan");
			}

			return _repository.Remove(plan);
		}

		/// <summary>
		/// Updates plan in store
		/// </summary>
		/// <param name="plan">The plan to update</param>
		/// <returns>Method returns true if plan is successfully updated. Otherwise it is false</returns>
		public bool UpdatePlan(SubscriptionPlan plan)
		{
			if (plan == null)
			{
				throw new ArgumentNullException("plan");
			}

			return _repository.Update(plan);
		}

		#endregion
	}
}
