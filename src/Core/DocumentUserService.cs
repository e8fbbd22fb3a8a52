using System;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    ///<summary>
    /// A document user service.
    ///</summary>
    public class DocumentUserService : ServiceBase<IDocumentUserRepository>, IDocumentUserService
    {
        ///<summary>
        /// Initializes an instance of the <see cref="DocumentUserService"/> class.
        ///</summary>
        ///<param name="repository">
        /// A document user repository.
        ///</param>
        public DocumentUserService(IDocumentUserRepository repository) : base(repository)
        { }

        ///<summary>
        /// Adds a document user.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        /// <param name="userId">
        /// A user ID.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool AddDocumentUser(decimal documentId, long userId)
        {
            // Both IDs must be positive. userId is widened to decimal only for the check.
            Throw.IfNotGreater<decimal>(userId, 0, "userId");
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            // A new row is always added. This method does not look for an existing row for the
            // same pair.
            DocumentUser newDocUser = new DocumentUser();
            newDocUser.DocumentId = documentId;
            newDocUser.UserId = userId;
            // AssignedDate is local server time. Version CreatedOn values, by contrast, are stored
            // in UTC.
            newDocUser.AssignedDate = System.DateTime.Now;
            return _repository.Add(newDocUser);
        }
      
        ///<summary>
        /// Gets a document user object.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        /// <param name="userId">
        /// An user ID.
        ///</param>
        /// <returns>
        /// The object instance or <c>null</c>.
        /// </returns>
        public DocumentUser GetDocumentUser(decimal documentId, long userId)
        {
            Throw.IfNotGreater<decimal>(userId, 0, "userId");
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            return _repository.GetDocumentUser(documentId, userId);
        }

        ///<summary>
        /// Updates a document user.
        ///</summary>
        ///<param name="documentUser">
        /// A document user object.
        ///</param>
        ///<returns>
        /// The result of operation.
        ///</returns>
        public bool UpdateDocumentUser(DocumentUser documentUser)
        {
            // There is no check in this method. A null documentUser is rejected by the repository
            // with ArgumentNullException.
            return _repository.UpdateDocumentUser(documentUser);
        }

        ///<summary>
        /// Removes a document user.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        /// <param name="userId">
        /// An user ID.
        ///</param>
        /// <returns>
        /// The result of operation.
        /// </returns>
        public bool RemoveDocumentUser(decimal documentId, long userId)
        {
            // Removing a pair that does not exist still returns true, because the repository
            // treats a missing row as success.
            Throw.IfNotGreater<decimal>(userId, 0, "userId");
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            return _repository.RemoveDocumentUser(documentId, userId);
        }

        ///<summary>
        /// Removes all document user.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        /// <returns>
        /// The result of operation.
        /// </returns>
        public bool RemoveDocumentUsers(decimal documentId)
        {
            // Removes every share row of the document. The result reflects only the last removal,
            // and it is true when there is nothing to remove.
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            return _repository.RemoveDocumentUsers(documentId);
        }
       
        ///<summary>
        /// Gets document owner.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        ///<returns>
        /// The document owner.
        ///</returns>
        public User GetDocumentOwner(decimal documentId)
        {
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            return _repository.GetDocumentOwner(documentId);
        }

        ///<summary>
        /// Gets document users.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        ///<returns>
        /// An array of document users.
        ///</returns>
        public User[] GetDocumentSharers(decimal documentId)
        {
            Throw.IfNotGreater<decimal>(documentId, 0, "documentId");
            return _repository.GetDocumentSharers(documentId);
        }
    } // DocumentUserService
} // Groupdocs.Core
