/*
 * Seeds users and documents: a user is saved at once so its Id is set, while a document is only
 * built, and the caller adds it through DocumentService.
 */
using System;
using Groupdocs.Data;

namespace Enterprise.Tests.Documents
{
    /// <summary>Rows the jobs read but other areas write.</summary>
    internal static class Seed
    {
        public static User User(IWelletraDb db, string name)
        {
            var user = new User { UserName = name, Guid = Guid.NewGuid().ToString("N"), IsPrimary = true };
            db.Users.AddObject(user);
            db.SaveChanges();
            return user;
        }

        public static Document Document(string name, decimal? folderId, byte? access = null)
        {
            return new Document { Name = name, Guid = Guid.NewGuid().ToString("N"), FolderId = folderId, Access = access };
        }
    }
}
