namespace Groupdocs.Core
{
    using System.Data;
    using System.Linq;
    using Groupdocs.Data;
    using Groupdocs.Core.Exceptions;

    /// <summary>
    /// Country repository.
    /// </summary>
    public class CountryRepository : EntitiesRepository<Country>, ICountryRepository
    {
        /// <summary>
        /// Initializes an instance of the <see cref="CountryRepository"/> class.
        /// </summary>
        /// <param name="context">Data context.</param>
        public CountryRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns country by specified name.
        /// </summary>
        /// <param name="name">Country name.</param>
        /// <returns>Country.</returns>
        public Country GetCountry(string name)
        {
            try
            {
                // This returns null when no country has the name. With no ordering, the match is
                // arbitrary if several share a name.
                return _objectSet.FirstOrDefault(i => i.Name == name);
            }
            catch (DataException dataException)
            {
                // Only DataException is wrapped; the inner exception keeps the database cause.
                throw new GroupdocsCoreException(Resources.Error.GetOrSetEntityFrameworkDataException, dataException);
            }
        }
    }
}
