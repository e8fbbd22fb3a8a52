/*
 * Passes every call straight to the IDocumentViewRepository held by ServiceBase and adds only
 * default paging arguments. Results, nulls and GroupdocsCoreException failures come back from the
 * repository unchanged.
 */
using System;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public class DocumentViewService : ServiceBase<IDocumentViewRepository>, IDocumentViewService
    {
        public DocumentViewService(IDocumentViewRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Returns whatever the repository's Add reports; Remove and Update below do the same.
        /// </summary>
        public bool AddDocumentView(DocumentView documentView)
        {
            return _repository.Add(documentView);
        }

        public bool RemoveDocumentView(DocumentView documentView)
        {
            return _repository.Remove(documentView);
        }

        public bool UpdateDocumentView(DocumentView documentView)
        {
            return _repository.Update(documentView);
        }

        /// <summary>
        /// The defaults, startIndex 0 and pageSize -1, return every view of the user, because the
        /// repository treats a negative page size as unlimited.
        /// </summary>
        public DocumentView[] GetUserDocumentViews(long userId, int startIndex = 0, int pageSize = -1)
        {
            return _repository.GetUserDocumentViews(userId, startIndex, pageSize);
        }

        public DocumentView[] GetDocumentViews(decimal documentId)
        {
            return _repository.GetDocumentViews(documentId);
        }

        public DocumentView GetDocumentView(long userId, decimal documentId)
        {
            return _repository.GetDocumentView(userId, documentId);
        }

        public DocumentView GetDocumentView(decimal documentId)
        {
            return _repository.GetDocumentView(documentId);
        }

        public DocumentView FindDocumentView(string guid)
        {
            return _repository.FindDocumentView(guid);
        }

        /// <summary>
        /// Leaving out since counts all views of the document; a value counts only views on or
        /// after it.
        /// </summary>
        public int GetDocumentViewsCount(decimal documentId, DateTime? since = null)
        {
            return _repository.GetDocumentViewsCount(documentId, since);
        }

        public int GetDocumentViewsCount(string documentGuid, DateTime? since = null)
        {
            return _repository.GetDocumentViewsCount(documentGuid, since);
        }
    }
}
