using System;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    ///<summary>
    /// A document service.
    ///</summary>
    public class DocumentService : ServiceBase<IDocumentRepository>, IDocumentService
    {
        ///<summary>
        /// Initializes an instance of the <see cref="DocumentService"/> class.
        ///</summary>
        ///<param name="repository">
        /// A document repository object.
        ///</param>
        public DocumentService(IDocumentRepository repository) : base(repository)
        { }

        ///<summary>
        /// Adds a new document.
        ///</summary>
        ///<param name="document">
        /// A document.
        ///</param>        
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool AddDocument(Document document)
        {
            // Null is rejected here, before the repository is reached. Every other field of the
            // document goes through unchecked.
            Throw.IfNull(document, "document");
            return _repository.AddDocument(document);
        }

        ///<summary>
        /// Removes a document.
        ///</summary>
        ///<param name="document">
        /// A document.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool RemoveDocument(Document document)
        {
            Throw.IfNull(document, "document");
            return _repository.RemoveDocument(document);
        }

        ///<summary>
        /// Updates a document.
        ///</summary>
        ///<param name="document">
        /// A document.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool UpdateDocument(Document document)
        {
            Throw.IfNull(document, "document");
            return _repository.UpdateDocument(document);
        }

        ///<summary>
        /// Adds a documents array.
        ///</summary>
        ///<param name="documents">
        /// A documents array.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool AddDocuments(Document[] documents)
        {
            // Only a null array is rejected. An empty array, or one that holds null items, goes to
            // the repository unchanged.
            Throw.IfNull(documents, "documents");
            return _repository.AddDocuments(documents);
        }

        ///<summary>
        /// Updates a documents array.
        ///</summary>
        ///<param name="documents">
        /// A documents array.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool UpdateDocuments(Document[] documents)
        {
            Throw.IfNull(documents, "documents");
            return _repository.UpdateDocuments(documents);
        }

        ///<summary>
        /// Removes a documents array.
        ///</summary>
        ///<param name="documents">
        /// A documents array.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool RemoveDocuments(Document[] documents)
        {
            Throw.IfNull(documents, "documents");
            return _repository.RemoveDocuments(documents);
        }
        
        ///<summary>
        /// Moves all documents from src folder to dst folder.
        ///</summary>
        ///<param name="srcFolderId">
        /// A source folder ID.
        ///</param>
        /// <param name="dstFolderId">
        /// A destination folder ID.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool MoveDocuments(decimal srcFolderId, decimal dstFolderId)
        {
            // Both folder IDs must be greater than zero, so 0 and negative IDs throw before
            // anything is moved.
            Throw.IfNotGreater<decimal>(srcFolderId, 0, "srcFolderId");
            Throw.IfNotGreater<decimal>(dstFolderId, 0, "dstFolderId");
            return _repository.MoveDocuments(srcFolderId, dstFolderId);
        }

        ///<summary>
        /// Gets a document by ID.
        ///</summary>
        ///<param name="id">
        /// A document ID.
        ///</param>
        ///<returns>
        /// The object instance.
        ///</returns>
        public Document GetDocument(decimal id)
        {
            // An ID of 0 is rejected as well as negative ones, because the check is strictly
            // greater than zero.
            Throw.IfNotGreater<decimal>(id, 0, "id");
            return _repository.GetDocument(id);
        }

        ///<summary>
        /// Gets an documents array by ID array.
        ///</summary>
        ///<param name="ids">
        /// An array of docs ID's.
        ///</param>
        ///<returns>
        /// The array of documents.
        ///</returns>
        public Document[] GetDocuments(decimal[] ids)
        {
            // Only the array reference is checked. Zero, negative or repeated IDs inside it are
            // passed to the repository as they are.
            Throw.IfNull(ids, "ids");
            return _repository.GetDocuments(ids);
        }

        ///<summary>
        /// Gets an document by document GUID.
        ///</summary>
        ///<param name="guid">
        /// A documents GUID.
        ///</param>
        ///<returns>
        /// The instance of the object.
        ///</returns>
        public Document GetDocument(string guid)
        {
            // Only null is rejected. An empty GUID string still reaches the repository lookup.
            Throw.IfNull(guid, "guid");
            return _repository.GetDocument(guid);
        }

        ///<summary>
        /// Gets an document by folder ID and document name.
        ///</summary>
        ///<param name="folderId">
        /// A documents folder ID.
        ///</param>
        ///<param name="name">
        /// A document name.
        ///</param>
        ///<returns>
        /// The instance of the object.
        ///</returns>
        public Document GetDocument(decimal folderId, string name)
        {
            // The folder ID must be positive. The name may be empty but not null.
            Throw.IfNotGreater<decimal>(folderId, 0, "folderId");
            Throw.IfNull(name, "name");
            return _repository.GetDocument(folderId, name);
        }

        ///<summary>
        /// Gets a document in a trash folder by restore path.
        ///</summary>
        ///<param name="userId">
        /// A user ID.
        ///</param>
        ///<param name="path">
        /// A restore path.
        ///</param>
        ///<returns>
        /// The document, plased in trash folder.
        ///</returns>
        public Document GetDocumentFromTrash(long userId, string path)
        {
            // The long userId is widened to decimal for the check, so any value of 0 or below
            // throws.
            Throw.IfNotGreater<decimal>(userId, 0, "userId");
            Throw.IfNull(path, "path");
            return _repository.GetDocumentByRestorePath(userId, path);
        }

        ///<summary>
        /// Gets an job documents.
        ///</summary>
        ///<param name="jobId">
        /// A job id.
        ///</param>
        ///<returns>
        /// An array of documents.
        ///</returns>
        public Document[] GetJobDocuments(decimal jobId)
        {
            // Job IDs must be positive for all the job lookups in this service.
            Throw.IfNotGreater<decimal>(jobId, 0, "jobId");
            return _repository.GetJobDocuments(jobId);
        }

        ///<summary>
        /// Gets an job input documents.
        ///</summary>
        ///<param name="jobId">
        /// A job id.
        ///</param>
        ///<returns>
        /// An array of documents.
        ///</returns>
        public Document[] GetJobInDocuments(decimal jobId)
        {
            Throw.IfNotGreater<decimal>(jobId, 0, "jobId");
            return _repository.GetJobInDocuments(jobId);
        }

        ///<summary>
        /// Gets an job output documents.
        ///</summary>
        ///<param name="jobId">
        /// A job id.
        ///</param>
        /// <param name="parentDocumentId">
        /// A result of parent document.
        /// </param>
        ///<returns>
        /// An array of documents.
        ///</returns>
        public Document[] GetJobOutDocuments(decimal jobId, decimal? parentDocumentId)
        {
            Throw.IfNotGreater<decimal>(jobId, 0, "jobId");
            // parentDocumentId is not validated. Null is passed through as is, and the repository
            // decides what null means.
            return _repository.GetJobOutDocuments(jobId, parentDocumentId);
        }

        ///<summary>
        /// Gets a list of docs by the full folder path.
        ///</summary>
        ///<param name="path">
        /// A documents path.
        ///</param>
        /// <param name="userId">
        /// An user ID.
        /// </param>
        /// <param name="orderBy">
        /// "orderBy"
        /// </param>
        /// <param name="orderAsc">
        /// "orderAsc"
        /// </param>
        ///<returns>
        /// The array of documents.
        ///</returns>
        public Document[] GetDocumentsByPath(string path, long userId, string orderBy = null, bool orderAsc = true)
        {
            // Path must not be null, but may be empty. orderBy may be null, and both ordering
            // arguments reach the repository untouched.
            Throw.IfNull(path, "path");
            Throw.IfNotGreater<decimal>(userId, 0, "userId");
            return _repository.GetDocumentsByPath(path, userId, orderBy, orderAsc);
        }

        ///<summary>
        /// Gets a document data sources for the job.
        ///</summary>        
        ///<param name="jobId">
        /// A job ID.
        /// </param>
        /// <param name="docId">
        /// A document ID.
        /// </param>
        ///<returns>
        /// An array of data sources.
        ///</returns>
        public DataSource[] GetJobDocumentDataSources(decimal jobId, decimal docId)
        {
            // Both the job ID and the document ID must be positive.
            Throw.IfNotGreater<decimal>(jobId, 0, "jobId");
            Throw.IfNotGreater<decimal>(docId, 0, "docId");
            return _repository.GetJobDocumentDataSources(jobId, docId);
        }

        ///<summary>
        /// Gets a paged result of all job documents.
        ///</summary>
        ///<param name="userId">
        /// A user ID.
        ///</param>
        /// <param name="index">
        /// An index of result collection. Should be a positive integer value.
        /// </param>
        /// <param name="count">
        /// A count of returning result. Type -1 to be able to return all result in one query.
        /// </param>
        ///<param name="actions">
        /// A result of job actions
        /// </param>
        /// <param name="excludeActions">
        /// A result of job actions that will be excluded from a result flow (applied if actions = JobActions.None OR all selected actions are Invalid).
        /// </param>
        /// <param name="orderBy">
        /// "orderBy"
        /// </param>
        /// <param name="orderAsc">
        /// "orderAsc"
        /// </param>
        ///<returns>
        /// The paged result of documents array.
        ///</returns>
        public PagedResult<Document> GetJobsDocuments(long userId, int index, int count, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None, string orderBy = null, bool orderAsc = true)
        {
            // Paging arguments are normalised rather than rejected. A negative index becomes 0,
            // and a count of 0 or less becomes int.MaxValue, meaning "everything". For example,
            // index -5 and count -1 become 0 and int.MaxValue, while index 20 and count 10 pass
            // unchanged. The actions filters and the ordering arguments are forwarded as given.
            return _repository.GetJobsDocuments(userId, index > 0 ? index : 0, count > 0 ? count : int.MaxValue, actions, excludeActions, orderBy, orderAsc);
        }
        
        ///<summary>
        /// Gets a paged result of all shared documents for the user.
        ///</summary>
        ///<param name="userId">
        /// A user ID.
        ///</param>
        /// <param name="index">
        /// An index of result collection. Should be a positive integer value.
        /// </param>
        /// <param name="count">
        /// A count of returning result. Type -1 to be able to return all result in one query.
        /// </param>
        /// <param name="orderBy">
        /// "orderBy"
        /// </param>
        /// <param name="orderAsc">
        /// "orderAsc"
        /// </param>
        ///<returns>
        /// The paged result of shared documents array.
        ///</returns>
        public PagedResult<Document> GetSharedDocuments(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true)
        {            
            // The defaults index 0 and count -1 become 0 and int.MaxValue, so a call with only
            // userId asks for the whole shared set.
            return _repository.GetSharedDocuments(userId, index > 0 ? index : 0, count > 0 ? count : int.MaxValue, orderBy, orderAsc);
        }

        ///<summary>
        /// Gets a paged result of all documents, shared by user.
        ///</summary>
        ///<param name="userId">
        /// A user ID.
        ///</param>
        /// <param name="index">
        /// An index of result collection. Should be a positive integer value.
        /// </param>
        /// <param name="count">
        /// A count of returning result. Type -1 to be able to return all result in one query.
        /// </param>
        /// <param name="orderBy">
        /// "orderBy"
        /// </param>
        /// <param name="orderAsc">
        /// "orderAsc"
        /// </param>
        ///<returns>
        /// The paged result of documents array.
        ///</returns>
        public PagedResult<Document> GetDocumentsSharedByUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true)
        {
            // This uses the same paging normalisation as the other paged queries. A count of 0 is
            // treated like -1, not as an empty page.
            return _repository.GetDocumentsSharedByUser(userId, index > 0 ? index : 0, count > 0 ? count : int.MaxValue, orderBy, orderAsc);
        }

        ///<summary>
        /// Gets documents, shared with user.
        ///</summary>
        ///<param name="userId">
        /// A user ID.
        ///</param>
        /// <param name="index">
        /// An index of result collection. Should be a positive integer value.
        /// </param>
        /// <param name="count">
        /// A count of returning result. Type -1 to be able to return all result in one query.
        /// </param>
        /// <param name="orderBy">
        /// "orderBy"
        /// </param>
        /// <param name="orderAsc">
        /// "orderAsc"
        /// </param>
        ///<returns>
        /// The array of documents.
        ///</returns>
        public PagedResult<Document> GetDocumentsSharedWithUser(long userId, int index = 0, int count = -1, string orderBy = null, bool orderAsc = true)
        {
            // The paging normalisation here matches GetSharedDocuments. A positive count is kept
            // exactly, with no upper limit applied.
            return _repository.GetDocumentsSharedWithUser(userId, index > 0 ? index : 0, count > 0 ? count : int.MaxValue, orderBy, orderAsc);
        }
    } // DocumentService
} // Groupdocs.Core
