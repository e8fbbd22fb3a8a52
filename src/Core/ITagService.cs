/*
 * Tag add, update, remove and fetch by key or name, plus the document tag operations; those three
 * return void, so they report no success flag.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ITagService
    {
        bool AddTag(Tag item);

        bool RemoveTag(Tag item);

        bool UpdateTag(Tag item);

        Tag GetTag(decimal id);

        Tag FindTag(string name);

        Tag[] GetDocumentTags(decimal documentId);

        void AddDocumentTag(decimal documentId, Tag tag);

        void RemoveDocumentTag(decimal documentId, Tag tag);

        void RemoveDocumentTags(decimal documentId);
    }
}

