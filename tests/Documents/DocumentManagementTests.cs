/*
 * Drives DocumentManagementService end to end against a named test store, built from real services
 * and repositories that share one context. The tests add documents under a folder path and look
 * them up by full path. They rename a document together with its head version, then set, replace,
 * reassign and remove sharers by email address. A wrapper around account management whose
 * CreateAccount returns null shows that addresses without an account are skipped, both when
 * sharing documents and when sharing folders.
 */
using System.Linq;
using Groupdocs.Core;
using Groupdocs.Core.Application;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Groupdocs.Data.MsSql.Account;
using Xunit;

namespace Enterprise.Tests.Documents
{
    public class DocumentManagementTests
    {
        private const string Store = "Data Source=DocumentManagementTests";

        /// <summary>
        /// Builds the management service with every repository on the same context, so all of them
        /// see the same tracked entities; a caller can pass its own account service to change how
        /// unknown addresses are handled.
        /// </summary>
        internal static DocumentManagementService Management(IWelletraDb db, IAccountManagementService accounts = null)
        {
            // Without an account service from the caller, a real one over this context is built.
            accounts = accounts ?? new AccountManagementService(new AccountRepository(db), new UserRepository(db), new UserEmailRepository(db));
            var folders = new FolderManagementService(new FolderService(new FolderRepository(db)), accounts, new StoragePreferencesService(new StoragePreferencesRepository(db)));
            return new DocumentManagementService(new DocumentService(new DocumentRepository(db)), new DocumentUserService(new DocumentUserRepository(db)),
                new DocumentVersionService(new DocumentVersionRepository(db)), new UserService(new UserRepository(db)), accounts, folders, null);
        }

        [Fact]
        public void DocumentsAreAddedUnderAPathRenamedSharedAndRemoved()
        {
            using (var db = new WelletraDb(Store))
            {
                var owner = Seed.User(db, "owner@manage.test");
                var known = Seed.User(db, "known@manage.test");
                // Only the known user gets a primary email row, so sharing can find that user by
                // address.
                new UserEmailRepository(db).Add(new UserEmail { UserId = known.Id, Address = known.UserName, IsPrimary = true });
                var management = Management(db);
                var document = Seed.Document("draft.docx", null);
                // The document's full path becomes the folder path joined with its name, as the
                // lookup below shows.
                Assert.True(management.AddUserDocument(owner.Id, "contracts/2026", document));
                Assert.Equal(document.Id, management.FindDocument(owner.Id, "contracts/2026/draft.docx").Id);
                // A lookup that skips a folder level finds nothing, so paths must match in full.
                Assert.Null(management.FindDocument(owner.Id, "contracts/draft.docx"));

                var versions = new DocumentVersionService(new DocumentVersionRepository(db));
                // Gives the document a head version, so the rename can be seen carried into the
                // version's file name.
                versions.IncDocumentVersion(document.Id, null, "draft.docx");
                Assert.True(management.RenameDocument(document, "final.docx"));
                Assert.Equal("final.docx", versions.GetDocumentHeadVersion(document.Id).FileName);
                Assert.Equal("contracts/2026/final.docx", management.GetDocumentPath(document));
                // A second document whose name is part of a folder segment still gets the plain
                // folder path plus its name.
                var part = Seed.Document("tract", null);
                Assert.True(management.AddUserDocument(owner.Id, "contracts/2026", part));
                Assert.Equal("contracts/2026/tract", management.GetDocumentPath(part));
                Assert.Equal(document.Id, management.GetDocument(document.Guid).Id);

                // Of the three addresses, only the known user and the stranger end up as sharers:
                // the owner is left out and the stranger gets a new user.
                Assert.True(management.SetDocumentSharers(document, new[] { "known@manage.test", "stranger@manage.test", "owner@manage.test" }));
                var sharing = new DocumentUserService(new DocumentUserRepository(db));
                var sharers = sharing.GetDocumentSharers(document.Id);
                Assert.Equal(new[] { "known@manage.test", "stranger@manage.test" }, sharers.Select(u => u.UserName).OrderBy(n => n));
                var stranger = sharers.Single(u => u.UserName == "stranger@manage.test");
                // The stranger's user is expected to be the primary user of its account.
                Assert.Equal(stranger.Id, new UserService(new UserRepository(db)).GetPrimaryUser(stranger.AccountId).Id);
                // Setting sharers switches the stored document's access level to Shared.
                Assert.Equal((byte)DocumentAccessLevel.Shared, new DocumentService(new DocumentRepository(db)).GetDocument(document.Id).Access);

                // Setting sharers again replaces the list, so the known user is dropped and only
                // the stranger remains.
                Assert.True(management.SetDocumentSharers(document, new[] { "stranger@manage.test" }));
                Assert.Equal(stranger.Id, sharing.GetDocumentSharers(document.Id).Single().Id);
                // After the document is reassigned to the known user, two sharers are counted.
                Assert.True(management.ReassignDocuments(new[] { document }, known.Id));
                Assert.Equal(2, sharing.GetDocumentSharers(document.Id).Length);
                // Removing all sharers empties the list and sets the passed object's access back
                // to Private.
                Assert.True(management.RemoveDocumentSharers(document));
                Assert.Empty(sharing.GetDocumentSharers(document.Id));
                Assert.Equal((byte)DocumentAccessLevel.Private, document.Access);

                Assert.True(management.SetDocumentSharers(document, new[] { "known@manage.test" }));
                Assert.True(management.RemoveDocumentVersions(document));
                Assert.Null(versions.GetDocumentHeadVersion(document.Id));
                // Removing the document also leaves no sharer rows under its id.
                Assert.True(management.RemoveDocument(document.Id));
                Assert.Null(management.FindDocument(owner.Id, "contracts/2026/final.docx"));
                Assert.Empty(sharing.GetDocumentSharers(document.Id));
            }
        }

