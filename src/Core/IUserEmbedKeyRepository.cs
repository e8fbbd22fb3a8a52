/*
 * Repository lookups for embed keys, by GUID or by user id.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IUserEmbedKeyRepository : IRepository<UserEmbedKey>
    {
        UserEmbedKey GetFromGuid(string guid);
        UserEmbedKey[] GetForUser(long userId);
    }
}
