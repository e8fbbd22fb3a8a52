/*
 * Reads SignupsPerDay records through the database context given to the constructor, and its one
 * query loads the whole inherited entity set.
 */
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Data;
using Groupdocs.Core.Exceptions;
using System.Data;
using System.Data.Entity;

namespace Groupdocs.Core
{
    /// <summary>
    /// Repository for signups per day
    /// </summary>
    public class SignupsPerDayRepository: EntitiesRepository<SignupsPerDay>, ISignupsPerDayRepository
    {
        public SignupsPerDayRepository(IWelletraDb context) : base(context) {}

        public SignupsPerDay[] GetSignupsPerDay()
        {
            try
            {
                // Every row is returned unfiltered and unordered. A DataException is rewrapped as
                // a GroupdocsCoreException, and other exceptions propagate.
                return _objectSet.ToArray();
            }
            catch (DataException dex)
            {
                throw new GroupdocsCoreException("Error obtaining objects", dex);
            }
        }
    }
}
