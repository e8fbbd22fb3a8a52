/*
 * Version storage operations plus per-document queries and a bulk removal, keyed by the document's
 * decimal key.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IDocumentVersionService
    {
        bool AddDocumentVersion(DocumentVersion item);

        bool RemoveDocumentVersion(DocumentVersion item);

        bool UpdateDocumentVersion(DocumentVersion item);

        DocumentVersion GetDocumentVersion(decimal id);

        DocumentVersion GetDocumentHeadVersion(decimal documentId);

        DocumentVersion[] GetDocumentVersions(decimal documentId);

        /// <summary>
        /// fileName defaults to null, so a caller may pass only the document key and the previous
        /// file name; a DocumentVersion comes back.
        /// </summary>
        DocumentVersion IncDocumentVersion(decimal documentId, string prevFileName, string fileName = null);

        bool RemoveDocumentVersions(decimal documentId);
    }
}

