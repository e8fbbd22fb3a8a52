using System.Linq;

namespace Groupdocs.Data.Extensions
{
    public static class QueryableExtensions
    {
        /// <summary>
        /// Loads the navigation path with the query's entities.
        /// </summary>
        public static IQueryable<T> Include<T>(this IQueryable<T> source, string path)
        {
            return System.Data.Entity.QueryableExtensions.Include(source, path);
        }
    }
}
