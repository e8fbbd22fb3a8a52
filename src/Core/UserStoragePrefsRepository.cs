/*
 * Looks up a user's storage-preference rows through the base repository's _objectSet and wraps any
 * DataException in a GroupdocsCoreException that keeps the original error. Each lookup returns the
 * first matching row, or null when none matches.
 */
using System.Data;
using System.Linq;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;


namespace Groupdocs.Core
{
    /// <summary>
    /// Implementation of IUserStoragePrefsRepository. <see cref="IUserStoragePrefsRepository"/> for description of methods.
    /// <seealso cref="IUserStoragePrefsRepository"/>
    /// <seealso cref="EntitiesRepository"/>
    /// </summary>
    public class UserStoragePrefsRepository : EntitiesRepository<UserStoragePrefs>, IUserStoragePrefsRepository
    {
        public UserStoragePrefsRepository(IWelletraDb context)
            : base(context)
        {
        }

        public UserStoragePrefs GetUserPrimaryPreferences(User user)
        {
            try
            {
                // A row whose IsPrimary is null counts as not primary, so only rows explicitly set
                // to true match.
                return _objectSet.FirstOrDefault(e => e.UserId == user.Id && (e.IsPrimary??false));
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Error getting user storage preferences.", ex);
            }
        }

        public UserStoragePrefs GetUserPreferences(User user, StoragePreferences preferences)
        {
            try
            {
                // Matches the single link row between this user and these storage preferences,
                // whether or not it is primary.
                return _objectSet.FirstOrDefault(e => e.UserId == user.Id && e.StoragePreferencesId == preferences.Id);
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("Error getting user storage preferences.", ex);
            }
        }
    }
}
