/*
 * Extends the generic hot user repository with a parameterless call returning those records as an
 * array.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IHotUserRepository : Groupdocs.Data.IRepository<HotUser>
    {
        HotUser[] Get();
    }
}
