using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Represents base class for Plan repositories. Contains methods to work with plans
	/// </summary>
	public class PlanRepository : EntitiesRepository<SubscriptionPlan>, IPlanRepository
	{
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="PlanRepository"/> class.
		/// </summary>
		/// <param name="context">The context to work with</param>
		public PlanRepository(IWelletraDb context)
			: base(context)
		{
		}

		#endregion

		#region IPlanRepository Members

		/// <summary>
		/// Get active user plan
		/// </summary>
		/// <param name="userId">The guid of user</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetUserPlan(string userId)
		{
			try
			{
				return
					(from sp in _context.SubscriptionPlans
					 join a in _context.Accounts on sp.Id equals a.SubscriptionPlanId
					 join u in _context.Users on a.Id equals u.AccountId
					 where u.Guid == userId
					 select sp).FirstOrDefault();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("GetUserPlan", err);
			}
		}

		/// <summary>
		/// Get plan by account id
		/// </summary>
		/// <param name="accountId">The id of account</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetAccountPlan(decimal accountId)
		{
			try
			{
				// Inner join through Accounts. Returns null when the account does not exist or
				// when its SubscriptionPlanId matches no plan.
				return
					(from sp in _context.SubscriptionPlans
					 join a in _context.Accounts on sp.Id equals a.SubscriptionPlanId
					 where a.Id == accountId
					 select sp).FirstOrDefault();
			}
			catch (DataException err)
			{
				// Only DataException is wrapped here; any other exception propagates unchanged.
				throw new GroupdocsCoreException("GetAccountPlan", err);
			}
		}

		/// <summary>
		/// Gets plan by reference id
		/// </summary>
		/// <param name="referenceId">Reference id of plan to get</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetPlanByReference(string referenceId)
		{
			try
			{
				// Exact match on ReferenceId. Returns the first row if several plans share it, and
				// null if none do.
				return (from p in _context.SubscriptionPlans where p.ReferenceId == referenceId select p).FirstOrDefault();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("GetPlanByReference", err);
			}
		}

		/// <summary>
		/// Gets plan by name
		/// </summary>
		/// <param name="name">Name of plan to get</param>
		/// <returns>Subscription plan represented by instance of <see cref="SubscriptionPlan"/> class</returns>
		public SubscriptionPlan GetPlanByName(string name)
		{
			try
			{
				// The name is matched against Description, not a separate column. Returns null
				// when no plan has exactly that description.
				return (from p in _context.SubscriptionPlans where p.Description == name select p).FirstOrDefault();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("GetPlanByReference", err);
			}
		}

		/// <summary>
		/// Gets all the plans
		/// </summary>
		/// <returns>All availabl plans</returns>
		public SubscriptionPlan[] GetPlans(string family)
		{
			try
			{
				// The family is encoded in Description as a "family :" prefix. An empty family
				// selects only plans with no " :" anywhere. Any other value, e.g. "Pro", selects
				// descriptions starting with "Pro :". A null family counts as set and formats to "
				// :".
				bool familyIsSet = (family != "");
				string startsWith = string.Format("{0} :", family);

				return (from plan in _context.SubscriptionPlans
						where (familyIsSet && plan.Description.StartsWith(startsWith))
							|| (!familyIsSet && plan.Description.IndexOf(" :") < 0)
						select plan).ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("GetPlans", err);
			}
		}

		#endregion
	}
}
