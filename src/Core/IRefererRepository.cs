/*
 * Extends the generic referer repository with a lookup by name plus version and a call listing
 * referers.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IRefererRepository : Groupdocs.Data.IRepository<Referer>
    {
        Referer Find(string name, string version);

        Referer[] GetReferers();
    }
}
