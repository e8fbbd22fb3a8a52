/*
 * Adds to the generic Tag repository a lookup by name and per-document tag listing, adding and
 * removal.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ITagRepository : IRepository<Tag>
    {
        Tag Find(string name);

        Tag[] GetDocumentTags(decimal documentId);

        void AddDocumentTag(decimal documentId, Tag tag);

        void RemoveDocumentTag(decimal documentId, Tag tag);

        void RemoveDocumentTags(decimal documentId);
    }
}

