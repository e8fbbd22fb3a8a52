// Stands in for the full-text indexer server behind Groupdocs.Indexing.IndexingService: no network
// call; Find matches the query against the names of the user's documents in the application's store.
using System;
using System.Collections.Generic;
using System.Linq;
using Groupdocs.Data.MsSql;
using Groupdocs.Indexing.Mappings;

namespace Groupdocs.Indexing
{
    public class IndexingService
    {
        /// <summary>
        /// Documents per page of results.
        /// </summary>
        public const int PageSize = 20;

        private readonly Uri _endpoint;
        private readonly long _userId;

        public IndexingService(Uri endpoint, long userId)
        {
            _endpoint = endpoint;
            _userId = userId;
        }

        /// <summary>
        /// The user's documents whose name holds the query, ignoring case; pageNumber is zero-based.
        /// </summary>
        public IEnumerable<IndexedDocument> Find(string query, int pageNumber)
        {
            var text = query.ToLower();
            using (var db = new WelletraDb())
            {
                return db.Folders.Where(f => f.UserId == _userId)
                    .Join(db.Documents, f => (decimal?)f.Id, d => d.FolderId, (f, d) => d)
                    .Where(d => d.Name.ToLower().Contains(text))
                    .OrderBy(d => d.Id)
                    .Skip(Math.Max(pageNumber, 0) * PageSize).Take(PageSize)
                    .Select(d => d.Id).ToList()
                    .Select(id => new IndexedDocument { Id = id }).ToList();
            }
        }
    }
}

namespace Groupdocs.Indexing.Mappings
{
    /// <summary>
    /// A document found by the indexer.
    /// </summary>
    public class IndexedDocument
    {
        public decimal Id { get; set; }
    }
}
