/*
 * Tests the template repository together with its recipient, tag, document and field repositories
 * on a fresh store. Three templates for user 7 and one for user 8 are saved through one instance
 * and read back through others opened on the same store. The checks cover graph loading, filtered
 * and paged listing, name checks, unique names, and distinct recipients, tags and documents per
 * user guid. The test also saves a field with its locations.
 */
using System;
using System.Linq;
using Groupdocs.Data;
using Groupdocs.Data.MsSql.Signature;
using Xunit;
using static Enterprise.Tests.Signature.SignatureDb;

namespace Enterprise.Tests.Signature
{
    public class TemplateTests
    {
        readonly string _store = NewStore();

        /// <summary>
        /// Each template gets exactly one document, one recipient and one tag, so counts below are
        /// per template.
        /// </summary>
        static SignatureTemplate Template(string name, string md5, string nickname, string tag, long userId = 7)
        {
            var t = new SignatureTemplate { Guid = Guid.NewGuid().ToString("N"), UserId = userId, UserGuid = "u" + userId, Name = name };
            t.SignatureTemplateDocuments.Add(new SignatureTemplateDocument { OriginalDocumentMD5 = md5 });
            t.SignatureTemplateRecipients.Add(new SignatureTemplateRecipient { Guid = Guid.NewGuid().ToString("N"), Nickname = nickname });
            t.SignatureTemplateTags.Add(new SignatureTemplateTag { Name = tag });
            return t;
        }

        [Fact]
        public void Templates_GraphPagingNamesRecipientsDocumentsTagsAndFields()
        {
            var lease = Template("Lease", "m1", "Buyer", "home");
            var copy = Template("Lease (2)", "m1", "Buyer", "home");
            var other = Template("Offer", "m2", "", "work");
            var foreign = Template("Lease", "m9", "Seller", "x", 8);
            var db = Open(_store);
            var adding = new SignatureTemplateRepository(db);
            foreach (var t in new[] { lease, copy, other, foreign }) adding.Add(t);

            var repo = new SignatureTemplateRepository(Open(_store));
            var got = repo.Get(lease.Id);
            Assert.Equal("Buyer", got.SignatureTemplateRecipients.Single().Nickname);
            Assert.Equal("m1", got.SignatureTemplateDocuments.Single().OriginalDocumentMD5);
            Assert.Equal("home", got.SignatureTemplateTags.Single().Name);
            Assert.Equal(lease.Id, repo.GetByGuid(lease.Guid).Id);

            Func<int, int, string, string, string, string, string[]> names = (page, size, md5, nick, name, tag) =>
                repo.GetForUser(7, page, size, md5, nick, name, tag).Entities.Select(t => t.Name).ToArray();
            // Unfiltered, user 7's three templates come newest-added first; with page size 2 they
            // fill two pages, and page 5 is expected to give the last one, holding Lease.
            Assert.Equal(new[] { "Offer", "Lease (2)", "Lease" }, names(1, 10, null, null, null, null));
            Assert.Equal(new[] { "Lease" }, names(5, 2, null, null, null, null));
            // All four filters at once keep both Lease names; user 8's Lease is excluded by user
            // id.
            Assert.Equal(new[] { "Lease (2)", "Lease" }, names(1, 10, "m1", "Buyer", "Lease", "home"));
            Assert.Equal(new[] { "Offer" }, names(1, 10, null, null, null, "work"));
            // Count is the number of matches, three, even with a page size of one.
            Assert.Equal(3, repo.GetForUser(7, 1, 1, null, null, null, null).Count);

            Assert.True(repo.IsTemplateNameExists(7, "Lease"));
            Assert.False(repo.IsTemplateNameExists(7, "Lease", lease.Id));
            // Lease (2) is the highest numbered copy, so the next is Lease (3); Offer has none and
            // gets Offer (1).
            Assert.Equal("Lease (3)", repo.GetUniqueTemplateName(7, "Lease", -1));
            Assert.Equal("Offer (1)", repo.GetUniqueTemplateName(7, "Offer", -1));
            Assert.True(repo.AddTemplateRecipient(got, new SignatureTemplateRecipient { Guid = "r2", Nickname = "Agent" }));
            Assert.Equal(2, new SignatureTemplateRepository(Open(_store)).Get(lease.Id).SignatureTemplateRecipients.Count);

            // Buyer is on two templates but expected once, Offer's empty nickname is not expected
            // at all, and Agent was added just above.
            Assert.Equal(new[] { "Agent", "Buyer" }, new SignatureTemplateRecipientRepository(db).GetByUserGuidDistinct("u7").Select(r => r.Nickname).OrderBy(n => n));
            Assert.Equal("Agent", new SignatureTemplateRecipientRepository(db).GetByGuid("r2").Nickname);
            Assert.Equal(new[] { "home", "work" }, new SignatureTemplateTagRepository(db).GetForUser("u7").OrderBy(t => t));

            var document = lease.SignatureTemplateDocuments.Single();
            var field = new SignatureTemplateField { SignatureTemplate = lease, SignatureTemplateDocument = document };
            field.SignatureTemplateFieldLocations.Add(new SignatureTemplateFieldLocation());
            field.SignatureTemplateFieldLocations.Add(new SignatureTemplateFieldLocation());
            Assert.True(new SignatureTemplateFieldRepository(db).Add(field));
            Assert.Equal(2, new SignatureTemplateFieldRepository(Open(_store)).Get(field.Id).SignatureTemplateFieldLocations.Count);
            var distinct = new SignatureTemplateDocumentRepository(Open(_store)).GetByUserGuidDistinct("u7");
            Assert.Equal(new[] { "m1", "m2" }, distinct.Select(d => d.OriginalDocumentMD5).OrderBy(m => m));
            // Each distinct document is expected with its template loaded and owned by u7, so user
            // 8's m9 is not among them.
            Assert.All(distinct, d => Assert.Equal("u7", d.SignatureTemplate.UserGuid));
        }
    }
}
