/*
 * Reads the distinct tag names attached to one user's signature templates through the shared
 * database context, logging the error and returning null if the query fails.
 */
using System.Linq;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
    public class SignatureTemplateTagRepository : EntitiesRepository<SignatureTemplateTag>, IRepository<SignatureTemplateTag>, ISignatureTemplateTagRepository
    {
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="context"></param>
      public SignatureTemplateTagRepository(IWelletraDb context) : base(context)
      {
      }

      /// <summary>
      /// Get user template tags
      /// </summary>
      /// <param name="userId"></param> 
      /// <returns></returns>
      public string[] GetForUser(string userId)
      {
        try
        {
          // Tags are matched through their owning template's UserGuid and reduced to names;
          // Distinct makes a name used on several templates appear once.
          return _context.SignatureTemplateTags
            .Where(x => x.SignatureTemplate.UserGuid == userId)
            .Select(x => x.Name)
            .Distinct()
            .ToArray();
        }
        catch (System.Exception ex)
        {
          Logger.Error(string.Format("Failed to get signature template tags for user {0}", userId), ex);
          // Failure gives null rather than an empty array, so callers can tell it apart from a
          // user with no tags.
          return null;
        }
      }
    }
}
