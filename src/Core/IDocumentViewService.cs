/*
 * View operations at service level: add, update and remove, lookups by user, document or guid, and
 * counts that take an optional since time.
 */
using Groupdocs.Data;
using System;

namespace Groupdocs.Core
{
    public interface IDocumentViewService
    {
        bool AddDocumentView(DocumentView documentView);

        bool RemoveDocumentView(DocumentView documentView);

        bool UpdateDocumentView(DocumentView documentView);

        /// <summary>
        /// Unlike the repository method of the same name, startIndex and pageSize have defaults
        /// here, 0 and -1, so callers may omit both.
        /// </summary>
        DocumentView[] GetUserDocumentViews(long userId, int startIndex = 0, int pageSize = -1);

        DocumentView[] GetDocumentViews(decimal documentId);

        DocumentView GetDocumentView(long userId, decimal documentId);

        DocumentView GetDocumentView(decimal documentId);

        DocumentView FindDocumentView(string guid);

        /// <summary>
        /// A null first argument binds to the string overload below, because null cannot convert to
        /// decimal.
        /// </summary>
        int GetDocumentViewsCount(decimal documentId, DateTime? since = null);

        int GetDocumentViewsCount(string documentGuid, DateTime? since = null);
    }
}

