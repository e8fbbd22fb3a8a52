/*
 * Overrides the base lookup by id for signature template fields so that the returned field comes
 * with its locations, which are included through IncludeObjectOverwriting.
 */
#region

using System;
using System.Linq;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;
using Groupdocs.Utils.Extension;

#endregion

namespace Groupdocs.Data.MsSql.Signature
{
  public class SignatureTemplateFieldRepository: EntitiesRepository<SignatureTemplateField>, IRepository<SignatureTemplateField>, ISignatureTemplateFieldRepository
  {
    public SignatureTemplateFieldRepository(IWelletraDb context) : base(context)
    {
    }

    public override SignatureTemplateField Get(decimal id)
    {
      try
      {
        // Null comes back when no field has this id, and also, after logging, when the query
        // throws, so both cases look the same to callers.
        return _context.SignatureTemplateFields.Where(t => t.Id == id).IncludeObjectOverwriting("SignatureTemplateFieldLocations").FirstOrDefault();
      }
      catch (Exception exception)
      {
        Logger.Error(String.Format("Get SignatureTemplateField's by Id failed, Id = \"{0}\"", id), exception);
        return null;
      }
    }
  }
}
