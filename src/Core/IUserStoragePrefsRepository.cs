/*
 * Repository for user-to-storage-preference links, finding a user's primary link or the link for
 * given preferences.
 */
namespace Groupdocs.Core
{
    using Groupdocs.Common;
    using Groupdocs.Data;
    
    public interface IUserStoragePrefsRepository : IRepository<UserStoragePrefs>
    {
        UserStoragePrefs GetUserPrimaryPreferences(User user);
        UserStoragePrefs GetUserPreferences(User user, StoragePreferences preferences);
    }
}
