using System.Collections.Generic;
using System.Linq;

namespace Groupdocs.Auxiliary
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True when the sequence is not null and has at least one element.
        /// </summary>
        public static bool HasElements<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }
    }
}
