/*
 * Tests four document services, each over its own repository: sharing with owner lookup, version
 * numbering, view counting and skipping, and tag assignment. NewDocument puts each document in a
 * folder owned by the given user. The owner lookup finds that user through the folder, and a
 * document with no folder has no owner.
 */
using System;
using System.Linq;
using Groupdocs.Core;
using Groupdocs.Core.Application;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Documents
{
    public class SharingVersionsViewsTagsTests
    {
        private const string Store = "Data Source=SharingVersionsViewsTagsTests";

        private static Document NewDocument(IWelletraDb db, User owner, string name)
        {
            var folder = new Folder { UserId = owner.Id, Path = name + "-folder" };
            new FolderService(new FolderRepository(db)).AddFolder(folder);
            var document = Seed.Document(name, folder.Id);
            new DocumentService(new DocumentRepository(db)).AddDocument(document);
            return document;
        }

        [Fact]
        public void SharersAndOwnerOfADocument()
        {
            using (var db = new WelletraDb(Store))
            {
                var owner = Seed.User(db, "owner@share.test");
                var reader = Seed.User(db, "reader@share.test");
                var document = NewDocument(db, owner, "shared.pdf");
                var sharing = new DocumentUserService(new DocumentUserRepository(db));

                Assert.Equal(owner.Id, sharing.GetDocumentOwner(document.Id).Id);
                Assert.True(sharing.AddDocumentUser(document.Id, reader.Id));
                Assert.Equal(reader.Id, sharing.GetDocumentSharers(document.Id).Single().Id);
                var link = sharing.GetDocumentUser(document.Id, reader.Id);
                link.Status = 1;
                Assert.True(sharing.UpdateDocumentUser(link));
                // Removing a link that is already gone still reports true.
                Assert.True(sharing.RemoveDocumentUser(document.Id, reader.Id));
                Assert.True(sharing.RemoveDocumentUser(document.Id, reader.Id));
                Assert.Empty(sharing.GetDocumentSharers(document.Id));
                sharing.AddDocumentUser(document.Id, reader.Id);
                // RemoveDocumentUsers drops every sharer of the document in one call.
                Assert.True(sharing.RemoveDocumentUsers(document.Id));
                Assert.Null(sharing.GetDocumentUser(document.Id, reader.Id));
                var loose = Seed.Document("loose", null);
                new DocumentService(new DocumentRepository(db)).AddDocument(loose);
                Assert.Null(sharing.GetDocumentOwner(loose.Id));
            }
        }

        [Fact]
        public void VersionsAreIncrementedAndViewsCounted()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = Seed.User(db, "versions@share.test");
                var document = NewDocument(db, user, "report.docx");
                var versions = new DocumentVersionService(new DocumentVersionRepository(db));
                // With no head, the first increment creates version 1 named by the third argument
                // and does not use the second. The next increment renames the head to the second
                // argument and adds version 2 under the third. So version 1 ends up as
                // report-v1.docx and version 2 as report.docx.
                Assert.Null(versions.GetDocumentHeadVersion(document.Id));
                Assert.Equal(1, versions.IncDocumentVersion(document.Id, "ignored", "report.docx").Version);
                var second = versions.IncDocumentVersion(document.Id, "report-v1.docx", "report.docx");
                Assert.Equal(2, second.Version);
                Assert.Equal(second.Id, versions.GetDocumentHeadVersion(document.Id).Id);
                Assert.Equal(new[] { "report-v1.docx", "report.docx" }, versions.GetDocumentVersions(document.Id).OrderBy(v => v.Version).Select(v => v.FileName));
                Assert.True(versions.RemoveDocumentVersions(document.Id));
                Assert.Empty(versions.GetDocumentVersions(document.Id));

                var views = new DocumentViewService(new DocumentViewRepository(db));
                var since = new DateTime(2026, 5, 1);
                // The three views fall on 30 April, 1 May and 2 May.
                for (var day = 0; day < 3; day++)
                {
                    Assert.True(views.AddDocumentView(new DocumentView { DocumentId = document.Id, UserId = user.Id, ViewedOn = since.AddDays(day - 1), Guid = "view" + day }));
                }
                Assert.Equal(3, views.GetDocumentViewsCount(document.Id));
                // Counting by Guid from 1 May includes that day, which gives 2 of the 3. The
                // single view for the user is the latest one, on 2 May.
                Assert.Equal(2, views.GetDocumentViewsCount(document.Guid, since));
                Assert.Equal(since.AddDays(1), views.GetDocumentView(user.Id, document.Id).ViewedOn);
                Assert.Equal(document.Id, views.FindDocumentView("view2").DocumentId);
                // The second argument skips views: skipping 1 of the three leaves view1 and view2,
                // and skipping 3 leaves none.
                Assert.Equal(new[] { "view1", "view2" }, views.GetUserDocumentViews(user.Id, 1, 5).Select(v => v.Guid));
                Assert.Empty(views.GetUserDocumentViews(user.Id, 3));
            }
        }

        [Fact]
        public void TagsAreFoundSetAndCleared()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = Seed.User(db, "tags@share.test");
                var document = NewDocument(db, user, "tagged.pdf");
                var tags = new TagService(new TagRepository(db));
                var invoice = new Tag { Name = "invoice" };
                Assert.True(tags.AddTag(invoice));
                Assert.Equal(invoice.Id, tags.FindTag("invoice").Id);
                Assert.Null(tags.FindTag("missing"));

                var management = new TagsManagementService(tags);
                // SetDocumentTags creates tags by name as needed, and "2026" was never added. It
                // replaces the document's whole set: the second call drops invoice and adds paid,
                // yet the invoice tag stays findable.
                management.SetDocumentTags(document.Id, new[] { "invoice", "2026" });
                Assert.Equal(new[] { "2026", "invoice" }, management.GetDocumentTags(document.Id).Select(t => t.Name).OrderBy(n => n));
                management.SetDocumentTags(document.Id, new[] { "2026", "paid" });
                Assert.Equal(new[] { "2026", "paid" }, management.GetDocumentTags(document.Id).Select(t => t.Name).OrderBy(n => n));
                Assert.NotNull(tags.FindTag("invoice"));
                tags.RemoveDocumentTag(document.Id, tags.FindTag("paid"));
                Assert.Equal("2026", tags.GetDocumentTags(document.Id).Single().Name);
                // RemoveDocumentTags clears every link the document still has.
                management.RemoveDocumentTags(document.Id);
                Assert.Empty(tags.GetDocumentTags(document.Id));
            }
        }
    }
}
