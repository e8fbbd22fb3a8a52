/*
 * Exercises the account, plan, subscription, balance and billing repositories and services against
 * named data stores. Each test writes rows in one WelletraDb context and checks them through a
 * fresh one, so results come from the store rather than from objects the writing context still
 * tracks. Ids are only known after Add or a service's add call, so rows go in parent first: plans
 * before accounts, balances before accounts, accounts before users, users before addresses.
 */
using System;
using System.Linq;
using Groupdocs.Core;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Groupdocs.Data.MsSql.Account;
using Xunit;

namespace Enterprise.Tests.Users
{
    public class AccountTests
    {
        private const string Store = "Data Source=AccountTests";

        [Fact]
        public void AccountsAreFoundByUseAndPlan()
        {
            // Its own store name keeps the exact sets asserted below free of accounts written by
            // the other tests in this class.
            const string store = "Data Source=AccountTests.Activity";
            var now = DateTime.UtcNow;
            SubscriptionPlan free = new SubscriptionPlan { Price = 0, Description = "Free" }, paid = new SubscriptionPlan { Price = 10, Description = "Pro" };
            Account recent, idleFree, idleInactivePaid, idlePaid, idleExcluded, tenDaysFree;
            using (var db = new WelletraDb(store))
            {
                // Plans go in first because each account below reads free.Id or paid.Id inside its
                // initializer, and those ids are only set once Add has run.
                new PlanRepository(db).Add(new[] { free, paid });
                // Timestamps are offsets from the one captured now: one hour, ten days, and 190 or
                // 200 days back, with Status varied among the idle accounts.
                new AccountRepository(db).Add(new[]
                {
                    recent = new Account { SubscriptionPlanId = paid.Id, LastAccessedOn = now.AddHours(-1), Status = 0 },
                    idleFree = new Account { SubscriptionPlanId = free.Id, LastAccessedOn = now.AddDays(-200) },
                    idleInactivePaid = new Account { SubscriptionPlanId = paid.Id, LastAccessedOn = now.AddDays(-190), Status = 1 },
                    idlePaid = new Account { SubscriptionPlanId = paid.Id, LastAccessedOn = now.AddDays(-190), Status = 0 },
                    idleExcluded = new Account { SubscriptionPlanId = free.Id, LastAccessedOn = now.AddDays(-190), Status = 2 },
                    tenDaysFree = new Account { SubscriptionPlanId = free.Id, LastAccessedOn = now.AddDays(-10), Status = 0 }
                });
                // Only idlePaid gets a user, which GetAccountByUserId later finds through that
                // user's Guid.
                new UserRepository(db).Add(new User { Guid = "account-user", UserName = "u@accounts.test", AccountId = idlePaid.Id });
            }
            using (var db = new WelletraDb(store))
            {
                var accounts = new AccountRepository(db);
                // Of the six accounts, only the one accessed an hour ago counts as last used; the
                // ten-day-old one does not.
                Assert.Equal(new[] { recent.Id }, accounts.GetLastUsedAccounts().Select(a => a.Id));
                // OrderBy makes the check independent of the order the repository returns.
                // idlePaid (status 0, has a user) and idleExcluded (status 2) are idle about as
                // long as the two expected accounts, yet they are left out.
                Assert.Equal(new[] { idleFree.Id, idleInactivePaid.Id }, accounts.GetUnusedAccounts().Select(a => a.Id).OrderBy(i => i));
                // With 10, only the free account accessed ten days ago is returned, not the free
                // one idle for 200 days; with 5, nothing matches.
                Assert.Equal(new[] { tenDaysFree.Id }, accounts.GetFreeActiveAccounts(10).Select(a => a.Id));
                Assert.Empty(accounts.GetFreeActiveAccounts(5));
                // Counts every account on the plan described "Pro": recent, idleInactivePaid and
                // idlePaid, whatever their status or last access.
                Assert.Equal(3, accounts.GetAccountsByPlanDescription("Pro").Length);
                // The lookup key is the user's Guid, not its numeric id; an unknown Guid yields
                // null rather than an exception.
                Assert.Equal(idlePaid.Id, accounts.GetAccountByUserId("account-user").Id);
                Assert.Null(accounts.GetAccountByUserId("nobody"));
            }
        }

