/*
 * Fetches signature roles through the inherited context, either one role by Guid or all roles at
 * once.
 */
#region

using System;
using System.Linq;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;

#endregion

namespace Groupdocs.Data.MsSql.Signature
{
  public class SignatureRoleRepository : EntitiesRepository<SignatureRole>, IRepository<SignatureRole>, ISignatureRoleRepository
  {
    public SignatureRoleRepository(IWelletraDb context) : base(context)
    {
    }

    public SignatureRole Get(string guid)
    {
      try
      {
        IQueryable<SignatureRole> query = _context.SignatureRoles.Where(r => r.Guid == guid);

        // Null means either that no role has the Guid or that the query failed and was logged.
        return query.FirstOrDefault();
      }
      catch (Exception exception)
      {
        Logger.Error(String.Format("Get by Guid failed, Guid = \"{0}\"", guid), exception);
        return null;
      }
    }
    
    public SignatureRole[] GetRoles()
    {
      try
      {
        SignatureRole[] roles = _context.SignatureRoles.ToArray();

        // The inherited DetachAll is applied to every loaded role before the array is returned;
        // the Guid lookup does not do this.
        DetachAll(_context.SignatureRoles, roles);

        return roles;
      }
      catch (Exception e)
      {
        Logger.Error("Get roles failed.", e);
        // A failure is logged and gives an empty array, so callers can loop over the result
        // without a null check.
        return new SignatureRole[0];
      }
    }
  }
}
