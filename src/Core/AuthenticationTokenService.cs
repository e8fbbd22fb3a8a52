/*
 * Records authentication tokens keyed by claimed identifier through a repository. Adding a known
 * identifier refreshes its last-used time, an unknown one creates a record for the user, and
 * removal first looks the record up by identifier.
 */
using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Implements service for working with authentication tokens
    /// </summary>
    public class AuthenticationTokenService : ServiceBase<IAuthenticationTokenRepository>, IAuthenticationTokenService
    {
        public AuthenticationTokenService(IAuthenticationTokenRepository repository)
            : base(repository)
        {
        }

        public bool AddUserToken(long userId, string token)
        {
            Throw.IfNotGreater(userId, 0, "User ID must be greater than 0");
            Throw.IfNull(token, "Claimed identifier cannot be null");

            var result = true;
            var authenticationToken = this.FindToken(token);
            // For a token that is already stored, only LastUsed changes, set to local time. Its
            // UserId stays as stored even if userId differs.
            if (authenticationToken != null)
            {
                authenticationToken.LastUsed = System.DateTime.Now;
                result = this._repository.Update(authenticationToken);
            }
            else
            {
                authenticationToken = new AuthenticationToken()
                {
                    UserId = userId,
                    ClaimedIdentifier = token,
                    LastUsed = System.DateTime.Now
                };

                result = this._repository.Add(authenticationToken);
            }

            return result;
        }

        public bool RemoveToken(string token)
        {
            Throw.IfNull(token, "Claimed identifier cannot be null");
            var authenticationToken = this.FindToken(token);
            return this._repository.Remove(authenticationToken);
        }

        public AuthenticationToken FindToken(string token)
        {
            Throw.IfNull(token, "Claimed identifier cannot be null");
            return this._repository.FindToken(token);
        }
    }
}