        [Fact]
        public void PlansAreFoundByAccountReferenceNameFamilyAndUser()
        {
            SubscriptionPlan basic = new SubscriptionPlan { Description = "Business : Basic", ReferenceId = "ref-basic", Price = 5 }, free = new SubscriptionPlan { Description = "Free", Price = 0 };
            // SubscriptionPlanId is a placeholder until AddPlan has assigned basic.Id.
            var account = new Account { SubscriptionPlanId = 0 };
            var user = new User { Guid = "plan-user", UserName = "u@plans.test" };
            using (var db = new WelletraDb(Store))
            {
                var plans = new PlanService(new PlanRepository(db));
                // AddPlan reports success as a bool and fills in the plan's Id, which the account
                // and the later lookups use.
                Assert.True(plans.AddPlan(basic) && plans.AddPlan(free));
                account.SubscriptionPlanId = basic.Id;
                new AccountRepository(db).Add(account);
                user.AccountId = account.Id;
                new UserRepository(db).Add(user);
            }
            using (var db = new WelletraDb(Store))
            {
                var plans = new PlanService(new PlanRepository(db));
                Assert.Equal("ref-basic", plans.GetPlan(basic.Id).ReferenceId);
                Assert.Equal(basic.Id, plans.GetAccountPlan(account.Id).Id);
                Assert.Equal(basic.Id, plans.GetPlanByReference("ref-basic").Id);
                Assert.Equal(free.Id, plans.GetPlanByName("Free").Id);
                // The family "Business" picks out only the plan described "Business : Basic".
                Assert.Equal(basic.Id, plans.GetPlans("Business").Single().Id);
                // An empty family does not return every plan: here it yields only the Free plan.
                Assert.Equal(free.Id, plans.GetPlans("").Single().Id);
                // GetUserPlan goes from a user Guid through that user's account to its plan; an
                // unknown Guid gives null.
                Assert.Equal(basic.Id, plans.GetUserPlan("plan-user").Id);
                Assert.Null(plans.GetUserPlan("nobody"));
                // basic came from the first, now disposed context; changing it and passing it to
                // UpdatePlan stores the new price, which the third context reads back as 7.
                basic.Price = 7;
                Assert.True(plans.UpdatePlan(basic));
                // The plan to remove is fetched through this context before RemovePlan is called,
                // and the third context confirms it is gone.
                Assert.True(plans.RemovePlan(plans.GetPlan(free.Id)));
                Assert.Throws<ArgumentNullException>(() => plans.AddPlan(null));
            }
            using (var db = new WelletraDb(Store))
            {
                var plans = new PlanService(new PlanRepository(db));
                Assert.Equal(7, plans.GetPlan(basic.Id).Price);
                Assert.Null(plans.GetPlan(free.Id));
            }
        }

