/*
 * Adds, removes, updates and finds countries, either by id or by name, and changes return a
 * success flag.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ICountryService
    {
        bool AddCountry(Country item);

        bool RemoveCountry(Country item);

        bool UpdateCountry(Country item);

        Country GetCountry(decimal id);

        Country GetCountry(string name);
    }
}
