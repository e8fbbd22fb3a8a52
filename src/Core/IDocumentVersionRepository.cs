/*
 * Adds to the generic DocumentVersion repository two per-document queries: the head version, and
 * an array of the document's versions.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IDocumentVersionRepository : IRepository<DocumentVersion>
    {
        DocumentVersion GetDocumentHeadVersion(decimal documentId);

        DocumentVersion[] GetDocumentVersions(decimal documentId);
    }
}