        [Fact]
        public void SubscriptionsAndPlanItems()
        {
            const string store = "Data Source=AccountTests.Subscriptions";
            // Both items name plan 7, which no plan row in this store has; AddSubscriptionItem
            // still accepts them.
            SubscriptionItem pages = new SubscriptionItem { SubscriptionPlanId = 7, Name = "Pages", MaxValue = 10 }, users = new SubscriptionItem { SubscriptionPlanId = 7, Name = "Users" };
            using (var db = new WelletraDb(store))
            {
                new SubscriptionRepository(db).Add(new[]
                {
                    new Subscription { Description = "Free" }, new Subscription { Description = "Pro", IsOnTrial = true }, new Subscription { Description = "Pro" }
                });
                var items = new SubscriptionItemService(new SubscriptionItemRepository(db));
                Assert.True(items.AddSubscriptionItem(pages) && items.AddSubscriptionItem(users));
            }
            using (var db = new WelletraDb(store))
            {
                var subscriptions = new SubscriptionService(new SubscriptionRepository(db));
                // The argument "any" still returns all three subscriptions added above.
                Assert.Equal(3, subscriptions.GetSubscriptions("any").Length);
                // Of the three, Free and the Pro on trial are not paid, so exactly one remains.
                var paid = subscriptions.GetPaidSubscriptions().Single();
                Assert.True(paid.Description == "Pro" && !paid.IsOnTrial);

                // the given items replace the plan's: known ids are updated, new ones added, the rest removed
                var items = new SubscriptionItemService(new SubscriptionItemRepository(db));
                items.SetSubscriptionPlanItems(7, new[] { new SubscriptionItem { Id = pages.Id, Name = "Pages", MaxValue = 20 }, new SubscriptionItem { Name = "Storage" } });
            }
            using (var db = new WelletraDb(store))
            {
                var items = new SubscriptionItemService(new SubscriptionItemRepository(db));
                // Sorting by name puts Pages first, so left[0] is the updated item: same Id as
                // before, MaxValue raised from 10 to 20.
                var left = items.GetSubscriptionPlanItems(7).OrderBy(i => i.Name).ToArray();
                Assert.Equal(new[] { "Pages", "Storage" }, left.Select(i => i.Name));
                Assert.Equal(20, left[0].MaxValue);
                Assert.Equal(pages.Id, left[0].Id);
                Assert.Null(items.GetSubscriptionItem(users.Id));
                // A plan id of 0 is rejected with ArgumentOutOfRangeException rather than
                // producing an empty list.
                Assert.Throws<ArgumentOutOfRangeException>(() => items.GetSubscriptionPlanItems(0));
            }
        }

        [Fact]
        public void BalancesBillingAddressesAndStatements()
        {
            const string store = "Data Source=AccountTests.Billing";
            var balance = new AccountBalance();
            var account = new Account();
            var user = new User { Guid = "billing-user", UserName = "u@billing.test" };
            var address = new BillingAddress();
            using (var db = new WelletraDb(store))
            {
                // The chain is built in order: the balance, then the account pointing at it, the
                // user in that account, and that user's address. Each step reads the Id set by the
                // step before.
                Assert.True(new BalanceService(new BalanceRepository(db)).AddBalance(balance));
                account.AccountBalanceId = balance.Id;
                new AccountRepository(db).Add(account);
                user.AccountId = account.Id;
                new UserRepository(db).Add(user);
                address.UserId = user.Id;
                Assert.True(new BillingAddressService(new BillingAddressRepository(db)).AddBillingAddress(address));
                // The two statements carry no links, so the later count of 2 covers every
                // statement in this store.
                new BillingStatementRepository(db).Add(new[] { new BillingStatement(), new BillingStatement() });
            }
            using (var db = new WelletraDb(store))
            {
                var balances = new BalanceService(new BalanceRepository(db));
                Assert.Equal(balance.Id, balances.GetBalance(balance.Id).Id);
                Assert.Equal(balance.Id, balances.GetAccountBalance(account.Id).Id);
                // GetUserBalance walks from user to account to balance; user.Id + 1 matches no
                // user in this store, so the next call yields null.
                Assert.Equal(balance.Id, balances.GetUserBalance(user.Id).Id);
                Assert.Null(balances.GetUserBalance(user.Id + 1));
                Assert.True(balances.UpdateBalance(balance));
                Assert.Throws<ArgumentNullException>(() => balances.AddBalance(null));

                var addresses = new BillingAddressService(new BillingAddressRepository(db));
                Assert.Equal(address.Id, addresses.GetUserBillingAddress(user.Id).Id);
                Assert.True(addresses.UpdateBillingAddress(address));
                // The address is fetched through this context before removal; afterwards the user
                // has no billing address.
                Assert.True(addresses.RemoveBillingAddress(addresses.GetBillingAddress(address.Id)));
                Assert.Null(addresses.GetUserBillingAddress(user.Id));
                Assert.Equal(2, new BillingStatementService(new BillingStatementRepository(db)).GetBillingStatements().Length);
                // Removing the balance leaves the account's AccountBalanceId untouched, yet
                // GetAccountBalance then returns null.
                Assert.True(balances.RemoveBalance(balances.GetBalance(balance.Id)));
                Assert.Null(balances.GetAccountBalance(account.Id));
            }
        }
    }
}
