/*
 * Tests a management service that links storage preferences to a user by combining the preferences
 * service with a link service. It covers adding per provider, choosing the primary, and removing
 * an added preference when its link fails. The first test also creates folders for a provider and
 * reads them back as shortcuts.
 */
using System.Linq;
using Groupdocs.Common;
using Groupdocs.Core;
using Groupdocs.Core.Application;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Documents
{
    public class StoragePreferencesTests
    {
        private const StorageProvider Local = StorageProvider.Undefined;
        private const StorageProvider Cloud = (StorageProvider)2;

        [Fact]
        public void PreferencesAreAddedPerProviderAndMadePrimary()
        {
            using (var db = new WelletraDb("Data Source=StoragePreferencesTests"))
            {
                var user = Seed.User(db, "storage@prefs.test");
                var preferences = new StoragePreferencesService(new StoragePreferencesRepository(db));
                var links = new UserStoragePrefsService(new UserStoragePrefsRepository(db));
                var management = new UserStoragePrefsManagementService(preferences, links);
                var local = new StoragePreferences { StorageProviderId = (int)Local };
                var cloud = new StoragePreferences { StorageProviderId = (int)Cloud };

                // The first add uses the default and becomes primary. The second passes false, so
                // local stays primary and the user has two preferences.
                Assert.True(management.AddUserStoragePreferences(user, local));
                Assert.True(management.AddUserStoragePreferences(user, cloud, false));
                Assert.Equal(cloud.Id, management.GetUserPreferences(user.Id, Cloud).Id);
                // An unknown user gives null instead of throwing.
                Assert.Null(management.GetUserPreferences(user.Id + 1000, Cloud));
                Assert.Equal(local.Id, preferences.GetUserPrimaryPreferences(user.Id).Id);
                Assert.Equal(2, preferences.GetUserPreferences(user.Id).Length);

                Assert.True(management.SetUserPrimaryStoragePreferences(user, cloud));
                Assert.Equal(cloud.Id, preferences.GetUserPrimaryPreferences(user.Id).Id);
                // a newly added primary takes the place of the old one
                var other = new StoragePreferences { StorageProviderId = (int)Local };
                Assert.True(management.AddUserStoragePreferences(user, other));
                Assert.Equal(other.Id, preferences.GetUserPrimaryPreferences(user.Id).Id);
                // Counting the primary rows checks that the old flag was cleared, not only that
                // the new one was set.
                Assert.Equal(1, db.UserStoragePrefs.Count(p => p.UserId == user.Id && p.IsPrimary == true));

                // A preference with no link to the user is refused, and the primary stays as it
                // was.
                Assert.False(management.SetUserPrimaryStoragePreferences(user, new StoragePreferences { Id = 999 }));
                Assert.Equal(other.Id, preferences.GetUserPrimaryPreferences(user.Id).Id);

                // the storage folders of a provider
                var folders = new FolderManagementService(new FolderService(new FolderRepository(db)), null, preferences);
                // Creating cloud/photos also yields its parent, cloud. The shortcut list holds an
                // entry with an empty path, which is filtered out here. The shortcut folder of
                // cloud/photos is the top folder, cloud.
                var shortcut = folders.CreateUserFolder(user.Id, "cloud/photos", cloud.Id);
                Assert.Equal(new[] { "cloud", "cloud/photos" }, folders.GetStorageProviderShortcuts(user.Id, Cloud).Select(f => f.Path).Where(p => p != "").OrderBy(p => p));
                Assert.Equal("cloud", folders.GetShortcutFolder(user.Id, shortcut.Path).Path);
            }
        }

        [Fact]
        public void AFailedLinkRemovesTheAddedPreferences()
        {
            using (var db = new WelletraDb("Data Source=StoragePreferencesTests"))
            {
                var preferences = new StoragePreferencesService(new StoragePreferencesRepository(db));
                // Every link step reports false here, so the preference saved first must be
                // removed again; user 5 is never stored.
                var management = new UserStoragePrefsManagementService(preferences, new FailingLinks());
                var added = new StoragePreferences { StorageProviderId = (int)Cloud };
                Assert.False(management.AddUserStoragePreferences(new User { Id = 5 }, added));
                Assert.Null(preferences.GetPreferences(added.Id));
            }
        }

        /// <summary>
        /// A link service whose every member reports failure.
        /// </summary>
        private class FailingLinks : IUserStoragePrefsService
        {
            public bool AddUserStoragePrefs(User user, StoragePreferences preferences, bool primary = true) => false;
            public bool RemoveUserStoragePrefs(UserStoragePrefs preferences) => false;
            public bool SetUserPrimaryStoragePrefs(User user, StoragePreferences preferences) => false;
        }
    }
}
