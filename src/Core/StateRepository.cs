/*
 * Looks up State records in the database context given to the constructor, matching on both
 * country and name.
 */
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Data;
using Groupdocs.Core.Exceptions;
using System.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// State repository
    /// </summary>
    public class StateRepository: EntitiesRepository<State>, IStateRepository
    {
        public StateRepository(IWelletraDb context) : base(context) { }

        public State GetState(decimal countryId, string name)
        {
            try
            {
                // Returns the first state with this CountryId and exactly this Name, or null when
                // none matches. A DataException is rewrapped as a GroupdocsCoreException.
                return _objectSet.Where(s => s.CountryId == countryId && s.Name == name).FirstOrDefault();
            }
            catch (DataException dex)
            {
                throw new GroupdocsCoreException("Error obtaining object with regex {0}".SFormat(name), dex);
            }
        }
    }
}
