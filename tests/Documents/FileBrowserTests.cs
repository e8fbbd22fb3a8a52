using System.Linq;
using Groupdocs.Common;
using Groupdocs.Core;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Documents
{
    public class FileBrowserTests
    {
        private static FileSystemEntity Entity(Folder parent, decimal id, string name, bool isFolder, long ownerId = 0)
        {
            return new FileSystemEntity
            {
                Id = id, Name = name, IsFolder = isFolder, UserId = parent.UserId, OwnerId = ownerId == 0 ? parent.UserId : ownerId,
                ParentFolderId = parent.Id, Path = parent.Path + "/" + name, FileType = isFolder ? null : name.Split('.').Last(), Access = StorageEntityAccessLevel.Full
            };
        }

        [Fact]
        public void AFolderIsListedFoldersFirstPagedOrderedAndFilteredWithSharedDocuments()
        {
            using (var db = new WelletraDb("Data Source=FileBrowserTests"))
            {
                var user = Seed.User(db, "browser@files.test");
                var other = Seed.User(db, "other@files.test");
                var folders = new FolderService(new FolderRepository(db));
                var docs = new Folder { UserId = user.Id, Path = "docs", Name = "docs" };
                var nested = new Folder { UserId = user.Id, Path = "docs/zeta", Name = "zeta" };
                folders.AddFolder(docs);
                nested.ParentId = docs.Id;
                folders.AddFolder(nested);

                var files = new FileSystemEntityService(new FileSystemEntityRepository(db));
                Assert.True(files.AddFileSystemEntity(new FileSystemEntity { Id = docs.Id, Name = "docs", Path = "docs", IsFolder = true, UserId = user.Id, OwnerId = user.Id }));
                files.AddFileSystemEntity(Entity(docs, nested.Id, "zeta", true));
                files.AddFileSystemEntity(Entity(docs, 9001, "b.pdf", false));
                files.AddFileSystemEntity(Entity(docs, 9002, "a.docx", false));
                files.AddFileSystemEntity(Entity(docs, 9003, "c.pdf", false));
                files.AddFileSystemEntity(Entity(docs, 9004, "", false));
                files.AddFileSystemEntity(Entity(nested, 9005, "deep.pdf", false));
                // a document another user shared with this one, listed in the user's top-level folders
                files.AddFileSystemEntity(Entity(new Folder { Id = 77, UserId = user.Id }, 9006, "shared.pdf", false, other.Id));
                new DocumentUserService(new DocumentUserRepository(db)).AddDocumentUser(9006, user.Id);

                var page = files.GetFileSystemEntities(user.Id, "/docs/", 0, 3, "Name", true);
                Assert.Equal(5, page.Count);
                Assert.Equal(new[] { "zeta", "a.docx", "b.pdf" }, page.Entities.Select(e => e.Name));
                Assert.Equal(new[] { "b.pdf", "a.docx" }, files.GetFileSystemEntities(user.Id, "docs", 1, 3, "Name", false).Entities.Select(e => e.Name));
                var pdfs = files.GetFileSystemEntities(user.Id, "docs", fileTypes: new[] { "PDF" });
                Assert.True(pdfs.Entities[0].IsFolder);
                Assert.Equal(new[] { "b.pdf", "c.pdf", "shared.pdf", "zeta" }, pdfs.Entities.Select(e => e.Name).OrderBy(n => n));
                // a subfolder does not get the shared documents
                Assert.Equal("deep.pdf", files.GetFileSystemEntities(user.Id, "docs/zeta").Entities.Single().Name);

                Assert.Equal("docs/zeta", files.GetUserFolder(user.Id, "\\docs\\zeta").Path);
                Assert.Equal("a.docx", files.GetUserFile(user.Id, 9002).Name);
                Assert.Null(files.GetUserFile(user.Id, nested.Id));
                Assert.Equal(9003, files.GetUserFile(user.Id, docs.Id, "c.pdf").Id);
            }
        }

        [Fact]
        public void SearchTextGoesThroughTheIndexer()
        {
            // the indexer reads the application's store
            using (var db = new WelletraDb())
            {
                var user = Seed.User(db, "search@files.test");
                var folder = new Folder { UserId = user.Id, Path = "reports", Name = "reports" };
                new FolderService(new FolderRepository(db)).AddFolder(folder);
                var report = Seed.Document("Quarterly Report.pdf", folder.Id);
                var notes = Seed.Document("notes.txt", folder.Id);
                var documents = new DocumentService(new DocumentRepository(db));
                documents.AddDocuments(new[] { report, notes });
                var files = new FileSystemEntityService(new FileSystemEntityRepository(db));
                files.AddFileSystemEntity(Entity(folder, report.Id, report.Name, false));
                files.AddFileSystemEntity(Entity(folder, notes.Id, notes.Name, false));

                var found = files.GetFileSystemEntities(user.Id, "reports", filter: "report");
                Assert.Equal(report.Id, found.Entities.Single().Id);
                Assert.Equal(0, files.GetFileSystemEntities(user.Id, "reports", filter: "invoice").Count);
                Assert.Equal(0, files.GetFileSystemEntities(user.Id + 1000, "reports", filter: "notes").Count);
            }
        }
    }
}
