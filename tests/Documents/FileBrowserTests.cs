/*
 * Checks the file-browser listing that FileSystemEntityService builds from folders and documents,
 * along with single-file and folder lookups. Documents are added through DocumentManagementService
 * so that their folders exist, and one document from another user is shared by address. The first
 * test shows folders listed before files, paging with a total count, ordering, file-type and name
 * filters, and shared documents appearing only at the top level. The second runs a text filter
 * against the application's default store.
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
    public class FileBrowserTests
    {
        /// <summary>
        /// Adds a document under a user's path through the management service and fails the test at
        /// once if the add is refused.
        /// </summary>
        private static Document Add(DocumentManagementService management, long userId, string path, string name)
        {
            var document = Seed.Document(name, null);
            Assert.True(management.AddUserDocument(userId, path, document));
            return document;
        }

        [Fact]
        public void WhatUsersAddIsListedFoldersFirstPagedOrderedAndFilteredWithSharedDocuments()
        {
            using (var db = new WelletraDb("Data Source=FileBrowserTests"))
            {
                var user = Seed.User(db, "browser@files.test");
                // The primary email row lets the other user's sharing find this user by address.
                new UserEmailRepository(db).Add(new UserEmail { UserId = user.Id, Address = user.UserName, IsPrimary = true });
                var other = Seed.User(db, "other@files.test");
                var management = DocumentManagementTests.Management(db);
                var folders = new FolderManagementService(new FolderService(new FolderRepository(db)), null, null);
                var zeta = folders.CreateUserFolder(user.Id, "docs/zeta");
                var docs = folders.GetUserFolder(user.Id, "docs");
                Add(management, user.Id, "docs", "b.pdf");
                var a = Add(management, user.Id, "docs", "a.docx");
                var c = Add(management, user.Id, "docs", "c.pdf");
                // This document has an empty name; the docs listing below counts four entries
                // without it.
                Add(management, user.Id, "docs", "");
                Add(management, user.Id, "docs/zeta", "deep.pdf");
                // a document another user shares with this one is listed in the user's top folder
                var shared = Add(management, other.Id, "mine", "shared.pdf");
                Assert.True(management.SetDocumentSharers(shared, new[] { user.UserName }));

                var files = new FileSystemEntityService(new FileSystemEntityRepository(db));
                // The top level lists the docs folder and then the document shared by another
                // user, reported with that user as owner and under that user's path.
                var top = files.GetFileSystemEntities(user.Id, "", 0, 10, "Name", true).Entities;
                Assert.Equal(new[] { "docs", "shared.pdf" }, top.Select(e => e.Name));
                Assert.Equal(other.Id, top[1].OwnerId);
                Assert.Equal("mine/shared.pdf", top[1].Path);
                // Surrounding slashes are accepted; page 0 of size 3 ascending puts folder zeta
                // before the files, while Count reports all four entries.
                var page = files.GetFileSystemEntities(user.Id, "/docs/", 0, 3, "Name", true);
                Assert.Equal(4, page.Count);
                Assert.Equal(new[] { "zeta", "a.docx", "b.pdf" }, page.Entities.Select(e => e.Name));
                // Descending order is zeta, c.pdf, b.pdf, a.docx, with the folder still first, so
                // page 1 of size 3 holds only a.docx.
                Assert.Equal(new[] { "a.docx" }, files.GetFileSystemEntities(user.Id, "docs", 1, 3, "Name", false).Entities.Select(e => e.Name));
                // The type filter matches regardless of case and keeps folders, which are listed
                // first.
                var pdfs = files.GetFileSystemEntities(user.Id, "docs", fileTypes: new[] { "PDF" });
                Assert.True(pdfs.Entities[0].IsFolder);
                Assert.Equal(new[] { "b.pdf", "c.pdf", "zeta" }, pdfs.Entities.Select(e => e.Name).OrderBy(n => n));
                // At the top level the docx filter keeps the folder but drops shared.pdf.
                Assert.Equal(new[] { "docs" }, files.GetFileSystemEntities(user.Id, "", fileTypes: new[] { "docx" }).Entities.Select(e => e.Name));
                // a subfolder does not get the shared documents
                Assert.Equal("deep.pdf", files.GetFileSystemEntities(user.Id, "docs/zeta").Entities.Single().Name);
                // the name filter, as the repository takes it
                Assert.Equal(new[] { "shared.pdf" }, new FileSystemEntityRepository(db).GetFileSystemEntities(user.Id, files.GetUserFolder(user.Id, "").Id, 0, 10, null, true, "share").Entities.Select(e => e.Name));

                // Backslash separators and a leading separator are accepted in folder lookups.
                Assert.Equal(zeta.Id, files.GetUserFolder(user.Id, "\\docs\\zeta").Id);
                Assert.Equal("a.docx", files.GetUserFile(user.Id, a.Id).Name);
                // Another user cannot fetch by id a document that is neither theirs nor shared
                // with them.
                Assert.Null(files.GetUserFile(other.Id, a.Id));
                Assert.Equal(c.Id, files.GetUserFile(user.Id, docs.Id, "c.pdf").Id);
                // A document shared with the user comes back with Full access.
                Assert.Equal(StorageEntityAccessLevel.Full, files.GetUserFile(user.Id, shared.Id).Access);
                // a null folder id looks in the user's root folder only
                var rootC = Add(management, user.Id, "", "c.pdf");
                // The root folder holds its own c.pdf, which is returned rather than the one in
                // docs.
                Assert.Equal(rootC.Id, files.GetUserFile(user.Id, null, "c.pdf").Id);
            }
        }

        [Fact]
        public void SearchTextGoesThroughTheIndexer()
        {
            // the indexer reads the application's store
            using (var db = new WelletraDb())
            {
                var user = Seed.User(db, "search@files.test");
                var management = DocumentManagementTests.Management(db);
                var report = Add(management, user.Id, "reports", "Quarterly Report.pdf");
                Add(management, user.Id, "reports", "notes.txt");
                var files = new FileSystemEntityService(new FileSystemEntityRepository(db));

                // The filter finds the document whose name contains Report; invoice matches
                // nothing, and another user id sees nothing even for a matching word.
                var found = files.GetFileSystemEntities(user.Id, "reports", filter: "report");
                Assert.Equal(report.Id, found.Entities.Single().Id);
                Assert.Equal(0, files.GetFileSystemEntities(user.Id, "reports", filter: "invoice").Count);
                Assert.Equal(0, files.GetFileSystemEntities(user.Id + 1000, "reports", filter: "notes").Count);
            }
        }
    }
}
