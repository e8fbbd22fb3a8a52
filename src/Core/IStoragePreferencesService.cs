/*
 * Storage preference records per user: fetch by key, by user and provider, the user's primary
 * record or all of them, plus add, update and remove.
 */
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IStoragePreferencesService
    {
        StoragePreferences GetPreferences(decimal id);

        StoragePreferences GetUserPreferences(long userId, StorageProvider provider);

        StoragePreferences GetUserPrimaryPreferences(long userId);

        /// <summary>
        /// Without a provider this overload returns an array rather than a single record.
        /// </summary>
        StoragePreferences[] GetUserPreferences(long userId);

        bool AddPreferences(StoragePreferences preferences);

        bool RemovePreferences(StoragePreferences preferences);

        bool UpdatePreferences(StoragePreferences preferences);
    }
}

