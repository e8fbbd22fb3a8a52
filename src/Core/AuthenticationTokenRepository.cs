using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Represents an authentication token repository
    /// </summary>
    public class AuthenticationTokenRepository : EntitiesRepository<AuthenticationToken>, IAuthenticationTokenRepository
    {
        public AuthenticationTokenRepository(IWelletraDb context)
            : base(context)
        {
        }

        /// <summary>
        /// Finds the token
        /// </summary>
        /// <param name="token">Token</param>
        /// <returns>Returns the token found</returns>
        /// <exception cref="GroupdocsCoreException">Thrown when database-specific error occurs</exception>
        public AuthenticationToken FindToken(string token)
        {
            // Database errors are rethrown wrapped, so callers handle a single exception type.
            try
            {
                // Returns null when no token matches. If several match, the first is returned.
                return this._objectSet.Where(t => t.ClaimedIdentifier == token)
                    .FirstOrDefault();
            }
            catch (DataException ex)
            {
                throw new GroupdocsCoreException("AuthenticationTokenRepository.FindToken() failed", ex);
            }
        }

    }
}
