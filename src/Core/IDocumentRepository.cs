/*
 * Declares document storage on top of IRepository. It covers single and batch add, remove and
 * update, moving documents from one folder id to another, and lookups by id, ids, guid, folder and
 * name, restore path, or user path with ordering. Job queries return a job's documents, its input
 * or output documents, and their data sources. Paged queries return a PagedResult that includes
 * the total count.
 */
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IDocumentRepository : IRepository<Document>
    {
        bool AddDocument(Document document);

        bool AddDocuments(Document[] documents);

        bool RemoveDocument(Document document);

        bool RemoveDocuments(Document[] documents);

        bool UpdateDocument(Document document);

        bool UpdateDocuments(Document[] documents);

        bool MoveDocuments(decimal srcFolderId, decimal dstFolderId);

        Document GetDocument(decimal id);

        Document[] GetDocuments(decimal[] ids);

        Document GetDocument(string guid);

        Document GetDocument(decimal folderId, string name);

        Document GetDocumentByRestorePath(long userId, string path);

        Document[] GetDocumentsByPath(string path, long userId, string orderBy, bool orderAsc);

        Document[] GetJobDocuments(decimal jobId);

        Document[] GetJobInDocuments(decimal jobId);

        Document[] GetJobOutDocuments(decimal jobId, decimal? parentDocumentId);

        /// <summary>
        /// actions and excludeActions are JobActions flag sets, so bits combine: ConvertCompleted |
        /// RotateCompleted is 3.
        /// </summary>
        PagedResult<Document> GetJobsDocuments(long userId, int index, int count, JobActions actions, JobActions excludeActions, string orderBy, bool orderAsc);

        DataSource[] GetJobDocumentDataSources(decimal jobId, decimal docId);

        bool HasJobDocumentDataSource(decimal jobId, decimal docId);

        /// <summary>
        /// When called with only a user id, these take index 0, count -1, a null orderBy and
        /// ascending order.
        /// </summary>
        PagedResult<Document> GetSharedDocuments(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true);

        PagedResult<Document> GetDocumentsSharedByUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true);

        PagedResult<Document> GetDocumentsSharedWithUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true);
    }
}

