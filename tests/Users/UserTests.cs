/*
 * Tests UserService and RoleService over the SQL user repository: adding users, finding them by
 * name, Guid, token and email, listing with filters, sorting and paging, updating, blocking,
 * refreshing, and handling permissions and roles. Most tests write in one context and assert in a
 * new one, so results come from the store. NewUser fills every field the lookups need, with a
 * random Guid and a verification token built from the user name.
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
    public class UserTests
    {
        private const string Store = "Data Source=UserTests";

        /// <summary>
        /// The verification token is the user name plus "-verify", and every user signs up on
        /// 2020-01-02, which the date filter in the listing checks relies on.
        /// </summary>
        private static User NewUser(decimal accountId, string name, bool? primary, string first = "Ann", string last = "Lee")
        {
            return new User { Guid = Guid.NewGuid().ToString("N"), UserName = name, FirstName = first, LastName = last, AccountId = accountId, IsPrimary = primary, SignupDate = new DateTime(2020, 1, 2), VerificationToken = name + "-verify" };
        }

        [Fact]
        public void UsersAreAddedFoundListedUpdatedAndRemoved()
        {
            // Account 10 holds a primary owner and a non-primary member; account 11 holds one
            // other primary user.
            User owner = NewUser(10, "owner@list.test", true, "Zed", "Adams"), member = NewUser(10, "member@list.test", false);
            User other = NewUser(11, "other@list.test", true, "Bob", "Brown");
            using (var db = new WelletraDb(Store))
            {
                var users = new UserService(new UserRepository(db));
                Assert.True(users.AddUser(owner) && users.AddUser(member) && users.AddUser(other));
                // The member's only email address differs from its user name, which the two
                // lookups below tell apart.
                new UserEmailService(new UserEmailRepository(db)).AddUserEmail(new UserEmail { UserId = member.Id, Address = "mail@list.test", IsPrimary = true });
            }
            using (var db = new WelletraDb(Store))
            {
                var users = new UserService(new UserRepository(db));
                // GetUser with a string searches email addresses, not user names, so the member's
                // user name finds nothing.
                Assert.Equal(member.Id, users.GetUser("mail@list.test").Id);
                Assert.Null(users.GetUser("member@list.test"));
                Assert.Equal(owner.Id, users.GetUserByName("owner@list.test").Id);
                Assert.Equal(member.Id, users.GetUserByGuid(member.Guid).Id);
                Assert.Equal(member.Id, users.GetUserByVerifToken("member@list.test-verify").Id);
                Assert.Equal(owner.Id, users.GetPrimaryUser(10).Id);
                Assert.Equal(new[] { owner.Id, member.Id }, users.GetAccountUsers(10).Select(u => u.Id).OrderBy(i => i));
                Assert.Equal("other@list.test", users.GetUserInfo(other.Id).UserName);

                // only primary users are listed; filters match parts of names; paging is 1-based
                var all = users.GetUsers(null, null, "list.test", null, null, null, "LastName", false);
                // Sorting by LastName with ascending set to false runs descending: Brown (other)
                // comes before Adams (owner), and the non-primary member is absent.
                Assert.Equal(new[] { other.Id, owner.Id }, all.Entities.Select(u => u.Id));
                // Only owner (Zed) and other (Bob) pass the filters, since both signed up on
                // 2020-01-02. Ascending FirstName order gives Bob, Zed, and page 2 of size 1 holds
                // Zed. Count is the total of 2, not the page size.
                var page = users.GetUsers(2, 1, "list.test", null, null, new DateTime(2020, 1, 1), "FirstName", true);
                Assert.Equal(2, page.Count);
                Assert.Equal(owner.Id, page.Entities.Single().Id);
                // The fourth and fifth filters match parts of first and last names: "o" and "row"
                // fit only Bob Brown.
                Assert.Equal(other.Id, users.GetUsers(null, null, null, "o", "row", null, null, true).Entities.Single().Id);

                var found = users.GetUser(member.Id);
                Assert.True(users.ResetPassword(found));
                // ResetPassword stores a 64-character reset token on the user.
                Assert.Equal(64, found.PswdResetToken.Length);
                found.FirstName = "Changed";
                Assert.True(users.UpdateUser(found));
                Assert.True(users.RemoveUser(users.GetUser(other.Id)));
            }
            using (var db = new WelletraDb(Store))
            {
                var users = new UserService(new UserRepository(db));
                // The reset token written in the previous context still finds the member, now with
                // the updated first name.
                var reset = users.GetUserByResetToken(users.GetUser(member.Id).PswdResetToken);
                Assert.Equal("Changed", reset.FirstName);
                Assert.Null(users.GetUser(other.Id));

                // a blocked user is not found by its tokens nor listed for its account
                reset.Status = 1;
                users.UpdateUser(reset);
                Assert.Null(users.GetUserByResetToken(reset.PswdResetToken));
                Assert.Null(users.GetUserByVerifToken(reset.VerificationToken));
                Assert.Equal(owner.Id, users.GetAccountUsers(10).Single().Id);
            }
        }

        [Fact]
        public void RefreshDropsUnsavedChanges()
        {
            var user = NewUser(12, "refresh@users.test", true);
            using (var db = new WelletraDb(Store))
            {
                var users = new UserService(new UserRepository(db));
                users.AddUser(user);
                user.FirstName = "Unsaved";
                // RefreshUser reloads the user from the store, overwriting the unsaved first name
                // with the saved "Ann".
                users.RefreshUser(user);
                Assert.Equal("Ann", user.FirstName);
            }
        }

        [Fact]
        public void PermissionsAndRolesOfAUser()
        {
            var user = NewUser(20, "roles@users.test", true);
            Role admin = new Role { Name = "Admin" }, guest = new Role { Name = "Guest" };
            using (var db = new WelletraDb(Store))
            {
                new UserRepository(db).Add(user);
                new RoleRepository(db).Add(new[] { admin, guest });
                // Permissions are written straight through the context's UserPermissions set and
                // must be saved before the next context reads them.
                db.UserPermissions.AddObject(new UserPermission { UserId = user.Id, Permissions = 5 });
                db.SaveChanges();
            }
            using (var db = new WelletraDb(Store))
            {
                var users = new UserService(new UserRepository(db));
                // Permissions come back as the stored 5, and a user with no row gets 0.
                Assert.Equal(5, (int)users.GetPermissions(user.Id));
                Assert.Equal(0, (int)users.GetPermissions(user.Id + 100));
                Assert.Empty(users.GetRoles(user.Id));
                Assert.True(users.AddUserRole(user, admin));
                Assert.Equal("Admin", users.GetRoles(user.Id).Single().Name);
                // SetUserRoles replaces the earlier Admin role and leaves only Guest, which the
                // lookup by user name also finds.
                Assert.True(users.SetUserRoles(user, new[] { guest }));
                Assert.Equal("Guest", users.GetRoles("roles@users.test").Single().Name);
                Assert.Empty(users.GetRoles("nobody@users.test"));
            }
        }

        [Fact]
        public void ArgumentsAreChecked()
        {
            using (var db = new WelletraDb(Store))
            {
                var users = new UserService(new UserRepository(db));
                // A whitespace-only name counts as missing and throws ArgumentNullException, as
                // the empty and null arguments below do.
                Assert.Throws<ArgumentNullException>(() => users.GetUserByName(" "));
                Assert.Throws<ArgumentNullException>(() => users.GetUser(""));
                Assert.Throws<ArgumentNullException>(() => users.GetUserByResetToken(null));
                // An account id of 0 is out of range.
                Assert.Throws<ArgumentOutOfRangeException>(() => users.GetPrimaryUser(0));
                Assert.Throws<ArgumentNullException>(() => users.ResetPassword(null));
            }
        }

        [Fact]
        public void RolesByNameAndUserAreFoundAndAdded()
        {
            const string store = "Data Source=UserTests.Roles";
            var user = NewUser(30, "member@roles.test", true);
            using (var db = new WelletraDb(store))
            {
                // The four names here are the ones GetSysAdminRole, GetAdminRole, GetUserRole and
                // GetGuestRole resolve to.
                new RoleRepository(db).Add(new[] { "SysAdmin", "Admin", "User", "Guest" }.Select(n => new Role { Name = n }).ToArray());
                new UserRepository(db).Add(user);
            }
            using (var db = new WelletraDb(store))
            {
                var roles = new RoleService(new RoleRepository(db));
                Assert.Equal(new[] { "SysAdmin", "Admin", "User", "Guest" }, new[] { roles.GetSysAdminRole(), roles.GetAdminRole(), roles.GetUserRole(), roles.GetGuestRole() }.Select(r => r.Name));
                Assert.Null(roles.GetRole("Owner"));
                Assert.Equal(4, roles.GetRoles().Length);
                // The member is loaded through this context before its roles are set.
                var member = new UserRepository(db).Get(user.Id);
                Assert.True(roles.SetUserRoles(member, new[] { roles.GetUserRole() }));
                // The second call replaces the set with User and Guest, so two roles remain.
                Assert.True(roles.SetUserRoles(member, new[] { roles.GetUserRole(), roles.GetGuestRole() }));
            }
            using (var db = new WelletraDb(store))
            {
                var roles = new RoleService(new RoleRepository(db));
                // The names are sorted so the check does not depend on the order the roles come
                // back in.
                Assert.Equal(new[] { "Guest", "User" }, roles.GetUserRoles(user.Id).Select(r => r.Name).OrderBy(n => n));
                Assert.Equal(2, roles.GetUserRoles(user.Guid).Length);
                Assert.Empty(roles.GetUserRoles("unknown"));
                // The long overload rejects 0, while an unknown Guid gives an empty array.
                Assert.Throws<ArgumentOutOfRangeException>(() => roles.GetUserRoles(0L));
                Assert.Throws<ArgumentNullException>(() => roles.GetRole(null));
            }
        }
    }
}
