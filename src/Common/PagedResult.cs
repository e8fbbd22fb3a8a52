namespace Groupdocs.Common
{
    /// <summary>
    /// One page of entities together with the count of all entities the query matched.
    /// </summary>
    /// <typeparam name="T">Entity type.</typeparam>
    public class PagedResult<T>
    {
        /// <summary>
        /// Total number of matching entities, before paging.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// The entities of the page.
        /// </summary>
        public T[] Entities { get; set; }
    }
}
