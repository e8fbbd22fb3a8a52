/*
 * Adds to the generic State repository a lookup by country key and name.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IStateRepository : Groupdocs.Data.IRepository<State>
    {
        State GetState(decimal countryId, string name);
    }
}
