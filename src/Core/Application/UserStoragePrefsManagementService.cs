/*
 * Manages storage preference records and their links to users through two services. Adding
 * preferences for a user stores the record and then the user link, removing the record again if
 * the link cannot be stored. The remaining methods delegate directly.
 */
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Data;

namespace Groupdocs.Core.Application
{
    /// <summary>
    /// Represents service to manage user storage preferences
    /// </summary>
    public class UserStoragePrefsManagementService : IUserStoragePrefsManagementService
    {
        private IStoragePreferencesService _preferencesSvc;
        private IUserStoragePrefsService _userPreferencesSvc;

        #region Constructors

        public UserStoragePrefsManagementService(IStoragePreferencesService preferencesSvc,
            IUserStoragePrefsService userPreferencesSvc)
        {
            this._preferencesSvc = preferencesSvc;
            this._userPreferencesSvc = userPreferencesSvc;
        }

        #endregion

        #region Managable functions

        /// <summary>
        /// Associate user with storage preferences
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="preferences">The user storage preferences.</param>
        /// <param name="primary">if set to true the preferences become the user's primary ones.</param>
        /// <returns>The outcome of the operation</returns>
        public bool AddUserStoragePreferences(User user, StoragePreferences preferences,
            bool primary = true)
        {
            Throw.IfNull(user, "User cannot be null.");
            Throw.IfNull(preferences, "StoragePreferences cannot be null.");
            // The preferences must be stored before they can be linked to the user. A failure here
            // returns false with nothing to undo.
            if (!this._preferencesSvc.AddPreferences(preferences))
            {
                return false;
            }

            if (!this._userPreferencesSvc.AddUserStoragePrefs(user, preferences, primary))
            {
                // The stored preferences are removed again when linking fails, so no unlinked
                // record is meant to remain. The removal's own result is not checked, and false is
                // returned either way.
                this._preferencesSvc.RemovePreferences(preferences);
                return false;
            }

            return true;
        }

        public bool SetUserPrimaryStoragePreferences(User user, StoragePreferences preferences)
        {
            return this._userPreferencesSvc.SetUserPrimaryStoragePrefs(user, preferences);
        }

        public bool UpdatePreferences(StoragePreferences preferences)
        {
            return this._preferencesSvc.UpdatePreferences(preferences);
        }

        public StoragePreferences GetUserPreferences(long userId, StorageProvider provider)
        {
            return this._preferencesSvc.GetUserPreferences(userId, provider);
        }

        #endregion
    }
}
