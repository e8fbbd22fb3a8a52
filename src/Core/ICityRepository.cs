/*
 * Adds a lookup of a city by name within a state to IRepository.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ICityRepository : Groupdocs.Data.IRepository<City>
    {
        City GetCity(decimal stateId, string name);
    }
}
