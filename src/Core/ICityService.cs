/*
 * Adds, removes, updates and finds cities, either by id or by name within a state.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ICityService
    {
        bool AddCity(City item);

        bool RemoveCity(City item);

        bool UpdateCity(City item);

        City GetCity(decimal id);

        City GetCity(decimal stateId, string name);
    }
}
