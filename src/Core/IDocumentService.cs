/*
 * Declares the document operations callers use. Single and batch add, update and remove each
 * report success as a bool. Lookups work by decimal key, guid, folder and name, trash path or job.
 * Paged queries over job and shared documents take a start index, a count and an optional sort
 * column and direction, and return PagedResult<Document>.
 */
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IDocumentService
    {
        bool AddDocument(Document document);

        bool RemoveDocument(Document document);

        bool UpdateDocument(Document document);

        bool AddDocuments(Document[] documents);

        bool UpdateDocuments(Document[] documents);

        bool RemoveDocuments(Document[] documents);

        /// <summary>
        /// Takes only a source and a destination folder key, not a list of documents.
        /// </summary>
        bool MoveDocuments(decimal srcFolderId, decimal dstFolderId);

        Document GetDocument(decimal id);

        Document[] GetDocuments(decimal[] ids);

        /// <summary>
        /// An argument typed string, or a null literal, binds to this overload; an integer converts
        /// to decimal and binds to the key overload.
        /// </summary>
        Document GetDocument(string guid);

        Document GetDocument(decimal folderId, string name);

        Document GetDocumentFromTrash(long userId, string path);

        Document[] GetJobDocuments(decimal jobId);

        Document[] GetJobInDocuments(decimal jobId);

        Document[] GetJobOutDocuments(decimal jobId, decimal? parentDocumentId);

        Document[] GetDocumentsByPath(string path, long userId, string orderBy = null, bool orderAsc = true);

        DataSource[] GetJobDocumentDataSources(decimal jobId, decimal docId);

        /// <summary>
        /// The optional values, such as JobActions.None, come from this interface when the method
        /// is called through it, not from an implementation's own defaults.
        /// </summary>
        PagedResult<Document> GetJobsDocuments(long userId, int index, int count, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None, string orderBy = null, bool orderAsc = true);

        PagedResult<Document> GetSharedDocuments(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true);

        PagedResult<Document> GetDocumentsSharedByUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true);

        PagedResult<Document> GetDocumentsSharedWithUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true);
    }
}

