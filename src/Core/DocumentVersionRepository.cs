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
    /// A documents versions repository.
    ///</summary>
    public class DocumentVersionRepository : EntitiesRepository<DocumentVersion>, IDocumentVersionRepository
    {
        ///<summary>
        /// Initializes an instance of the <see cref="DocumentVersionRepository"/> class.
        ///</summary>
        ///<param name="context">
        /// The object context.
        ///</param>
        public DocumentVersionRepository(IWelletraDb context)
            : base(context)
        { }

        ///<summary>
        /// Gets a last document version object.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        ///<returns>
        /// The object instance.
        ///</returns>
        public DocumentVersion GetDocumentHeadVersion(decimal documentId)
        {
            try
            {
                // The head is the row with the highest Version number. Null is returned when the
                // document has no versions, and the query does not fix which row wins a tie on
                // Version.
                return _objectSet.Where(d => d.DocumentId == documentId).OrderByDescending(v => v.Version).FirstOrDefault();
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Failed to get a document last version.", ex);
            }
        }

        ///<summary>
        /// Gets a document any versions objects.
        ///</summary>
        ///<param name="documentId">
        /// A document ID.
        ///</param>
        ///<returns>
        /// The object instance.
        ///</returns>
        public DocumentVersion[] GetDocumentVersions(decimal documentId)
        {
            try
            {
                // No ordering is applied, so callers must not rely on version order. The array is
                // empty when the document has no versions.
                return _objectSet.Where(d => d.DocumentId == documentId).ToArray();
            }
            catch (System.Data.DataException ex)
            {
                throw new GroupdocsCoreException("Failed to get a document versions.", ex);
            }

        }
    } // DocumentVersionRepository
} // Groupdocs.Core
