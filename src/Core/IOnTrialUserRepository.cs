/*
 * Extends the generic on-trial user repository with a parameterless call returning those records
 * as an array.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IOnTrialUserRepository : Groupdocs.Data.IRepository<OnTrialUser>
    {
        OnTrialUser[] Get();
    }
}
