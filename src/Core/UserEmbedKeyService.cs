using System;
using System.Linq;
using Groupdocs.Auxiliary;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;
using Groupdocs.Data.Extensions;

namespace Groupdocs.Core
{
    /// <summary>
    /// Provides access to embed keys.
    /// </summary>
    public class UserEmbedKeyService
        : ServiceBase<IUserEmbedKeyRepository>, IUserEmbedKeyService
    {
        /// <summary>
        /// Creates a new UserEmbedKeyService instance.
        /// </summary>
        /// <param name="repository">A repository that provides access to embed key entities.</param>
        public UserEmbedKeyService(IUserEmbedKeyRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Marks every active key of the user in this area inactive, saving each with its own
        /// Update. Keys in other areas stay untouched. usr must not be null.
        /// </summary>
        private void DeactivateUserKeys(User usr, string area)
        {
            var keys = _repository.GetForUser(usr.Id)
                .Where(x => x.Active && x.EmbedArea == area);
            foreach (var key in keys)
            {
                key.Active = false;
                _repository.Update(key);
            }
        }

        private UserEmbedKey GenerateKey(User usr, string area)
        {
            var newKey = new UserEmbedKey {
                Active = true,
                CreateDate = DateTime.Now,
                EmbedArea = area,
                EmbedGuid = Guid.NewGuid().ToString().Replace(@"-", String.Empty),
                HitCount = 0,
                UserId = usr.Id
            };
            if (_repository.Add(newKey))
            {
                return newKey;
            }
            else
            {
                // A false result from Add becomes an exception, so callers always receive a saved
                // key.
                throw new GroupdocsCoreException(@"Unable to save a new embed key", null);
            }
        }

        private bool UpdateCounter(UserEmbedKey key)
        {
            // Each lookup adds one to the stored count, so 4 becomes 5.
            key.HitCount = key.HitCount + 1;
            return _repository.Update(key);
        }

        /// <summary>
        /// Adds a new embed key.
        /// </summary>
        /// <param name="key">A new key to add.</param>
        /// <returns>True if key was added; otherwise, false.</returns>
        public bool Add(UserEmbedKey key)
        {
            return _repository.Add(key);
        }

        /// <summary>
        /// Finds key with matching guid.
        /// </summary>
        /// <param name="guid">A unique identifier of a key.</param>
        /// <param name="updateCounter">Indicates if need to update views counter
        /// for a key.</param>
        /// <returns>An embed key that matches specified guid.</returns>
        public UserEmbedKey GetFromGuid(string guid, bool updateCounter)
        {
            // A null or empty guid throws ArgumentNullException from the repository. An unknown
            // guid returns null and counts nothing.
            var key = _repository.GetFromGuid(guid);
            if (key != null)
            {
                if (updateCounter)
                {
                    // A failed save of the counter is not reported; the key is still returned.
                    UpdateCounter(key);
                }
            }

            return key;
        }

        /// <summary>
        /// Updates provided embed key info.
        /// </summary>
        /// <param name="key">Embed key info to update.</param>
        /// <returns>True if embed key info was updated; otherwise, false.</returns>
        public bool Update(UserEmbedKey key)
        {
            return _repository.Update(key);
        }

        /// <summary>
        /// Gets an active key for a user; if there are non, generates a new 
        /// active key for a user.
        /// </summary>
        /// <param name="user">An user to generate a key for.</param>
        /// <param name="area">An embed area to generate a key for.</param>
        /// <returns>A new embed key.</returns>
        public UserEmbedKey ActiveKeyForUser(User user, string area)
        {
            Throw.IfNull(user, @"user");
            // Only the first active key for this area is returned. If several are active, no
            // ordering here decides which one.
            var key = _repository.GetForUser(user.Id)
                .Where(x => x.Active && x.EmbedArea == area)
                .FirstOrDefault();
            if (key == null)
            {
                return GenerateKey(user, area);
            }
            else
            {
                return key;
            }
        }

        /// <summary>
        /// Generates a new embed key for a user; old keys are deactivated.
        /// </summary>
        /// <param name="user">An user to generate a key for.</param>
        /// <param name="area">An embed area to generate a key for.</param>
        /// <returns>A new embed key.</returns>
        public UserEmbedKey GenerateKeyForUser(User user, string area)
        {
            // Deactivation must run before generation; if reversed, the new active key could be
            // found and deactivated too. Afterwards the new key is the only active one for the
            // area.
            DeactivateUserKeys(user, area);
            return GenerateKey(user, area);
        }
    }
}
