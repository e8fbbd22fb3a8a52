/*
 * Reads account records from the database: accounts used recently, accounts unused for a long
 * time, free accounts last active a set number of days ago, and lookups by plan description or
 * owning user. Each query joins accounts to subscription plans or users where needed and runs at
 * once through ToArray or FirstOrDefault. Any DataException is wrapped in a
 * GroupdocsCoreException, with the original kept as the inner exception.
 */
using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Core;
using Groupdocs.Core.Exceptions;

namespace Groupdocs.Data.MsSql.Account
{
	public class AccountRepository : EntitiesRepository<Data.Account>, IRepository<Data.Account>, IAccountRepository
	{
		public AccountRepository(IWelletraDb context)
			: base(context)
		{
		}

		public Data.Account[] GetLastUsedAccounts()
		{
			// The cutoff is 24 hours before now in UTC, and the comparison is strict. Accounts
			// with a null access date never match.
			var lastUsedMin = DateTime.UtcNow.AddMinutes(-24.0 * 60);
			try
			{
				return _objectSet
					.Where(account => account.LastAccessedOn.HasValue &&
						account.LastAccessedOn.Value > lastUsedMin)
					.ToArray();
			}
			catch (DataException ex)
			{
				throw new GroupdocsCoreException("Failed to get last used accounts", ex);
			}
		}

		public Data.Account[] GetUnusedAccounts()
		{
			byte accountDefaulStatus = 2, accountActiveStatus = 0, accountInactiveStatus = 1;
			var inactivePeriodMin = DateTime.UtcNow.AddDays(-186);

			try
			{
				// Matches accounts whose status is not the default value 2 (a null status also
				// passes) and that were last accessed at least 186 days ago. They must also either
				// be on a plan priced 0 with active or null status, or be in inactive status
				// whatever the plan price. Accounts with no access date never match.
				return _context.Accounts
					.Join(_context.SubscriptionPlans, account => account.SubscriptionPlanId, plan => plan.Id, (account, plan) => new { Account = account, Plan = plan })
					.Where(obj => (obj.Account.Status.HasValue && obj.Account.Status != accountDefaulStatus || obj.Account.Status == null)
						&& obj.Account.LastAccessedOn.HasValue
						&& obj.Account.LastAccessedOn.Value <= inactivePeriodMin
						&& (obj.Plan.Price.HasValue && obj.Plan.Price == 0
							&& (obj.Account.Status.HasValue && obj.Account.Status == accountActiveStatus || obj.Account.Status == null)
							|| obj.Account.Status == accountInactiveStatus))
					.Select(obj => obj.Account)
					.ToArray();
			}
			catch (DataException ex)
			{
				throw new GroupdocsCoreException("Failed to get unused accounts", ex);
			}
		}

		public Data.Account[] GetAccountsByPlanDescription(string type)
		{
			try
			{
				return _context.Accounts
					.Join(_context.SubscriptionPlans, account => account.SubscriptionPlanId, plan => plan.Id, (account, plan) => new { Account = account, Plan = plan })
					.Where(obj => obj.Plan.Description == type)
					.Select(obj => obj.Account)
					.ToArray();
			}
			catch (DataException ex)
			{
				throw new GroupdocsCoreException("Failed to get accounts by plan type '" + type + "'", ex);
			}
		}

		public Data.Account[] GetFreeActiveAccounts(double days)
		{
			byte accountActiveStatus = 0;
			// Builds a two-day window around the given age. For days = 30, it matches accounts
			// last accessed strictly between 31 and 29 days ago.
			var inactiveFrom = DateTime.UtcNow.AddDays(-(days - 1));
			var inactiveTo = DateTime.UtcNow.AddDays(-(days + 1));
			double freePlanPrice = 0;

			try
			{
				return _context.Accounts
					.Join(_context.SubscriptionPlans, account => account.SubscriptionPlanId, plan => plan.Id, (account, plan) => new { Account = account, Plan = plan })
					.Where(obj => obj.Plan.Price.HasValue && obj.Plan.Price == freePlanPrice
						&& (obj.Account.Status.HasValue && obj.Account.Status == accountActiveStatus || obj.Account.Status == null)
						&& obj.Account.LastAccessedOn.HasValue
						&& obj.Account.LastAccessedOn.Value > inactiveTo && obj.Account.LastAccessedOn.Value < inactiveFrom)
					.Select(obj => obj.Account)
					.ToArray();
			}
			catch (DataException ex)
			{
				throw new GroupdocsCoreException("Failed to get inactive free active accounts", ex);
			}
		}

		public Data.Account GetAccountByUserId(string userId)
		{
			try
			{
				var userAccount = (ObjectQuery<Data.Account>)_context.Accounts
					.Join(_context.Users, account => account.Id, user => user.AccountId, (acc, user) => new { Account = acc, User = user })
					.Where(obj => obj.User.Guid == userId)
					.Select(obj => obj.Account);

				// OverwriteChanges refreshes an account instance the context already tracks with
				// the database values instead of keeping its in-memory edits. FirstOrDefault
				// returns null when no user has the given Guid.
				userAccount.MergeOption = MergeOption.OverwriteChanges;

				return userAccount.FirstOrDefault();
			}
			catch (DataException ex)
			{
				throw new GroupdocsCoreException("Failed to get account for user", ex);
			}
		}
	}
}
