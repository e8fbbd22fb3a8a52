/*
 * Reads predefined signature lists, either all of a user's lists or one list by Guid, through the
 * inherited context. The two lookups handle failure differently: the per-user query returns an
 * empty array without logging, and the Guid lookup logs and returns null.
 */
#region

using System;
using System.Linq;
using Groupdocs.Data.Signature;
using Groupdocs.Logging;

#endregion

namespace Groupdocs.Data.MsSql.Signature
{
  public class SignaturePredefinedListRepository : EntitiesRepository<SignaturePredefinedList>, IRepository<SignaturePredefinedList>, ISignaturePredefinedListRepository
  {
    public SignaturePredefinedListRepository(IWelletraDb context) : base(context)
    {
    }

    public SignaturePredefinedList[] GetForUser(string userGuid)
    {
      try
      {
        // Higher Ids come first; for example, ids 3, 7 and 5 come back as 7, 5, 3.
        IOrderedQueryable<SignaturePredefinedList> query = _context.SignaturePredefinedLists.Where(s => s.User.Guid == userGuid).OrderByDescending(s => s.Id);

        return query.ToArray();
      }
      catch (Exception)
      {
        return new SignaturePredefinedList[0];
      }
    }
    
    public SignaturePredefinedList GetByGuid(string guid)
    {
      try
      {
        IQueryable<SignaturePredefinedList> query = _context.SignaturePredefinedLists.Where(s => s.Guid == guid);

        // FirstOrDefault gives null when no list has this Guid, so a null result can mean either
        // no match or a failed query.
        return query.FirstOrDefault();
      }
      catch (Exception exception)
      {
        Logger.Error(String.Format("Get Signature PredefinedList by Guid failed, Guid = \"{0}\"", guid), exception);
        return null;
      }
    }
  }
}
