/*
 * Gets, sets and removes the tags of a document chosen by its decimal id.
 */
using Groupdocs.Data;

namespace Groupdocs.Core.Application
{
    public interface ITagsManagementService
    {
        Data.Tag[] GetDocumentTags(decimal documentId);

        void SetDocumentTags(decimal documentId, string[] tags);

        void RemoveDocumentTags(decimal documentId);
    }
}

