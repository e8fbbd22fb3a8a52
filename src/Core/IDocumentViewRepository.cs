/*
 * Extends the generic DocumentView repository with lookups by user, document and guid, plus view
 * counts.
 */
using Groupdocs.Data;
using System;

namespace Groupdocs.Core
{
    public interface IDocumentViewRepository : IRepository<DocumentView>
    {
        DocumentView[] GetUserDocumentViews(long userId, int startIndex, int pageSize);

        DocumentView[] GetDocumentViews(decimal documentId);

        DocumentView GetDocumentView(long userId, decimal documentId);

        DocumentView GetDocumentView(decimal documentId);

        DocumentView FindDocumentView(string guid);

        int GetDocumentViewsCount(decimal documentId, DateTime? since = null);

        /// <summary>
        /// A null first argument binds to this string overload, since null cannot convert to
        /// decimal; since defaults to null in both overloads.
        /// </summary>
        int GetDocumentViewsCount(string documentGuid, DateTime? since = null);
    }
}

