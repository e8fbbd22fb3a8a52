/*
 * Extends the generic DocumentUser repository with share lookups and removals keyed by a decimal
 * document key and a long user key, yielding one link, the owner or the sharers.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IDocumentUserRepository : IRepository<DocumentUser>
    {
        bool RemoveDocumentUser(decimal documentId, long userId);

        bool RemoveDocumentUsers(decimal documentId);

        User[] GetDocumentSharers(decimal documentId);

        User GetDocumentOwner(decimal documentId);

        DocumentUser GetDocumentUser(decimal documentId, long userId);

        bool UpdateDocumentUser(DocumentUser documentUser);
    }
}

