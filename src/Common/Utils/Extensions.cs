using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Data;

namespace Groupdocs.Utils.Extension
{
    public static class Extensions
    {
        /// <summary>
        /// Keeps the first element of each key.
        /// </summary>
        public static IEnumerable<T> Distinct<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return source.DistinctBy(keySelector);
        }

        /// <summary>
        /// Loads the navigation path with the query's entities.
        /// </summary>
        public static IQueryable<T> IncludeObject<T>(this IQueryable<T> source, string path)
        {
            return System.Data.Entity.QueryableExtensions.Include(source, path);
        }

        /// <summary>
        /// Loads the navigation path with the query's entities; store values overwrite the
        /// entities the context already tracks.
        /// </summary>
        public static IQueryable<T> IncludeObjectOverwriting<T>(this IQueryable<T> source, string path)
        {
            var query = (ObjectQuery<T>)source.IncludeObject(path);
            query.MergeOption = MergeOption.OverwriteChanges;
            return query;
        }
    }
}
