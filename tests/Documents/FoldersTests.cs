/*
 * Checks FolderManagementService and FolderService on folder trees. The tests create nested
 * folders from a path; find roots, ancestors and subfolders; sum sizes; resolve inherited access;
 * and move and remove folders. The second test shares a folder by address: a new address gets an
 * account and a primary user, and each sharer's tree gets a shortcut folder, renamed when the
 * sharer already has that name. It then replaces and removes the sharers.
 */
using System.Linq;
using Groupdocs.Common;
using Groupdocs.Core;
using Groupdocs.Core.Application;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Groupdocs.Data.MsSql.Account;
using Xunit;

namespace Enterprise.Tests.Documents
{
    public class FoldersTests
    {
        private const string Store = "Data Source=FoldersTests";

        private static FolderManagementService Folders(IWelletraDb db)
        {
            return new FolderManagementService(new FolderService(new FolderRepository(db)),
                new AccountManagementService(new AccountRepository(db), new UserRepository(db), new UserEmailRepository(db)),
                new StoragePreferencesService(new StoragePreferencesRepository(db)));
        }

        [Fact]
        public void UserFoldersAreCreatedFoundMovedAndRemoved()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = Seed.User(db, "folders@folders.test");
                var folders = Folders(db);
                // Mixed separators and a trailing slash are normalized to projects/2026/q1, the
                // name is the last segment, and the missing parents and root are created.
                var q1 = folders.CreateUserFolder(user.Id, "projects\\2026/q1/");
                Assert.Equal("projects/2026/q1", q1.Path);
                Assert.Equal("q1", q1.Name);
                var root = folders.GetRootFolder(user.Id);
                Assert.Equal(string.Empty, root.Path);
                var projects = folders.GetUserFolder(user.Id, "projects");
                Assert.Equal(root.Id, projects.ParentId);
                // Creating an existing path returns the same folder instead of a duplicate.
                Assert.Equal(q1.Id, folders.CreateUserFolder(user.Id, "projects/2026/q1").Id);
                // For a path that runs past the tree, the nearest existing folder is q1.
                Assert.Equal(q1.Id, folders.GetFolderAncestorOrSelf(user.Id, "projects/2026/q1/a/b").Id);
                Assert.Equal("2026", new FolderService(new FolderRepository(db)).GetSubfolders(user.Id, "/projects").Single().Name);

                var trash = folders.CreateUserTrash(user.Id);
                // The trash path includes the user id, so each user gets a separate trash, and
                // asking again returns the same folder.
                Assert.Equal("system/trash/" + user.Id + "/deleted", trash.Path);
                Assert.Equal(trash.Id, folders.CreateUserTrash(user.Id).Id);

                var documents = new DocumentService(new DocumentRepository(db));
                documents.AddDocument(new Document { Name = "a", FolderId = projects.Id, Size = 10 });
                documents.AddDocument(new Document { Name = "b", FolderId = q1.Id, Size = 5 });
                var sizes = new FolderService(new FolderRepository(db));
                // Sizes include subfolders: projects holds 10 plus the 5 in q1, 2026 only q1's 5,
                // system has no documents, and the root totals 15.
                Assert.Equal(15, sizes.GetFolderSize(user.Id, "projects"));
                Assert.Equal(5, sizes.GetFolderSize(user.Id, "projects/2026"));
                Assert.Equal(0, sizes.GetFolderSize(user.Id, "system"));
                Assert.Equal(15, sizes.GetFolderSize(user.Id, ""));

                projects.Access = (byte)AccessLevel.Shared;
                var year = folders.GetUserFolder(user.Id, "projects/2026");
                year.Access = (byte)AccessLevel.Inherited;
                Assert.True(folders.UpdateFolder(projects) && folders.UpdateFolder(year));
                // 2026 is Inherited and projects is Shared, so a path under 2026 resolves to
                // Shared; a path with no folder resolves to Private.
                Assert.Equal(AccessLevel.Shared, folders.GetFolderAccessLevel(user.Id, "projects/2026/x"));
                Assert.Equal(AccessLevel.Private, folders.GetFolderAccessLevel(user.Id, "other"));

                // Moving to a new path creates the archive parent and takes q1 out of its old
                // place.
                Assert.True(folders.MoveFolder(user.Id, q1, "archive/q1"));
                var archive = folders.GetUserFolder(user.Id, "archive");
                Assert.Equal(archive.Id, folders.GetUserFolder(user.Id, "archive/q1").ParentId);
                Assert.Null(folders.GetUserFolder(user.Id, "projects/2026/q1"));

                // Removing projects also removes its remaining subfolder 2026, but not q1, which
                // was moved out first.
                Assert.True(folders.RemoveFolder(projects.Id));
                Assert.Null(folders.GetUserFolder(user.Id, "projects/2026"));
                Assert.NotNull(folders.GetUserFolder(user.Id, "archive/q1"));
            }
        }

        [Fact]
        public void FoldersAreSharedByEmailAndUnshared()
        {
            using (var db = new WelletraDb(Store))
            {
                var owner = Seed.User(db, "owner@folders.test");
                var friend = Seed.User(db, "friend@folders.test");
                new UserEmailRepository(db).Add(new UserEmail { UserId = friend.Id, Address = friend.UserName, IsPrimary = true });
                var folders = Folders(db);
                var shared = folders.CreateUserFolder(owner.Id, "team");
                // The friend already owns a folder named team, so the shortcut must take another
                // name.
                folders.CreateUserFolder(friend.Id, "team");

                // The owner's own address is dropped, and the unknown one gets a new account with
                // a primary user.
                Assert.True(folders.ShareFolder(shared.Id, new[] { "friend@folders.test", "new@folders.test", "owner@folders.test" }));
                var sharers = new FolderService(new FolderRepository(db)).GetFolderSharers(shared.Id);
                Assert.Equal(new[] { "friend@folders.test", "new@folders.test" }, sharers.Select(u => u.UserName).OrderBy(n => n));
                var newcomer = sharers.Single(u => u.UserName == "new@folders.test");
                Assert.True(newcomer.IsPrimary);
                Assert.True(newcomer.AccountId > 0);
                // the friend's own "team" folder stays; the shortcut takes the next name
                Assert.True(folders.IsSharedFolder(friend.Id, "team(1)"));
                Assert.Equal(shared.Id, folders.GetUserFolder(friend.Id, "team(1)").Id);
                // A folder the newcomer makes inside the shared shortcut belongs to the owner and
                // sits under the owner's path.
                var note = folders.CreateUserFolder(newcomer.Id, "team/notes");
                Assert.Equal(owner.Id, note.UserId);
                Assert.Equal("team/notes", note.Path);
                Assert.Equal(AccessLevel.Shared, folders.GetFolderAccessLevel(newcomer.Id, "team"));

                // Sharing again with only the newcomer removes the friend's shortcut.
                Assert.True(folders.ShareFolder(shared.Id, new[] { "new@folders.test" }));
                Assert.False(folders.IsSharedFolder(friend.Id, "team(1)"));
                // Unsharing removes the remaining shortcut as well.
                Assert.True(folders.UnshareFolder(shared.Id));
                Assert.Null(folders.GetUserFolder(newcomer.Id, "team"));
            }
        }
    }
}
