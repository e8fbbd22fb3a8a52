/*
 * Extends the generic country repository with a lookup of a single country by its name string.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ICountryRepository : Groupdocs.Data.IRepository<Country>
    {
        Country GetCountry(string name);
    }

}
