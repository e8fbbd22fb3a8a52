/*
 * Returns one template document for each distinct original MD5 among all documents in a user's
 * signature templates, with the template fields, their locations and the owning template included
 * through IncludeObject.
 */
using System;
using System.Linq;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;
using Groupdocs.Utils.Extension;


namespace Groupdocs.Data.MsSql.Signature
{
  public class SignatureTemplateDocumentRepository : EntitiesRepository<SignatureTemplateDocument>, IRepository<SignatureTemplateDocument>, ISignatureTemplateDocumentRepository
  {
    public SignatureTemplateDocumentRepository(IWelletraDb context) : base(context)
    {
    }

    public SignatureTemplateDocument[] GetByUserGuidDistinct(string guid)
    {
      try
      {
        // The first ToArray runs the query, so the Distinct overload keyed by OriginalDocumentMD5
        // runs in memory; for example, three documents that share one MD5 plus one other document
        // give two results.
        return _context.SignatureTemplateDocuments.Where(d => d.SignatureTemplate.UserGuid == guid).IncludeObject("SignatureTemplateFields.SignatureTemplateFieldLocations").IncludeObject("SignatureTemplate").ToArray().Distinct(d => d.OriginalDocumentMD5).ToArray();
      }
      catch (Exception exception)
      {
        Logger.Error(String.Format("Get SignatureTemplateDocument's by UserGuid failed, UserGuid = \"{0}\"", guid), exception);
        // The error is logged and null is returned.
        return null;
      }
    }
  }
}
