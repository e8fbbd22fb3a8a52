/*
 * Adds, updates and removes State records, and fetches one by decimal key or by country key and
 * name.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IStateService
    {
        bool AddState(State item);

        bool RemoveState(State item);

        bool UpdateState(State item);

        State GetState(decimal id);

        State GetState(decimal countryId, string name);
    }
}
