/*
 * Tests the JSON-file user and account repositories, which keep their data in files under a folder
 * located by RepositoryPathFinder. Each test gets a new, unique temporary folder, published as the
 * repository base path through the application state of an HttpContext built for a local request.
 * The folder and the context are torn down after each test. Re-creating a repository over the same
 * folder shows that writes reach the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using Groupdocs.Core;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;
using Groupdocs.Data.Json;
using Xunit;
using JsonAccounts = Groupdocs.Data.Json.Account.AccountRepository;
using JsonUsers = Groupdocs.Data.Json.Account.UserRepository;

namespace Enterprise.Tests.Users
{
    public class JsonRepositoryTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "JsonRepositoryTests-" + Guid.NewGuid().ToString("N"));
        private readonly IRepositoryPathFinder _finder = new RepositoryPathFinder();

        public JsonRepositoryTests()
        {
            // The finder's base path is taken from this context's application entry under
            // RepositoryPathFinder.RepoBasePathKey, so the context is set up before any repository
            // is created.
            HttpContext.Current = new HttpContext(new global::System.Web.HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            HttpContext.Current.Application[RepositoryPathFinder.RepoBasePathKey] = _folder;
        }

        public void Dispose()
        {
            HttpContext.Current = null;
            // Not every test writes to the folder, so it is deleted, with its files, only if it
            // exists.
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public void UsersAreKeptInTheRepositoryFile()
        {
            var users = new UserService(new JsonUsers(_finder));
            var ann = new User { Guid = "g-ann", UserName = "ann@json.test", FirstName = "Ann", AccountId = 1, IsPrimary = true, VerificationToken = "v-ann" };
            var bob = new User { Guid = "g-bob", UserName = "bob@json.test", FirstName = "Bob", AccountId = 1, IsPrimary = false };
            Assert.True(users.AddUser(ann) && users.AddUser(bob));
            Assert.True(users.ResetPassword(bob));
            // Writing the two users created User.json in the test folder.
            Assert.True(File.Exists(Path.Combine(_folder, "User.json")));

            // a second repository reads what the first one wrote
            users = new UserService(new JsonUsers(_finder));
            // Unlike the SQL repository, GetUser with an address matches the user name here.
            Assert.Equal(ann.Id, users.GetUser("ann@json.test").Id);
            Assert.Equal(bob.Id, users.GetUserByName("bob@json.test").Id);
            Assert.Equal(bob.Id, users.GetUserByGuid("g-bob").Id);
            Assert.Equal(bob.Id, users.GetUserByResetToken(bob.PswdResetToken).Id);
            Assert.Equal(ann.Id, users.GetUserByVerifToken("v-ann").Id);
            Assert.Equal(ann.Id, users.GetPrimaryUser(1).Id);
            Assert.Equal(2, users.GetAccountUsers(1).Length);
            // Non-primary Bob is listed too; with ascending set to false, the FirstName sort runs
            // descending, giving Bob before Ann.
            Assert.Equal(new[] { "Bob", "Ann" }, users.GetUsers(null, null, null, null, null, null, "FirstName", false).Entities.Select(u => u.FirstName));
            // Page 2 of size 1 in ascending FirstName order (Ann, Bob) holds only Bob.
            Assert.Equal("Bob", users.GetUsers(2, 1, null, null, null, null, "FirstName", true).Entities.Single().FirstName);
            Assert.Equal("Ann", users.GetUserInfo(ann.Id).FirstName);
            Assert.True(users.RemoveUser(users.GetUser(bob.Id)));
            // A new repository no longer finds Bob, so the removal was written to the file.
            Assert.Null(new UserService(new JsonUsers(_finder)).GetUserByGuid("g-bob"));
        }

        [Fact]
        public void AccountsUsedInTheLastDayAreListed()
        {
            var accounts = new JsonAccounts(_finder);
            accounts.Add(new[]
            {
                new Account { LastAccessedOn = DateTime.UtcNow.AddHours(-2) },
                new Account { LastAccessedOn = DateTime.UtcNow.AddDays(-2) },
                new Account()
            });
            // This repository is opened on the file path directly. Ids start at 1 in insertion
            // order, so 1 is the account accessed two hours ago; the ones from two days back or
            // left at the default date are not listed.
            Assert.Equal(new[] { 1m }, new JsonAccounts(Path.Combine(_folder, JsonAccounts.FileName)).GetLastUsedAccounts().Select(a => a.Id));
        }

        [Fact]
        public void AnUnreadableFileIsReported()
        {
            Directory.CreateDirectory(_folder);
            File.WriteAllText(Path.Combine(_folder, "User.json"), "{ not json");
            // A malformed file makes the lookup throw GroupdocsCoreException, whose message is the
            // GetUserByNameFailed code and which wraps the JsonFileException from parsing.
            var error = Assert.Throws<GroupdocsCoreException>(() => new JsonUsers(_finder).GetUserByName("ann@json.test"));
            Assert.Equal(GroupdocsErrorCodes.GetUserByNameFailed, error.Message);
            Assert.IsType<JsonFileException>(error.InnerException);
        }
    }
}
