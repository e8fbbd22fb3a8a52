using System;
using System.Data;
using System.Linq;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;
using Groupdocs.Data.Extensions;

namespace Groupdocs.Core
{
    /// <summary>
    /// Provides access to embed keys.
    /// </summary>
    public class UserEmbedKeyRepository
        : EntitiesRepository<UserEmbedKey>, IUserEmbedKeyRepository
    {
        public UserEmbedKeyRepository(IWelletraDb context) : base(context)
        { }

        /// <summary>
        /// Gets an embed key instance that corresponds to provided guid.
        /// </summary>
        /// <param name="guid">A guid to search an embed key by.</param>
        /// <returns>An embed key corresponding to provided guid.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="guid" />
        /// is null.</exception>
        /// <exception cref="GroupdocsCoreException">Thrown when exception like
        /// <see cref="DataException" /> is thrown in data access methods.</exception> 
        public UserEmbedKey GetFromGuid(string guid)
        {
            // An empty guid is also reported as ArgumentNullException, not ArgumentException.
            if (String.IsNullOrEmpty(guid))
            {
                throw new ArgumentNullException(@"guid");
            }

            try
            {
                // Include loads the owning User together with the key, so callers can read it
                // without another query. FirstOrDefault gives null when no key has this guid.
                return _context.UserEmbedKeys
                    .Where(x => x.EmbedGuid == guid)
                    .Include(@"User")
                    .FirstOrDefault();
            }
            catch (DataException ex)
            {
                // Only DataException is wrapped; any other exception propagates unchanged.
                throw new GroupdocsCoreException(@"Could not get an embed key", ex);
            }
        }

        /// <summary>
        /// Gets keys for a user.
        /// </summary>
        /// <param name="userId">An id of a user to find embed keys for.</param>
        /// <returns>An array of embed keys for the user.</returns>
        /// <exception cref="GroupdocsCoreException">Thrown when exception like
        /// <see cref="DataException" /> is thrown in data access methods.</exception> 
        public UserEmbedKey[] GetForUser(long userId)
        {
            try
            {
                // Returns keys of every area, active or not, and an empty array when the user has
                // none. Callers do their own filtering.
                return _context.UserEmbedKeys
                    .Where(x => x.UserId == userId)
                    .Include(@"User")
                    .ToArray();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException(@"Could not get an embed key", ex);
            }
        }
    }
}
