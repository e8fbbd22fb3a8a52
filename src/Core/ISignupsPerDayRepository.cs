/*
 * Extends the generic signups-per-day repository with a parameterless call returning those records
 * as an array.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ISignupsPerDayRepository : Groupdocs.Data.IRepository<SignupsPerDay>
    {
        SignupsPerDay[] GetSignupsPerDay();
}
}
