using System;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;
using System.Collections.Generic;

namespace Groupdocs.Core
{
    ///<summary>
    /// A documents version service.
    ///</summary>
    public class DocumentVersionService : ServiceBase<IDocumentVersionRepository>, IDocumentVersionService
    {
        ///<summary>
        /// Initializes an instance of the <see cref="DocumentVersionService"/> class.
        ///</summary>
        ///<param name="repository">
        /// A document version repository.
        ///</param>
        public DocumentVersionService(IDocumentVersionRepository repository) : base(repository)
        { }

        ///<summary>
        /// Adds a document version.
        ///</summary>
        ///<param name="item">
        /// A document version object.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool AddDocumentVersion(DocumentVersion item)
        {
            Throw.IfNull<DocumentVersion>(item, "item");
            return _repository.Add(item);
        }

        ///<summary>
        /// Removes a document version.
        ///</summary>
        ///<param name="item">
        /// A document version object.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool RemoveDocumentVersion(DocumentVersion item)
        {
            Throw.IfNull<DocumentVersion>(item, "item");
            return _repository.Remove(item);
        }

        ///<summary>
        /// Updates a document version.
        ///</summary>
        ///<param name="item">
        /// A document version object.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool UpdateDocumentVersion(DocumentVersion item)
        {
            Throw.IfNull<DocumentVersion>(item, "item");
            return _repository.Update(item);
        }

        ///<summary>
        /// Gets a document version object.
        ///</summary>
        ///<param name="id">
        /// A document version ID.
        ///</param>
        ///<returns>
        /// The object instance.
        ///</returns>
        public DocumentVersion GetDocumentVersion(decimal id)
        {
            Throw.IfNotGreater<decimal>(id, 0, "id");
            // The ID is that of the version row itself, not of the document.
            return _repository.Get(id);
        }

        ///<summary>
        /// Gets a document last version object.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        ///<returns>
        /// The object instance.
        ///</returns>
        public DocumentVersion GetDocumentHeadVersion(decimal documentId)
        {
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            return _repository.GetDocumentHeadVersion(documentId);
        }

        ///<summary>
        /// Gets a document versions objects.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        ///<returns>
        /// The object instance.
        ///</returns>
        public DocumentVersion[] GetDocumentVersions(decimal documentId)
        {
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            return _repository.GetDocumentVersions(documentId);
        }

        ///<summary>
        /// Updates a document version.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        /// <param name="prevFileName">
        /// A previous file name.
        /// </param>
        /// <param name="fileName">
        /// A file name.
        /// </param>
        ///<returns>
        /// The object instance.
        ///</returns>
        public DocumentVersion IncDocumentVersion(decimal documentId, string prevFileName, string fileName = null)
        {
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");

            // The head is read before the new row is added, so the new number can be derived from
            // it.
            DocumentVersion prevDocVer = _repository.GetDocumentHeadVersion(documentId);

            if (prevDocVer != null)
            {
                // The previous head is renamed to prevFileName before the new version is created.
                // The result of this Update is ignored, so a failed rename does not stop the
                // increment.
                prevDocVer.FileName = prevFileName;
                _repository.Update(prevDocVer);
            }

            // Numbering continues from the head. A head with Version 3 gives 4, and a document
            // with no versions starts at 1. CreatedOn is stored in UTC.
            DocumentVersion newDocVer = new DocumentVersion
                {
                    DocumentId = documentId,
                    CreatedOn = System.DateTime.Now.ToUniversalTime(),
                    Version = prevDocVer != null ? prevDocVer.Version + 1 : 1,
                    FileName = fileName
                };

            // On a failed add, null is returned, but the earlier rename of the previous head is
            // not undone here.
            if (!_repository.Add(newDocVer))
            { return null; }

            return newDocVer;
        }

        ///<summary>
        /// Remove a document all versions objects.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool RemoveDocumentVersions(decimal documentId)
        {
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            // This goes through the service method, so documentId is validated a second time. An
            // empty array is passed to Remove when the document has no versions.
            DocumentVersion[] docVers = GetDocumentVersions(documentId);               

            return _repository.Remove(docVers);
        }
    } // DocumentVersionService
} // Groupdocs.Core
