/*
 * Repository queries for storage preferences by user id: one entry per provider, the user's
 * primary entry, or all of the user's entries as an array.
 */
namespace Groupdocs.Core
{
    using Groupdocs.Common;
	using Groupdocs.Data;

    public interface IStoragePreferencesRepository : IRepository<StoragePreferences>
    {
        StoragePreferences GetUserPreferences(long userId, StorageProvider provider);
        StoragePreferences GetUserPrimaryPreferences( long userId );
        StoragePreferences[] GetUserPreferences(long userId);
    }
}
