/*
 * Reads a user's stored signatures through the shared database context: all at once, by guid, or
 * one page at a time with an optional name filter. It also works out a numbered name that is free
 * for the user. Each read casts its query to ObjectQuery so it can set
 * MergeOption.OverwriteChanges and Include the SignatureDataStorage relation. Read failures are
 * caught and turned into an empty result or null instead of an exception.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.Entity.Core.Objects;
using Groupdocs.Common;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;

namespace Groupdocs.Data.MsSql.Signature
{
  public class SignatureUserSignatureRepository : EntitiesRepository<SignatureUserSignature>, IRepository<SignatureUserSignature>, ISignatureUserSignatureRepository
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="context"></param>
    public SignatureUserSignatureRepository(IWelletraDb context) : base(context)
    {
    }

    /// <summary>
    /// Get all user signatures
    /// </summary>
    /// <param name="userId"></param> 
    /// <returns></returns>
    public SignatureUserSignature[] GetSignatures(long userId)
    {
      try
      {
        var query =
            (ObjectQuery<SignatureUserSignature>)_context
                .SignatureUserSignatures
                .Where(x => x.UserId == userId);

        // OverwriteChanges makes entities this context already tracks take the current database
        // values, so stale in-memory copies are refreshed.
        query.MergeOption = MergeOption.OverwriteChanges;

        return query.Include("SignatureDataStorage")
                              .ToArray();
      }
      catch (Exception ex)
      {
        Logger.Error("Failed to get user signatures", ex);
        // Failure yields an empty array here, while GetSignatureByGuid yields null.
        return new SignatureUserSignature[0];
      }
    }

    /// <summary>
    /// Get signature by guid
    /// </summary>
    /// <param name="guid"></param>
    /// <returns></returns>
    public SignatureUserSignature GetSignatureByGuid(string guid)
    {
      try
      {
        var query =
            (ObjectQuery<SignatureUserSignature>)_context
                .SignatureUserSignatures
                .Where(x => x.Guid == guid);

        query.MergeOption = MergeOption.OverwriteChanges;

        // FirstOrDefault gives null when no row has this guid, the same value returned on failure.
        return query.Include("SignatureDataStorage")
                              .FirstOrDefault();
      }
      catch (Exception ex)
      {
        Logger.Error(string.Format("Failed to get user signature by guid {0}", guid), ex);
        return null;
      }
    }

    /// <summary>
    /// Gets paginated signatures of the given user
    /// </summary>
    /// <param name="userId">Id of the user</param>
    /// <param name="page">Page number</param>
    /// <param name="itemsPerPage">Count of items per page</param>
    /// <param name="name"></param>
    /// <returns></returns>
    public PagedResult<SignatureUserSignature> GetSignatures(long userId, int page, int itemsPerPage, string name)
    {
      try
      {
        var query =
            _context
                .SignatureUserSignatures
                .Where(x => x.UserId == userId);

        // Newest first by Id; the sort must come before Skip so the page boundaries are stable.
        IQueryable<SignatureUserSignature> defaultList = query.OrderByDescending(r => r.Id).AsQueryable();
        if (!string.IsNullOrEmpty(name))
          defaultList = defaultList.Where(r => r.Name.Contains(name));

        var count = defaultList.Count();
        // Example: 25 matches at 10 per page give Ceiling(2.5) = 3 pages.
        var pages = Convert.ToInt32(Math.Ceiling(count / (float)itemsPerPage));
        if (page < 1) page = 1;
        // A page past the end is clamped to the last one; page 7 of 3 becomes 3, so skip is (3 -
        // 1) * 10 = 20.
        if (page > pages) page = pages;
        var skip = (page - 1) * itemsPerPage;

        defaultList = defaultList.Skip(skip).Take(itemsPerPage);

        // The merge option and Include are applied after Skip/Take, so only the rows on this page
        // are loaded with their storage data.
        var signatures = (ObjectQuery<SignatureUserSignature>)defaultList;
        signatures.MergeOption = MergeOption.OverwriteChanges;
        signatures = signatures.Include("SignatureDataStorage");

        return new PagedResult<SignatureUserSignature>
        {
          Count = count,
          Entities = signatures.ToArray()
        };
      }
      catch (Exception)
      {
        // Any failure returns count 0 and an empty page without logging.
        return new PagedResult<SignatureUserSignature>
        {
          Count = 0,
          Entities = new SignatureUserSignature[0],
        };

      }
    }

    /// <summary>
    /// signatureId excludes the signature being named, so it never collides with its own current
    /// name.
    /// </summary>
    public string GetUniqueSignatureName(long userId, string signatureName,decimal signatureId)
    {
      // Example: for "Sig" with existing "Sig", "Sig2" and "Signature", the exact "Sig" is mapped
      // to "Sig1" in the query. Stripping "Sig" leaves "1", "2" and "nature", and "nature" fails
      // the digit check, so the result is "Sig3". Suffixes of 11 or more digits are dropped, which
      // keeps Convert.ToInt64 within range.
      var signatureNames = _context.SignatureUserSignatures
        .Where(x => x.UserId == userId && x.Name.StartsWith(signatureName) && x.Id != signatureId)
        .Select(x => x.Name == signatureName ? signatureName + "1" : x.Name)
        .ToList()
        .Where(a =>
            Regex.IsMatch(a.Replace(signatureName, string.Empty), @"^[0-9]*$") &&
            a.Replace(signatureName, string.Empty).Length > 0 &&
            a.Replace(signatureName, string.Empty).Length < 11
            )
        .Select(a => Convert.ToInt64(a.Replace(signatureName, string.Empty)))
        .ToList();

      // With no numeric variants, not even the bare name, the requested name is free and is
      // returned unchanged.
      if (signatureNames == null || !signatureNames.Any())
        return signatureName;

      var max = signatureNames.Max();
      return string.Format("{0}{1}", signatureName, max + 1);
    }
  }
}
