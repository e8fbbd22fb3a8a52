namespace Groupdocs.Core
{
    using Groupdocs.Auxiliary;
    using Groupdocs.Data;

    /// <summary>
    /// Implementation of country service.
    /// Provides infrastructure for operations with countries.
    /// </summary>
    public class CountryService : ServiceBase<ICountryRepository>, ICountryService
    {
        /// <summary>
        /// Every operation delegates to the repository handed to the base class.
        /// </summary>
        public CountryService(ICountryRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Adds new country.
        /// </summary>
        /// <param name="item">Country to add.</param>
        /// <returns>True if country is added, otherwise false.</returns>
        public bool AddCountry(Country item)
        {
            Throw.IfNull(item, "item");
            // The repository's result is returned unchanged, so false comes from the repository
            // itself.
            return _repository.Add(item);
        }

        /// <summary>
        /// Removes country.
        /// </summary>
        /// <param name="item">Country to remove.</param>
        /// <returns>True if country successfully removed, otherwise false.</returns>
        public bool RemoveCountry(Country item)
        {
            Throw.IfNull(item, "item");
            return _repository.Remove(item);
        }

        /// <summary>
        /// Updates information about country.
        /// </summary>
        /// <param name="item">Country to update.</param>
        /// <returns>True if update was successful, otherwise false.</returns>
        public bool UpdateCountry(Country item)
        {
            Throw.IfNull(item, "item");
            return _repository.Update(item);
        }

        /// <summary>
        /// Gets country using id.
        /// </summary>
        /// <param name="id">Country identifier.</param>
        /// <returns>Country object if exists, null otherwise.</returns>
        public Country GetCountry(decimal id)
        {
            // Ids of zero or below are rejected before the repository is queried. An int argument
            // such as GetCountry(5) binds to this overload through the implicit conversion to
            // decimal.
            Throw.IfNotGreater(id, 0m, "id");
            return _repository.Get(id);
        }

        /// <summary>
        /// Gets country using name.
        /// </summary>
        /// <param name="name">Country name.</param>
        /// <returns>Country object if exists, null otherwise.</returns>
        public Country GetCountry(string name)
        {
            // Only null is checked here; how an empty name is matched is left to the repository.
            Throw.IfNull(name, "name");
            return _repository.GetCountry(name);
        }
    }
}
