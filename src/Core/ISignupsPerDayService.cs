/*
 * Declares a service returning signups-per-day records as an array, matching the repository call's
 * signature.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface ISignupsPerDayService
    {
        SignupsPerDay[] GetSignupsPerDay();
}
}
