/*
 * Looks up the distinct tag names on a user's signature forms whose status is one of the given
 * statuses, using the database context inherited from EntitiesRepository.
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
  public class SignatureFormTagRepository : EntitiesRepository<SignatureFormTag>, IRepository<SignatureFormTag>, ISignatureFormTagRepository
  {
    public SignatureFormTagRepository(IWelletraDb context) : base(context)
    {
    }

    public string[] GetForUser(string userId, params FormStatus[] statuses)
    {
      try
      {
        // Each enum value is turned into an int so the query can compare it with the numeric
        // StatusId; passing no statuses gives an empty list, so no tags come back.
        var list = statuses.Select(x => Convert.ToInt32(x)).ToList();

        SignatureFormTag[] tags = _context.SignatureFormTags.Where(t => t.SignatureForm.UserGuid == userId && list.Contains(t.SignatureForm.StatusId)).ToArray();

        // Duplicates are removed in memory after the rows are fetched, so two forms that share a
        // tag name give that name once.
        return tags.Select(t => t.Name).Distinct().ToArray();
      }
      catch (Exception e)
      {
        Logger.Error(String.Format("Get Signature Tags failed, userGuid = \"{0}\"", userId), e);
        // On failure the error is logged and the result is null, not an empty array, so callers
        // must check for null.
        return null;
      }
    }
  }
}
