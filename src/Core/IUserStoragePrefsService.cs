/*
 * Service contract that adds, removes or sets as primary a link between a user and storage
 * preferences.
 */
namespace Groupdocs.Core
{
    using Groupdocs.Data;

    public interface IUserStoragePrefsService
    {
        /// <summary>
        /// Omitting the primary argument passes true.
        /// </summary>
        bool AddUserStoragePrefs(User user, StoragePreferences preferences, bool primary = true);
        bool RemoveUserStoragePrefs(UserStoragePrefs preferences);
        bool SetUserPrimaryStoragePrefs(User user, StoragePreferences preferences);
    }
}
