/*
 * Contract for linking storage preferences to users, marking one link as primary, updating
 * preferences, and finding them by user id and provider.
 */
namespace Groupdocs.Core.Application
{
    using Groupdocs.Common;
    using Groupdocs.Data;

    public interface IUserStoragePrefsManagementService
    {
        /// <summary>
        /// The primary flag defaults to true, so callers that omit it pass true.
        /// </summary>
        bool AddUserStoragePreferences(User user, StoragePreferences preferences, bool primary = true);
        bool SetUserPrimaryStoragePreferences(User user, StoragePreferences preferences);
        bool UpdatePreferences(StoragePreferences preferences);
        StoragePreferences GetUserPreferences(long userId, StorageProvider provider);
    }
}
