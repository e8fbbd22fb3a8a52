/*
 * Builds LINQ ordering calls from a property path given as a string, so callers can sort any
 * IQueryable by a name chosen at run time. Each public method only picks the name of the Queryable
 * method and hands off to Order. Order builds the key lambda, wraps it in a call to that Queryable
 * method, and has the source's provider create the new query.
 */
using System.Linq;
using System.Linq.Expressions;

namespace Groupdocs.Auxiliary
{
    /// <summary>
    /// Ordering by a property named at run time.
    /// </summary>
    public static class QueryableExtensions
    {
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> source, string property)
        {
            return Order(source, property, "OrderBy");
        }

        public static IOrderedQueryable<T> OrderByDescending<T>(this IQueryable<T> source, string property)
        {
            return Order(source, property, "OrderByDescending");
        }

        /// <summary>
        /// ThenBy needs a source that is already ordered, which is why the parameter is
        /// IOrderedQueryable.
        /// </summary>
        public static IOrderedQueryable<T> ThenBy<T>(this IOrderedQueryable<T> source, string property)
        {
            return Order(source, property, "ThenBy");
        }

        public static IOrderedQueryable<T> ThenByDescending<T>(this IOrderedQueryable<T> source, string property)
        {
            return Order(source, property, "ThenByDescending");
        }

        /// <summary>
        /// Orders ascending or descending by the named property.
        /// </summary>
        public static IOrderedQueryable<T> OrderBy<T>(this IQueryable<T> source, string property, bool ascending)
        {
            return Order(source, property, ascending ? "OrderBy" : "OrderByDescending");
        }

        private static IOrderedQueryable<T> Order<T>(IQueryable<T> source, string property, string method)
        {
            var parameter = Expression.Parameter(typeof(T), "x");
            Expression body = parameter;
            // A dotted path walks nested members, so "Owner.Name" becomes x.Owner.Name. An unknown
            // name makes PropertyOrField throw ArgumentException.
            foreach (var name in property.Split('.'))
            {
                body = Expression.PropertyOrField(body, name);
            }
            // The type arguments are T and the type of the last member, so a string key selects
            // Queryable.OrderBy<T, string>. Quote passes the lambda to the provider as an
            // expression tree.
            var call = Expression.Call(typeof(Queryable), method, new[] { typeof(T), body.Type },
                source.Expression, Expression.Quote(Expression.Lambda(body, parameter)));
            // The cast relies on the provider's query object implementing IOrderedQueryable<T>.
            return (IOrderedQueryable<T>)source.Provider.CreateQuery<T>(call);
        }
    }
}
