/*
 * Share operations at service level: AddDocumentUser takes the two keys instead of an entity, and
 * lookups and removals use a decimal document key with a long user key.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IDocumentUserService
    {
        bool AddDocumentUser(decimal documentId, long userId);

        DocumentUser GetDocumentUser(decimal documentId, long userId);

        bool UpdateDocumentUser(DocumentUser documentUser);

        bool RemoveDocumentUser(decimal documentId, long userId);

        bool RemoveDocumentUsers(decimal documentId);

        User GetDocumentOwner(decimal documentId);

        User[] GetDocumentSharers(decimal documentId);
    }
}

