using System;
using System.Data;
using System.Linq;

using Groupdocs.Core.Exceptions;
using Groupdocs.Data;
using Groupdocs.Common;

namespace Groupdocs.Core
{
    /// <summary>
    /// Storage preferences repository class.
    /// </summary>
    public class StoragePreferencesRepository : EntitiesRepository<StoragePreferences>, IStoragePreferencesRepository
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Database context</param>
        public StoragePreferencesRepository(IWelletraDb context)
            : base(context)
        {}

        /// <summary>
        /// Returns user storage provider preferences.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <param name="provider">Storage provider.</param>
        /// <returns>User storage provider preferences or null.</returns>
        /// <exception cref="GroupdocsCoreException">
        /// GroupdocsCoreException with inner DataException when unable to get user preferences.
        /// </exception>
        public StoragePreferences GetUserPreferences(long userId, StorageProvider provider)
        {
            try
            {
                // Inner join from the user's links to their preferences. Null when no link matches
                // this provider. If a user has several links to the same provider, the row
                // returned is not fixed, because the query has no ordering.
                return _context.UserStoragePrefs
                    .Join(_context.StoragePreferences, usp => usp.StoragePreferencesId, sp => sp.Id,
                        (usp, sp) => new { usp, sp })
                    .Where(
                        x => x.usp.UserId == userId && x.sp.StorageProviderId == (int)provider)
                    .Select(x => x.sp)
                    .FirstOrDefault();
            }
            catch (DataException ex)
            {
                // Only DataException is wrapped; any other exception passes through unchanged.
                throw new GroupdocsCoreException("GetUserPreferences: Unable to get user preferences", ex);
            }
        }

        /// <summary>
        /// Returns primary storage preferences of a user.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>Primary storage preferences or null.</returns>
        /// <exception cref="ArgumentOutOfRangeException">UserId must be greater than 0.</exception>
        /// <exception cref="GroupdocsCoreException">
        /// GroupdocsCoreException with inner DataException when unable to get user primary storage preferences.
        /// </exception>
        public StoragePreferences GetUserPrimaryPreferences(long userId)
        {
            // Zero or negative ids are rejected before any query. The two other lookups in this
            // class run the query with any id and return null or an empty array.
            if (userId <= 0)
                throw new ArgumentOutOfRangeException();
            try
            {
                // IsPrimary is nullable, and a null flag counts as not primary. If several links
                // are marked primary, any one of them may be returned.
                return _context.UserStoragePrefs
                    .Join(_context.StoragePreferences, usp => usp.StoragePreferencesId, sp => sp.Id,
                        (usp, sp) => new { usp, sp })
                    .Where(x => x.usp.UserId == userId && (x.usp.IsPrimary ?? false))
                    .Select(x => x.sp)
                    .FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("GetUserPrimaryPreferences: Unable to get user primary storage preferences", ex);
            }
        }

        /// <summary>
        /// Returns all preferences of a user.
        /// </summary>
        /// <param name="userId">User id.</param>
        /// <returns>List of preferences.</returns>
        /// <exception cref="GroupdocsCoreException">
        /// GroupdocsCoreException with inner DataException when unable to get preferences.
        /// </exception>
        public StoragePreferences[] GetUserPreferences(long userId)
        {
            try
            {
                // Returns an empty array rather than null when the user has no links.
                return _context.UserStoragePrefs
                    .Join(_context.StoragePreferences, usp => usp.StoragePreferencesId, sp => sp.Id,
                        (usp, sp) => new { usp, sp })
                    .Where(x => x.usp.UserId == userId)
                    .Select(x => x.sp)
                    .ToArray();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("GetUserPreferences: Unable to get preferences", ex);
            }
        }
    }
}
