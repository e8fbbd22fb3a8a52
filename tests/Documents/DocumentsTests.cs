/*
 * Checks DocumentService, DocumentUserService, FolderService and JobRepository directly against a
 * named store, without the management layer. One test adds documents to folders, finds them by id,
 * guid, folder and name, lists them by path in order, and queries sharing both ways with paging.
 * It then moves and removes the documents, reopening the store to read the results. Another test
 * links a job to input and output documents and a data source and checks the job values carried by
 * the listed documents. A third checks that bad arguments throw.
 */
using System;
using System.Linq;
using Groupdocs.Common;
using Groupdocs.Core;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Documents
{
    public class DocumentsTests
    {
        private const string Store = "Data Source=DocumentsTests";

        [Fact]
        public void DocumentsAreAddedFoundMovedSharedAndRemoved()
        {
            using (var db = new WelletraDb(Store))
            {
                var owner = Seed.User(db, "owner@docs.test");
                var reader = Seed.User(db, "reader@docs.test");
                var folders = new FolderService(new FolderRepository(db));
                var inbox = new Folder { UserId = owner.Id, Path = "/inbox/", Name = "inbox" };
                var archive = new Folder { UserId = owner.Id, Path = "archive", Name = "archive" };
                // The inbox path is given with slashes at both ends and is expected to be stored
                // trimmed.
                Assert.True(folders.AddFolder(inbox) && folders.AddFolder(archive));
                Assert.Equal("inbox", inbox.Path);

                var documents = new DocumentService(new DocumentRepository(db));
                var a = Seed.Document("a.pdf", inbox.Id, 1);
                var b = Seed.Document("b.pdf", inbox.Id, 1);
                var c = Seed.Document("c.pdf", inbox.Id);
                Assert.True(documents.AddDocument(a));
                Assert.True(documents.AddDocuments(new[] { b, c }));

                Assert.Equal("b.pdf", documents.GetDocument(b.Id).Name);
                Assert.Equal(c.Id, documents.GetDocument(c.Guid).Id);
                Assert.Equal(a.Id, documents.GetDocument(inbox.Id, "a.pdf").Id);
                Assert.Null(documents.GetDocument(archive.Id, "a.pdf"));
                // Ids are passed out of order, and results are sorted before comparing since no
                // order is promised.
                Assert.Equal(new[] { a.Id, c.Id }, documents.GetDocuments(new[] { c.Id, a.Id }).Select(d => d.Id).OrderBy(i => i));
                // By path for the owner with Name descending, the order is c, b, a.
                Assert.Equal(new[] { "c.pdf", "b.pdf", "a.pdf" }, documents.GetDocumentsByPath("inbox", owner.Id, "Name", false).Select(d => d.Name));

                var sharers = new DocumentUserService(new DocumentUserRepository(db));
                Assert.True(sharers.AddDocumentUser(a.Id, reader.Id) && sharers.AddDocumentUser(b.Id, reader.Id) && sharers.AddDocumentUser(c.Id, reader.Id));
                // c is not shared (Access null), so only a and b are listed
                var withReader = documents.GetDocumentsSharedWithUser(reader.Id, 1, 1, "Name", true);
                // Count is the total of two shared documents, while page 1 of size 1 by ascending
                // Name holds only the second, b.
                Assert.Equal(2, withReader.Count);
                Assert.Equal("b.pdf", withReader.Entities.Single().Name);
                // Shared by the owner with Name descending gives b then a; c again drops out.
                Assert.Equal(new[] { "b.pdf", "a.pdf" }, documents.GetDocumentsSharedByUser(owner.Id, orderBy: "Name", orderAsc: false).Entities.Select(d => d.Name));
                Assert.Equal(2, documents.GetSharedDocuments(reader.Id).Count);
                // The owner shares documents but receives none, so the list shared with the owner
                // is empty.
                Assert.Equal(0, documents.GetDocumentsSharedWithUser(owner.Id).Count);

                // Setting RestorePath lets c be found later as a trash entry under that path.
                c.RestorePath = "inbox/c.pdf";
                Assert.True(documents.UpdateDocument(c));
                // A single call moves every document from inbox into archive.
                Assert.True(documents.MoveDocuments(inbox.Id, archive.Id));
            }

            // A new context reads the moved rows from the store rather than from tracked objects.
            using (var db = new WelletraDb(Store))
            {
                var documents = new DocumentService(new DocumentRepository(db));
                var owner = db.Users.Single(u => u.UserName == "owner@docs.test");
                var moved = documents.GetDocumentsByPath("archive", owner.Id);
                Assert.Equal(3, moved.Length);
                var c = documents.GetDocumentFromTrash(owner.Id, "inbox/c.pdf");
                Assert.Equal("c.pdf", c.Name);
                // Trash lookup is per user; another user id finds nothing for the same path.
                Assert.Null(documents.GetDocumentFromTrash(owner.Id + 100, "inbox/c.pdf"));
                Assert.True(documents.RemoveDocument(c));
                Assert.True(documents.RemoveDocuments(moved.Where(d => d.Id != c.Id).ToArray()));
                Assert.Empty(documents.GetDocumentsByPath("archive", owner.Id));
            }
        }

        [Fact]
        public void JobDocumentsCarryTheirJobValues()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = Seed.User(db, "jobs@docs.test");
                var documents = new DocumentService(new DocumentRepository(db));
                var source = Seed.Document("in.docx", null);
                var result = Seed.Document("out.pdf", null);
                documents.AddDocuments(new[] { source, result });
                var requested = new DateTime(2026, 3, 1, 8, 0, 0);
                var jobs = new JobRepository(db);
                var job = new Job { UserId = user.Id, Name = "convert", OutputFormats = "pdf", RequestedTime = requested, ActionsMask = (int)JobActions.ConvertCompleted };
                jobs.Add(job);
                // The input row has no output flag; the output row points back at its input
                // through OriginalDocumentId.
                jobs.AddJobDocument(new JobDocument { JobId = job.Id, DocumentId = source.Id, IsOutput = false });
                jobs.AddJobDocument(new JobDocument { JobId = job.Id, DocumentId = result.Id, IsOutput = true, OriginalDocumentId = source.Id, OutputPath = "out" });
                // The data source is saved through the context first, so it has an id to link.
                var dataSource = new DataSource();
                db.DataSources.AddObject(dataSource);
                db.SaveChanges();
                jobs.AddJobDocumentDataSource(new JobDocumentDataSource { DataSourceId = dataSource.Id, JobId = job.Id, DocumentId = source.Id });

                // Input documents carry their job's values: output formats, job id, requested time
                // as ProcessedOn, and the actions mask.
                var input = documents.GetJobInDocuments(job.Id).Single();
                Assert.Equal(source.Id, input.Id);
                Assert.Equal("pdf", input.OutputFormats);
                Assert.Equal(job.Id, input.JobId);
                Assert.Equal(requested, input.ProcessedOn);
                Assert.Equal((int)JobActions.ConvertCompleted, input.JobActions);
                // Output documents are looked up by the input they came from; the result has no
                // outputs of its own.
                Assert.Equal("out", documents.GetJobOutDocuments(job.Id, source.Id).Single().OutputPath);
                Assert.Empty(documents.GetJobOutDocuments(job.Id, result.Id));
                Assert.Equal(2, documents.GetJobDocuments(job.Id).Length);
                Assert.Equal(dataSource.Id, documents.GetJobDocumentDataSources(job.Id, source.Id).Single().Id);

                // a completed job lists its output documents
                var listed = documents.GetJobsDocuments(user.Id, 0, -1, JobActions.ConvertCompleted);
                // Page 0 with size -1 is passed; the completed job lists only its output document,
                // with the job id set.
                Assert.Equal(1, listed.Count);
                Assert.Equal(result.Id, listed.Entities.Single().Id);
                Assert.Equal(job.Id, listed.Entities.Single().JobId);
                // Excluding the same action drops that job, leaving nothing.
                Assert.Equal(0, documents.GetJobsDocuments(user.Id, 0, -1, excludeActions: JobActions.ConvertCompleted).Count);
            }
        }

        [Fact]
        public void ArgumentsAreChecked()
        {
            using (var db = new WelletraDb(Store))
            {
                var documents = new DocumentService(new DocumentRepository(db));
                // Null documents and paths throw ArgumentNullException; zero ids throw
                // ArgumentOutOfRangeException, including a zero target folder and a zero user.
                Assert.Throws<ArgumentNullException>(() => documents.AddDocument(null));
                Assert.Throws<ArgumentOutOfRangeException>(() => documents.GetDocument(0m));
                Assert.Throws<ArgumentOutOfRangeException>(() => documents.MoveDocuments(1, 0));
                Assert.Throws<ArgumentNullException>(() => documents.GetDocumentsByPath(null, 1));
                Assert.Throws<ArgumentOutOfRangeException>(() => new DocumentUserService(new DocumentUserRepository(db)).AddDocumentUser(1, 0));
            }
        }
    }
}
