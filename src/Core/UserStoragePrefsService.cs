using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public class UserStoragePrefsService : ServiceBase<IUserStoragePrefsRepository>, IUserStoragePrefsService
    {
        public UserStoragePrefsService(IUserStoragePrefsRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Method tries to add storage preferences of user to repository. If primary is true and there is another primary preferences in user storage then
        /// previous one becomes not primary after method ends.
        /// </summary>
        /// <param name="user">Non-null item.</param>
        /// <param name="preferences">Non-null item.</param>
        /// <param name="primary">Makes preferences as primary if true, otherwise not.</param>
        /// <returns>Operation result</returns>
        public bool AddUserStoragePrefs(User user, StoragePreferences preferences, bool primary = true)
        {
            Throw.IfNull(user, "user");
            Throw.IfNull(preferences, "preferences");

            // Read before Add, because afterwards the new row would also match as primary. This is
            // skipped when the new row is not primary.
            var prevPrimary = primary ? _repository.GetUserPrimaryPreferences(user) : null;
            var pref = new UserStoragePrefs {UserId = user.Id, StoragePreferencesId = preferences.Id, IsPrimary = primary};
            // On failure nothing changes and the old primary stays.
            if (!_repository.Add(pref))
            {
                return false;
            }
            if (primary && prevPrimary != null)
            {
                prevPrimary.IsPrimary = false;
                // The result now depends on this update. The new row stays added either way.
                return _repository.Update(prevPrimary);
            }

            return true;
        }

        /// <summary>
        /// Method tries to set storage preferences of user as primary preferences. If there is another primary preferences previous one becomes not primary.
        /// </summary>
        /// <param name="user">Non-null item.</param>
        /// <param name="preferences">Non-null item.</param>
        /// <returns>Operation result</returns>
        public bool SetUserPrimaryStoragePrefs(User user, StoragePreferences preferences)
        {
            Throw.IfNull(user, "user");
            Throw.IfNull(preferences, "preferences");

            // The old primary is cleared only when the user has a row for these preferences, so
            // only the target ends primary. If the target is the current primary, it is set back below.
            var userPrefs = _repository.GetUserPreferences(user, preferences);
            var primaryPrefs = _repository.GetUserPrimaryPreferences(user);
            if (primaryPrefs != null && userPrefs != null)
            {
                primaryPrefs.IsPrimary = false;
                _repository.Update(primaryPrefs);
            }

            if (userPrefs != null)
            {
                userPrefs.IsPrimary = true;
                return _repository.Update(userPrefs);
            }

            // Reached when the user has no row for these preferences. The old primary stays.
            return false;
        }

        /// <summary>
        /// Method tries to remove storage preferences from repository.
        /// </summary>
        /// <param name="preferences">Non-null item.</param>
        public bool RemoveUserStoragePrefs(UserStoragePrefs preferences)
        {
            Throw.IfNull(preferences, "preferences");

            // No other row is made primary here, so removing the primary leaves the user without
            // one.
            return _repository.Remove(preferences);
        }
    }

}
