namespace Groupdocs.Core
{
    using Groupdocs.Auxiliary;
    using Groupdocs.Data;

    /// <summary>
    /// City service.
    /// </summary>
    public class CityService : ServiceBase<ICityRepository>, ICityService
    {
        /// <summary>
        /// Initializes an instance of the <see cref="CityService"/> class.
        /// </summary>
        /// <param name="repository">City repository.</param>
        public CityService(ICityRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Adds a new city.
        /// </summary>
        /// <param name="item">City item.</param>
        /// <returns>True, if addition succeeds. False otherwise.</returns>
        public bool AddCity(City item)
        {
            // A null city is refused before the repository call, and the repository's result is
            // returned unchanged.
            Throw.IfNull(item, "item");
            return _repository.Add(item);
        }

        /// <summary>
        /// Removes city.
        /// </summary>
        /// <param name="item">City item.</param>
        /// <returns>True, if removal succeeds. False otherwise.</returns>
        public bool RemoveCity(City item)
        {
            Throw.IfNull(item, "item");
            return _repository.Remove(item);
        }

        /// <summary>
        /// Updates city.
        /// </summary>
        /// <param name="item">City item.</param>
        /// <returns>True, if update succeeds. False otherwise.</returns>
        public bool UpdateCity(City item)
        {
            Throw.IfNull(item, "item");
            return _repository.Update(item);
        }

        /// <summary>
        /// Returns city by specified id.
        /// </summary>
        /// <param name="id">City id.</param>
        /// <returns>City item.</returns>
        public City GetCity(decimal id)
        {
            // Ids of zero or below are rejected, so 1 is the smallest id passed on.
            Throw.IfNotGreater(id, 0, "id");
            return _repository.Get(id);
        }

        /// <summary>
        /// Returns city.
        /// </summary>
        /// <param name="stateId">State id.</param>
        /// <param name="name">City name.</param>
        /// <returns>City.</returns>
        public City GetCity(decimal stateId, string name)
        {
            // The state id must be at least 1. An empty name passes both checks; only null is
            // refused.
            Throw.IfNotGreater(stateId, 0, "stateId");
            Throw.IfNull(name, "name");
            // This returns null when no city with that name exists in the state.
            return _repository.GetCity(stateId, name);
        }
    }
}
