/*
 * Adds no members of its own, so all data access for field locations comes from EntitiesRepository
 * and the context passed to the constructor.
 */
#region

using Groupdocs.Data.Signature;
using Groupdocs.Logging;

#endregion

namespace Groupdocs.Data.MsSql.Signature
{
  public class SignatureTemplateFieldLocationRepository: EntitiesRepository<SignatureTemplateFieldLocation>, IRepository<SignatureTemplateFieldLocation>, ISignatureTemplateFieldLocationRepository
  {
    public SignatureTemplateFieldLocationRepository(IWelletraDb context) : base(context)
    {
    }
  }
}
