/*
 * Exercises the Entity Framework context behind WelletraDb against a named test store. Each phase
 * opens a fresh context, so every assertion reads what an earlier context saved rather than what
 * is still tracked. A small repository subclass exposes the base repository's attach, detach and
 * refresh helpers, which lets detached entities be round-tripped. The tests cover lookup by key,
 * updates of detached and newly built entities, many-to-many link rows, eager loading with
 * Include, merge options, and filtering, ordering, paging and grouping run in the store with
 * EntityFunctions.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;
using Groupdocs.Data.Extensions;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Data
{
    public class WelletraDbTests
    {
        /// <summary>
        /// Connection string for this class's store; every context in these tests opens it, so rows
        /// saved by one context are visible to the later ones.
        /// </summary>
        private const string Store = "Data Source=WelletraDbTests";

        /// <summary>
        /// Subclass used to reach the base repository's context, object set and attach, detach and
        /// refresh helpers from inside the class hierarchy.
        /// </summary>
        private class Repository<T> : EntitiesRepository<T> where T : class
        {
            public Repository(IWelletraDb context) : base(context) { }

            /// <summary>
            /// Attaches an entity that no context tracks to this context and then refreshes it, so
            /// its properties take the stored row's values; the test uses this to see a value
            /// written through another context.
            /// </summary>
            public void RefreshDetached(T entity)
            {
                // Attach first so the entity is tracked by this context when Refresh reloads it.
                AttachAll(_context.CreateObjectSet<T>(), new[] { entity });
                Refresh(entity);
            }

            /// <summary>
            /// Loads every row of the set and detaches each one, returning entities this context no
            /// longer tracks, as if they came from outside.
            /// </summary>
            public T[] GetAllDetached()
            {
                var all = _objectSet.ToArray();
                // Detaching here lets Update be tested with an entity the context does not already
                // hold.
                DetachAll(_objectSet, all);
                return all;
            }
        }

        [Fact]
        public void EntitiesAreFoundByKeyInANewContextAndDetachedOnesAreUpdatedAndRefreshed()
        {
            // Id is read after Add returns, so the key the store assigned is expected on this very
            // object.
            var user = new User { Guid = "u-key", UserName = "key@example.com" };
            using (var db = new WelletraDb(Store))
            {
                // Adding in a short-lived context and disposing it means the next context must
                // read the row from the store.
                Assert.True(new Repository<User>(db).Add(user));
            }
            using (var db = new WelletraDb(Store))
            {
                var users = new Repository<User>(db);
                Assert.Equal("u-key", users.Get(user.Id).Guid);
                // Get is expected to find the same row whether the key is passed as a long or as a
                // decimal.
                Assert.Equal("u-key", users.Get((decimal)user.Id).Guid);
                // A key well past the one just made matches no row, so Get returns null instead of
                // throwing.
                Assert.Null(users.Get(user.Id + 1000));
                var detached = users.GetAllDetached().Single(u => u.Id == user.Id);
                detached.FirstName = "Ann";
                // Update accepts a detached copy loaded earlier; the next line updates with a
                // newly built object carrying only the key and values, which also succeeds and
                // leaves FirstName as Bea.
                Assert.True(users.Update(detached));
                Assert.True(users.Update(new User { Id = user.Id, Guid = "u-key", UserName = "key@example.com", FirstName = "Bea" }));
            }
            using (var db = new WelletraDb(Store))
            {
                var users = new Repository<User>(db);
                // The user object from the first context never had a first name set; refreshing it
                // here pulls Bea, the last value saved.
                users.RefreshDetached(user);
                Assert.Equal("Bea", user.FirstName);
                // Remove is given a stub holding only the Id, so deleting by key alone is expected
                // to work.
                Assert.True(users.Remove(new User { Id = user.Id }));
                Assert.Null(users.Get(user.Id));
            }
        }

        [Fact]
        public void ManyToManyPairsAreSavedAndLoaded()
        {
            var user = new User { Guid = "u-roles", UserName = "roles@example.com" };
            var admin = new Role { Name = "Admin" };
            var guest = new Role { Name = "Guest" };
            // The first context saves the user and both roles, then detaches them so they can be
            // attached to a different context.
            using (var db = new WelletraDb(Store))
            {
                new Repository<User>(db).Add(user);
                new Repository<Role>(db).Add(new[] { admin, guest });
                db.Detach(user);
                db.Detach(admin);
                db.Detach(guest);
            }
            using (var db = new WelletraDb(Store))
            {
                // Attached entities start as Unchanged in the new context, so only the link added
                // below is written.
                db.AttachTo(db.Users, user);
                db.AttachTo(db.Roles, admin);
                // Loads the user's Roles collection from the store before it is changed.
                db.LoadProperty(user, u => u.Roles);
                user.Roles.Add(admin);
                // One entry is written: the link between the user and Admin; Guest was never
                // attached here, so it gets no link.
                Assert.Equal(1, db.SaveChanges());
            }
            using (var db = new WelletraDb(Store))
            {
                var loaded = db.Users.Single(u => u.Guid == "u-roles");
                db.LoadProperty(loaded, u => u.Roles);
                Assert.Equal(new[] { "Admin" }, loaded.Roles.Select(r => r.Name).ToArray());
                // The same link is checked from the Roles side through a query on the navigation
                // property.
                Assert.Equal(new[] { "Admin" }, db.Roles.Where(r => r.Users.Any(u => u.Id == user.Id)).Select(r => r.Name).ToArray());
            }
        }

        [Fact]
        public void IncludesLoadReferencesAndCollectionsAndOverwriteTrackedValues()
        {
            var document = new Document { Guid = "d-tags", Name = "report.docx" };
            document.Tags.Add(new Tag { Name = "red" });
            document.Tags.Add(new Tag { Name = "blue" });
            var user = new User { Guid = "u-embed", UserName = "embed@example.com" };
            using (var db = new WelletraDb(Store))
            {
                new Repository<Document>(db).Add(document);
                new Repository<User>(db).Add(user);
                new Repository<UserEmbedKey>(db).Add(new UserEmbedKey { UserId = user.Id, EmbedGuid = "e1", Active = true, CreateDate = DateTime.Now });
            }
            using (var db = new WelletraDb(Store))
            {
                // With lazy loading off, Tags can only be filled by the Include below, not by
                // touching the property.
                db.ObjectContext.ContextOptions.LazyLoadingEnabled = false;
                var tracked = db.Documents.Single(d => d.Id == document.Id);
                // The tracked entity gets an unsaved local change before the second query runs.
                tracked.Name = "changed locally";
                var query = (ObjectQuery<Document>)db.Documents.Where(d => d.Id == document.Id);
                // OverwriteChanges makes the next query replace the tracked entity's values with
                // the stored ones, so the local name is lost; the default AppendOnly would keep
                // it.
                query.MergeOption = MergeOption.OverwriteChanges;
                var loaded = query.Include("Tags").First();
                // Identity resolution hands back the instance already tracked, not a new object.
                Assert.Same(tracked, loaded);
                Assert.Equal("report.docx", loaded.Name);
                // Tags come back in no set order, so they are sorted before comparing.
                Assert.Equal(new[] { "blue", "red" }, loaded.Tags.Select(t => t.Name).OrderBy(n => n).ToArray());

                // The string Include path loads the key's User reference in the same query.
                var key = db.UserEmbedKeys.Where(k => k.EmbedGuid == "e1").Include(@"User").First();
                Assert.Equal("u-embed", key.User.Guid);
            }
        }

        [Fact]
        public void FiltersOrderingPagingAndGroupingRunOnTheStore()
        {
            var day = new DateTime(2024, 3, 5);
            using (var db = new WelletraDb(Store))
            {
                // Three jobs for one user: j1 and j3 have mask 3 and j2 mask 1; j1 and j2 are
                // requested on the base day and j3 a day later.
                new Repository<Job>(db).Add(new[]
                {
                    new Job { Guid = "j1", Name = "b", UserId = 7, ActionsMask = 3, Status = 1, RequestedTime = day.AddHours(9), ScheduledTime = day.AddHours(9) },
                    new Job { Guid = "j2", Name = "a", UserId = 7, ActionsMask = 1, Status = 1, RequestedTime = day.AddHours(20), ScheduledTime = day.AddHours(23) },
                    new Job { Guid = "j3", Name = "c", UserId = 7, ActionsMask = 3, Status = 2, RequestedTime = day.AddDays(1), ScheduledTime = day.AddDays(1) },
                });
            }
            using (var db = new WelletraDb(Store))
            {
                // A job matches when every bit of actions is set in its mask: 3 & 2 equals 2, so
                // j1 and j3 match, while 1 & 2 is 0, so j2 does not.
                var actions = (JobActions)2;
                var query = from j in db.Jobs
                            where j.UserId == 7 && ((JobActions)j.ActionsMask & actions) == actions
                            select j;
                Assert.Equal(new[] { "j1", "j3" }, query.OrderBy(j => j.Guid).Select(j => j.Guid).ToArray());

                // TruncateTime drops the time of day in the store, so j1 at hour 9 and j2 at hour
                // 20 fall on the day and j3 does not.
                var onDay = db.Jobs.Where(j => EntityFunctions.TruncateTime(j.RequestedTime) == day);
                Assert.Equal(2, onDay.Count());
                var now = day.AddHours(22);
                // DiffMinutes gives now minus scheduled time: j1 is 780 minutes before now, j2 is
                // 60 after (-60) and j3 is 120 after (-120), so only j1 reaches 60.
                Assert.Equal(new[] { "j1" }, db.Jobs.Where(j => EntityFunctions.DiffMinutes(j.ScheduledTime, now) >= 60).Select(j => j.Guid).ToArray());

                // The string-based OrderBy with false sorts by Name descending.
                Assert.Equal(new[] { "c", "b", "a" }, db.Jobs.OrderBy("Name", false).Select(j => j.Name).ToArray());
                // Ascending names are a, b, c; skipping one and taking one leaves b.
                Assert.Equal(new[] { "b" }, ((IOrderedQueryable<Job>)db.Jobs).OrderBy("Name").Skip(1).Take(1).Select(j => j.Name).ToArray());
                // Descending mask puts j1 and j3 (3) before j2 (1); between those two, descending
                // Status puts j3 (2) before j1 (1).
                Assert.Equal(new[] { "j3", "j1", "j2" }, db.Jobs.OrderByDescending("ActionsMask").ThenByDescending("Status").ThenBy("Name").Select(j => j.Guid).ToArray());
                Assert.True(db.Jobs.Any(j => j.Status == 2));
                Assert.False(db.Jobs.Any(j => j.Status == 3));
                // Truncated request times give two distinct days: the base day and the next.
                Assert.Equal(2, db.Jobs.Select(j => EntityFunctions.TruncateTime(j.RequestedTime)).Distinct().Count());
                // Status 1 groups j1 and j2 and status 2 holds j3, so ordering by key gives counts
                // 2 then 1.
                var byStatus = db.Jobs.GroupBy(j => j.Status).Select(g => new { g.Key, Count = g.Count() }).OrderBy(g => g.Key).ToArray();
                Assert.Equal(new[] { 2, 1 }, byStatus.Select(g => g.Count).ToArray());
            }
        }
    }
}
