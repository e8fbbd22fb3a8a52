namespace Groupdocs.Core
{
    using System.Data;
    using System.Linq;
    using Groupdocs.Data;
    using Groupdocs.Core.Exceptions;

    /// <summary>
    /// City repository.
    /// </summary>
    public class CityRepository : EntitiesRepository<City>, ICityRepository
    {
        /// <summary>
        /// Initializes an instance of the <see cref="CityRepository"/> class.
        /// </summary>
        /// <param name="context">Data context.</param>
        public CityRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns city.
        /// </summary>
        /// <param name="stateId">State id.</param>
        /// <param name="name">City name.</param>
        /// <returns>City.</returns>
        public City GetCity(decimal stateId, string name)
        {
            try
            {
                // FirstOrDefault runs the query at once, inside the try. It returns null when no
                // city matches, and an arbitrary one of several if names repeat within a state.
                return _objectSet.FirstOrDefault(i => i.StateId == stateId && i.Name == name);
            }
            catch (DataException dataException)
            {
                // Only DataException is converted; other exceptions pass through unchanged.
                throw new GroupdocsCoreException(Resources.Error.GetOrSetEntityFrameworkDataException, dataException);
            }
        }
    }
}
