/*
 * Declares a service that ties a token string to a user id, removes tokens and finds a stored
 * token.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IAuthenticationTokenService
    {
        bool AddUserToken(long userId, string token);

        bool RemoveToken(string token);

        AuthenticationToken FindToken(string token);
    }
}
