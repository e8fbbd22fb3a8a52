using System.Collections.Generic;

using Groupdocs.Auxiliary;
using Groupdocs.Data;
using Groupdocs.Common;

namespace Groupdocs.Core
{
    /// <summary>
    /// Storage preferences service class.
    /// </summary>
    public class StoragePreferencesService : ServiceBase<IStoragePreferencesRepository>, IStoragePreferencesService
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="repository">Storage preferences repository.</param>
        public StoragePreferencesService(IStoragePreferencesRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Get storage preferences by id.
        /// </summary>
        /// <param name="id">Preferences id.</param>
        /// <returns>Preferences.</returns>
        public StoragePreferences GetPreferences(decimal id)
        {
            // No range check on id here; the value goes to the repository as given.
            return _repository.Get(id);
        }

        /// <summary>
        /// Returns user storage provider preferences.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <param name="provider">Storage provider.</param>
        /// <returns>User storage provider preferences or null.</returns>
        public StoragePreferences GetUserPreferences(long userId, StorageProvider provider)
        {
            // Exceptions from the repository, such as GroupdocsCoreException on DataException,
            // propagate to the caller unchanged.
            return _repository.GetUserPreferences(userId, provider);
        }

        /// <summary>
        /// Returns primary storage preferences of a user.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>Primary storage preferences or null.</returns>
        public StoragePreferences GetUserPrimaryPreferences(long userId)
        {
            // A userId of zero or less makes the repository throw ArgumentOutOfRangeException
            // before it queries.
            return _repository.GetUserPrimaryPreferences(userId);
        }

        /// <summary>
        /// Returns all preferences of a user.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>List of preferences.</returns>
        public StoragePreferences[] GetUserPreferences(long userId)
        {
            // An empty array, not null, when the user has no preferences.
            return _repository.GetUserPreferences(userId);
        }

        /// <summary>
        /// Add preferences.
        /// </summary>
        /// <param name="preferences">Preferences to be added.</param>
        /// <returns>True if succcess.</returns>
        public bool AddPreferences(StoragePreferences preferences)
        {
            // The preferences are passed to the repository as is. Unlike SubscriptionItemService,
            // nothing checks for null at this level.
            return _repository.Add(preferences);
        }

        /// <summary>
        /// Remove preferences.
        /// </summary>
        /// <param name="preferences">Preferences to be removed.</param>
        /// <returns>True if succcess.</returns>
        public bool RemovePreferences(StoragePreferences preferences)
        {
            return _repository.Remove(preferences);
        }

        /// <summary>
        /// Updates preferences.
        /// </summary>
        /// <param name="preferences">Preferences to be updated.</param>
        /// <returns>True if success.</returns>
        public bool UpdatePreferences(StoragePreferences preferences)
        {
            return _repository.Update(preferences);
        }
    }
}
