/*
 * Covers per-user records in the SQL store: email addresses, postal addresses, embed keys,
 * authentication tokens, request counts, hot users and reviewer contacts. Each test first adds a
 * user with a random Guid through AddUser and then drives one service in the same context. Several
 * tests add users to the same store, so their checks count only rows tied to their own user. The
 * last test has a store of its own.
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
    public class UserRecordTests
    {
        private const string Store = "Data Source=UserRecordTests";

        /// <summary>
        /// Each call gets a fresh 32-character Guid, so users never share one; Add sets the Id that
        /// callers then link records to.
        /// </summary>
        private static User AddUser(WelletraDb db, string name)
        {
            var user = new User { Guid = Guid.NewGuid().ToString("N"), UserName = name };
            new UserRepository(db).Add(user);
            return user;
        }

        [Fact]
        public void EmailsAndAddressesOfAUser()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = AddUser(db, "emails@records.test");
                var emails = new UserEmailService(new UserEmailRepository(db));
                var primary = new UserEmail { UserId = user.Id, Address = "first@records.test", IsPrimary = true };
                // Two addresses go to one user, and only the first is marked primary.
                Assert.True(emails.AddUserEmail(primary) && emails.AddUserEmail(new UserEmail { UserId = user.Id, Address = "second@records.test", IsPrimary = false }));
                Assert.Equal(primary.Id, emails.GetPrimaryUserEmail(user.Id).Id);
                Assert.Equal(user.Id, emails.GetUserEmail("second@records.test").UserId);
                // The User overload and the decimal-id overload both return the two addresses.
                Assert.Equal(2, emails.GetUserEmailsByUser(user).Length);
                Assert.Equal(2, emails.GetUserEmailsByUser((decimal)user.Id).Length);
                Assert.Equal("first@records.test", emails.GetUserEmail(primary.Id).Address);
                // IsValid accepts dots, hyphens, underscores and plus signs in the local part, but
                // rejects "a@b" and an address that opens with a dot.
                Assert.True(emails.IsValid("a.b-c@mail.example.org"));
                Assert.True(emails.IsValid("first_last+news@mail.example.org"));
                Assert.False(emails.IsValid("a@b"));
                Assert.False(emails.IsValid(".a@mail.example.org"));
                // null can only bind to the User overload, which throws ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => emails.GetUserEmailsByUser(null));

                var addresses = new UserAddressService(new UserAddressRepository(db));
                // ZipCode is a string, so the leading zero survives the update and the read-back.
                var address = new UserAddress { UserId = user.Id, Address = "1 Main St", ZipCode = "0150" };
                Assert.True(addresses.AddUserAddress(address));
                address.ZipCode = "0151";
                Assert.True(addresses.UpdateUserAddress(address));
                Assert.Equal("0151", addresses.GetUserAddress(address.Id).ZipCode);
                // RemoveUserAddress takes the entity; its Id then finds nothing.
                Assert.True(addresses.RemoveUserAddress(address));
                Assert.Null(addresses.GetUserAddress(address.Id));
            }
        }

        [Fact]
        public void EmbedKeysAreKeptOneActivePerArea()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = AddUser(db, "keys@records.test");
                var keys = new UserEmbedKeyService(new UserEmbedKeyRepository(db));
                // The first request for an area creates a key whose EmbedGuid has 32 characters;
                // asking again returns that same key.
                var first = keys.ActiveKeyForUser(user, "viewer");
                Assert.Equal(32, first.EmbedGuid.Length);
                Assert.Equal(first.Id, keys.ActiveKeyForUser(user, "viewer").Id);
                var other = keys.ActiveKeyForUser(user, "annotation");
                // Generating a new viewer key adds a different row and deactivates the old viewer
                // key, while the annotation key stays active.
                var second = keys.GenerateKeyForUser(user, "viewer");
                Assert.NotEqual(first.Id, second.Id);

                Assert.False(keys.GetFromGuid(first.EmbedGuid, false).Active);
                Assert.True(keys.GetFromGuid(other.EmbedGuid, false).Active);
                // Each lookup with true counts a hit, so two such calls leave HitCount at 2; the
                // key found also carries its User.
                keys.GetFromGuid(second.EmbedGuid, true);
                var found = keys.GetFromGuid(second.EmbedGuid, true);
                Assert.Equal(2, found.HitCount);
                Assert.Equal(user.Id, found.User.Id);
                // An unknown guid yields null, but an empty one throws ArgumentNullException.
                Assert.Null(keys.GetFromGuid("unknown", true));
                Assert.Throws<ArgumentNullException>(() => keys.GetFromGuid("", false));
            }
        }

        [Fact]
        public void AuthenticationTokensAreAddedTouchedAndRemoved()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = AddUser(db, "tokens@records.test");
                var tokens = new AuthenticationTokenService(new AuthenticationTokenRepository(db));
                // Tokens are keyed by the identifier string; a second add for the same string
                // refreshes LastUsed instead of adding a row.
                Assert.True(tokens.AddUserToken(user.Id, "https://id.example/ann"));
                var token = tokens.FindToken("https://id.example/ann");
                // LastUsed is moved a day back, so the later comparison shows that a newer time
                // was written.
                var used = token.LastUsed = token.LastUsed.AddDays(-1);
                Assert.True(tokens.AddUserToken(user.Id, "https://id.example/ann"));
                Assert.True(tokens.FindToken("https://id.example/ann").LastUsed > used);
                // Counting straight from db.AuthenticationTokens confirms that one row exists for
                // this user.
                Assert.Equal(1, db.AuthenticationTokens.Count(t => t.UserId == user.Id));
                Assert.True(tokens.RemoveToken("https://id.example/ann"));
                Assert.Null(tokens.FindToken("https://id.example/ann"));
                // A user id of 0 is rejected.
                Assert.Throws<ArgumentOutOfRangeException>(() => tokens.AddUserToken(0, "x"));
            }
        }

        [Fact]
        public void RequestsAreCountedPerUserAndInterval()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = AddUser(db, "requests@records.test");
                var requests = new HttpRequestService(new HttpRequestRepository(db));
                // Requests are 1, 5 and 90 minutes old: a one-hour window counts 2, and a two-hour
                // window counts all 3.
                foreach (var minutes in new[] { 1, 5, 90 })
                {
                    Assert.True(requests.AddHttpRequest(new Groupdocs.Data.HttpRequest { UserId = user.Id, ReceivedOn = DateTime.UtcNow.AddMinutes(-minutes) }));
                }
                Assert.Equal(2, requests.GetRequestCount(user.Id, TimeSpan.FromHours(1)));
                // The Guid overload counts the same requests; an id with no requests gives 0.
                Assert.Equal(3, requests.GetRequestCount(user.Guid, TimeSpan.FromHours(2)));
                Assert.Equal(0, requests.GetRequestCount(user.Id + 1, TimeSpan.FromHours(2)));
                // A zero window throws ArgumentOutOfRangeException, and null binds to the Guid
                // overload, which throws ArgumentNullException.
                Assert.Throws<ArgumentOutOfRangeException>(() => requests.GetRequestCount(user.Id, TimeSpan.Zero));
                Assert.Throws<ArgumentNullException>(() => requests.GetRequestCount(null, TimeSpan.FromHours(1)));
            }
        }

        [Fact]
        public void HotUsersAndReviewerContacts()
        {
            // A separate store keeps the exact counts below from including rows of other tests.
            using (var db = new WelletraDb("Data Source=UserRecordTests.Hot"))
            {
                new HotUserRepository(db).Add(new[] { new HotUser(), new HotUser() });
                Assert.Equal(2, new HotUserService(new HotUserRepository(db)).GetHotUsers().Length);
                var contacts = new ReviewerContactRepository(db);
                // Contacts are filtered by UserId: 5 matches two rows, 7 matches none.
                contacts.Add(new[] { new ReviewerContact { UserId = 5 }, new ReviewerContact { UserId = 5 }, new ReviewerContact { UserId = 6 } });
                Assert.Equal(2, contacts.GetReviewerContacts(5).Length);
                Assert.Empty(contacts.GetReviewerContacts(7));
            }
        }
    }
}
