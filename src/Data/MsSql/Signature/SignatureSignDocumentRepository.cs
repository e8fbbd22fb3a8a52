/*
 * Queries signed-document records by job status, job Guid, document id or final MD5, passing
 * include paths for related entities to IncludeObjectOverwriting. The status, job and document-id
 * lookups catch every exception and return null without logging. The MD5 lookup has no try/catch,
 * so its exceptions reach the caller.
 */
#region

using System;
using System.Linq;
using Groupdocs.Common;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;
using Groupdocs.Utils.Extension;


#endregion

namespace Groupdocs.Data.MsSql.Signature
{
  public class SignatureSignDocumentRepository : EntitiesRepository<SignatureSignDocument>, IRepository<SignatureSignDocument>, ISignatureSignDocumentRepository
  {
    public SignatureSignDocumentRepository(IWelletraDb context) : base(context)
    {
    }

    public SignatureSignDocument[] GetByStatus(JobStatus status)
    {
      try
      {
        // Both sides are cast to int so the stored StatusId and the JobStatus value compare as
        // numbers. The two include paths bring in each document's fields with their template
        // fields, and its template document with its template.
        return _context.SignatureSignDocuments.Where(s => (int) s.StatusId == (Int32) status).IncludeObjectOverwriting("SignatureSignDocumentFields.SignatureTemplateField").IncludeObjectOverwriting("SignatureTemplateDocument.SignatureTemplate").ToArray();
      }
      catch (Exception)
      {
        // Null here means the query failed, which is not the same as an empty array when no
        // document has the status.
        return null;
      }
    }

    public SignatureSignDocument[] GetByJobId(string jobGuid)
    {
      try
      {
        // This uses the same include paths as GetByStatus and returns every document of the job.
        return _context.SignatureSignDocuments.Where(s => s.JobGuid == jobGuid).IncludeObjectOverwriting("SignatureSignDocumentFields.SignatureTemplateField").IncludeObjectOverwriting("SignatureTemplateDocument.SignatureTemplate").ToArray();
      }
      catch (Exception)
      {
        return null;
      }
    }

    public SignatureSignDocument GetByDocumentId(decimal documentId)
    {
      try
      {
        // Null comes back both when no document has the id and when the query fails, so callers
        // cannot tell the two cases apart.
        return _context.SignatureSignDocuments.Where(s => s.DocumentId == documentId).IncludeObjectOverwriting("SignatureSignDocumentFields.SignatureTemplateField").IncludeObjectOverwriting("SignatureTemplateDocument.SignatureTemplate").FirstOrDefault();
      }
      catch (Exception)
      {
        return null;
      }
    }

    public SignatureSignDocument GetByFinalMd5(string md5)
    {
      // Only the field include path is passed here, not the template-document path.
      return _context.SignatureSignDocuments.Where(s => s.FinalDocumentMD5 == md5).IncludeObjectOverwriting("SignatureSignDocumentFields.SignatureTemplateField").FirstOrDefault();
    }
  }
}