        /// <summary>Account management that cannot create accounts.</summary>
        private class NoNewAccounts : IAccountManagementService
        {
            /// <summary>
            /// The real account service that user lookups are passed on to.
            /// </summary>
            private readonly IAccountManagementService _accounts;
            public NoNewAccounts(IAccountManagementService accounts) { _accounts = accounts; }
            /// <summary>
            /// Returning null stands for an account that could not be made, which the sharing code
            /// must skip.
            /// </summary>
            public Account CreateAccount(string email, string userName, string lang) { return null; }
            public User GetUser(long userId) { return _accounts.GetUser(userId); }
            public User FindUser(string email) { return _accounts.FindUser(email); }
        }

        [Fact]
        public void AnAddressWhoseAccountCannotBeMadeIsSkippedWhenSharing()
        {
            using (var db = new WelletraDb(Store))
            {
                var owner = Seed.User(db, "owner@skip.test");
                var known = Seed.User(db, "known@skip.test");
                new UserEmailRepository(db).Add(new UserEmail { UserId = known.Id, Address = known.UserName, IsPrimary = true });
                var accounts = new NoNewAccounts(new AccountManagementService(new AccountRepository(db), new UserRepository(db), new UserEmailRepository(db)));
                var management = Management(db, accounts);
                var document = Seed.Document("memo.docx", null);
                Assert.True(management.AddUserDocument(owner.Id, "memos", document));

                // The unknown address yields no account, so only the known user is saved as a
                // sharer and the call still reports success.
                Assert.True(management.SetDocumentSharers(document, new[] { "nobody@skip.test", "known@skip.test" }));
                Assert.Equal(known.Id, new DocumentUserService(new DocumentUserRepository(db)).GetDocumentSharers(document.Id).Single().Id);

                // Folder sharing uses the same restricted account service; storage preferences are
                // passed as null.
                var folders = new FolderManagementService(new FolderService(new FolderRepository(db)), accounts, null);
                var folder = folders.GetUserFolder(owner.Id, "memos");
                Assert.True(folders.ShareFolder(folder.Id, new[] { "nobody@skip.test", "known@skip.test" }));
                Assert.Equal(known.Id, new FolderService(new FolderRepository(db)).GetFolderSharers(folder.Id).Single().Id);
            }
        }
    }
}
