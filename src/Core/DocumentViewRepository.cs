/*
 * Reads document-view records through the data context inherited from EntitiesRepository, with
 * lookups by user, document id, document guid and view guid, plus view counts. Each query rethrows
 * a DataException as a GroupdocsCoreException that carries the original as its inner exception.
 * User views are paged in memory after the full ordered list is loaded; every other query is a
 * single filtered, ordered or counted query.
 */
using System;
using System.Linq;
using System.Data;
using Groupdocs.Data;
using Groupdocs.Core.Exceptions;

namespace Groupdocs.Core
{
    public class DocumentViewRepository : EntitiesRepository<DocumentView>, IDocumentViewRepository
    {
        public DocumentViewRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns a page of the user's views, oldest first; a negative pageSize means no limit.
        /// </summary>
        public DocumentView[] GetUserDocumentViews(long userId, int startIndex, int pageSize)
        {
            try
            {
                // The whole distinct, ordered list is loaded before paging, so the page is cut in
                // memory rather than in the query.
                var orderedDocumentViews = _context.Users
                    .Where(u => u.Id == userId)
                    .SelectMany(u => u.DocumentViews)
                    .Distinct()
                    .OrderBy(dv => dv.ViewedOn)
                    .ToList();

                int totalRecords = orderedDocumentViews.Count;

                // With 10 records, startIndex 8 and pageSize 5, the range length is Min(2, 5) = 2,
                // giving items 8 and 9. A pageSize of -1 becomes Int32.MaxValue and returns the
                // rest of the list, and a startIndex of 10 or more gives an empty array. A
                // negative startIndex makes GetRange throw ArgumentOutOfRangeException, which the
                // catch below does not wrap.
                return
                    totalRecords <= startIndex ? new DocumentView[0] :
                    orderedDocumentViews
                        .GetRange(startIndex, Math.Min(totalRecords - startIndex, pageSize >= 0 ? pageSize : Int32.MaxValue))
                        .ToArray();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Failed to retrieve user document views.", e);
            }
        }

        public DocumentView[] GetDocumentViews(decimal documentId)
        {
            try
            {
                return _context.DocumentViews
                    .Where(dv => dv.DocumentId == documentId)
                    .OrderByDescending(dv => dv.ViewedOn)
                    .ToArray();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Failed to retrieve document views.", e);
            }
        }

        /// <summary>
        /// Returns the user's newest view of the document, or null when there is none.
        /// </summary>
        public DocumentView GetDocumentView(long userId, decimal documentId)
        {
            try
            {
                return _context.DocumentViews
                    .Where(dv => dv.DocumentId == documentId && dv.UserId == userId)
                    .OrderByDescending(dv => dv.ViewedOn)
                    .FirstOrDefault();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Failed to retrieve document view.", e);
            }
        }

        /// <summary>
        /// Takes the first matching view without any ordering, or null when there is none.
        /// </summary>
        public DocumentView GetDocumentView(decimal documentId)
        {
            try
            {
                return _context.DocumentViews
                    .Where(dv => dv.DocumentId == documentId)
                    .FirstOrDefault();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Failed to retrieve document view.", e);
            }
        }

        /// <summary>
        /// Returns the single view with this guid, or null when no view matches.
        /// </summary>
        public DocumentView FindDocumentView(string guid)
        {
            try
            {
                return _context.DocumentViews
                    .Where(dv => dv.Guid == guid)
                    .FirstOrDefault();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Failed to find document view document.", e);
            }
        }

        public int GetDocumentViewsCount(decimal documentId, DateTime? since = null)
        {
            try
            {
                // A null since makes the date test true for every row, so all views are counted;
                // otherwise only views on or after since are counted.
                return _context.DocumentViews
                    .Where(dv => dv.DocumentId == documentId && (since == null || dv.ViewedOn >= since))
                    .Count();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Failed to retrieve document view.", e);
            }
        }

        public int GetDocumentViewsCount(string documentGuid, DateTime? since = null)
        {
            try
            {
                // Views are joined to documents on DocumentId = Id so that the filter can test the
                // document's guid instead of its numeric id.
                return _context.DocumentViews
                    .Join(_context.Documents, dv => dv.DocumentId, d => d.Id, (dv, d) => new { dv, d })
                    .Where(dvd => dvd.d.Guid == documentGuid && (since == null || dvd.dv.ViewedOn >= since))
                    .Select(dvd => dvd.dv)
                    .Count();
            }
            catch (DataException e)
            {
                throw new GroupdocsCoreException("Failed to retrieve document view.", e);
            }          
            
        }
    }
}
