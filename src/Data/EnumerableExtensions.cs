using System;
using System.Collections.Generic;

namespace Groupdocs.Data
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Keeps the first element of each key, in the order of the source. The source is
        /// enumerated, so a query runs on the store first.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var keys = new HashSet<TKey>();
            foreach (var item in source)
            {
                if (keys.Add(keySelector(item)))
                {
                    yield return item;
                }
            }
        }
    }
}
