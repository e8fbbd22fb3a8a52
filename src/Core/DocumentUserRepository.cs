using System;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;
using Groupdocs.Core.Exceptions;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;


namespace Groupdocs.Core
{
    ///<summary>
    /// A documents users repository.
    ///</summary>
    public class DocumentUserRepository : EntitiesRepository<DocumentUser>, IDocumentUserRepository
    {
        ///<summary>
        /// Initializes an instance of the <see cref="DocumentUserRepository"/> class.
        ///</summary>
        ///<param name="context">
        /// The object context.
        ///</param>
        public DocumentUserRepository(IWelletraDb context)
            : base(context)
        { }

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
            try
            {
                // If several rows exist for the same document and user pair, only the first one
                // found is removed.
                DocumentUser documentUser = _objectSet.FirstOrDefault(
                            d => d.DocumentId == documentId && d.UserId == userId);
                // A missing row counts as success, so repeating the removal for the same pair
                // returns true.
                return documentUser == null || Remove(documentUser);
            }
            catch (System.Data.DataException ex)
            {
                // Only DataException is wrapped. Other exceptions propagate unchanged.
                throw new GroupdocsCoreException("Failed to remove a document user.", ex);
            }
        }

        ///<summary>
        /// Removes all document users.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        /// <returns>
        /// The result of operation.
        /// </returns>
        public bool RemoveDocumentUsers(decimal documentId)
        {
            bool result = true;
            // The rows are loaded into an array first, so removals do not run while the query is
            // still being enumerated.
            var usersToRemove = _objectSet.Where(d => d.DocumentId == documentId).ToArray();

            // result turns false when any Remove fails. With no rows it stays true. Data errors
            // here are not wrapped in GroupdocsCoreException.
            Array.ForEach(usersToRemove, du => { result = Remove(du) && result; }); 
            return result; 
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
            try
            {
                // This is an inner join on UserId to User Id. Share rows with no matching user
                // drop out, and a user appears once for each matching share row.
                return _context.DocumentUsers.Join(_context.Users,
                    du => du.UserId,
                    u => u.Id,
                    (du, u) => new
                    {
                        du = du,
                        u = u
                    }).Where(j => j.du.DocumentId == documentId)
                      .Select(r => r.u)
                      .ToArray();                
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Failed to get document sharers.", ex);
            }

        }

        ///<summary>
        /// Gets the owner of a document: the user of the document's folder.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        /// <returns>
        /// The owner or <c>null</c> when the document has no folder.
        /// </returns>
        public User GetDocumentOwner(decimal documentId)
        {
            try
            {
                return _context.Documents.Where(d => d.Id == documentId)
                    .Join(_context.Folders, d => d.FolderId, f => (decimal?)f.Id, (d, f) => f)
                    .Join(_context.Users, f => f.UserId, u => u.Id, (f, u) => u)
                    .FirstOrDefault();
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Failed to get the document owner.", ex);
            }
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
            try
            {
                // Returns null when the pair has no row. If there are duplicate rows, the first
                // one found is returned.
                return _context.DocumentUsers.Where(d => d.DocumentId == documentId && d.UserId == userId).FirstOrDefault();
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Failed to get a document user.", ex);
            }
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
            // Null is rejected before the try block, so it surfaces as ArgumentNullException, not
            // GroupdocsCoreException.
            if (documentUser == null)
            {
                throw new ArgumentNullException("documentUser");
            }
            try
            {
                return Update(documentUser);
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Failed to update a document user.", ex);
            }
        }
    } // DocumentUserRepository
} // Groupdocs.Core
