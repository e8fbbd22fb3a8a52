/*
 * Extends the generic authentication token repository with a lookup by token string.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IAuthenticationTokenRepository : Groupdocs.Data.IRepository<AuthenticationToken>
    {
        AuthenticationToken FindToken(string token);
    }
}
