/*
 * Tests the repositories for per-user assets on a fresh store. These are saved signatures with
 * paging and unique names, signature fields, roles, predefined lists, and sign-document records
 * tied to a template document. Records are added through one instance and checked through others
 * opened on the same store.
 */
using System;
using System.Linq;
using Groupdocs.Common;
using Groupdocs.Data;
using Groupdocs.Data.MsSql.Signature;
using Xunit;
using static Enterprise.Tests.Signature.SignatureDb;

namespace Enterprise.Tests.Signature
{
    public class UserAssetTests
    {
        readonly string _store = NewStore();

        [Fact]
        public void SavedSignatures_ListPageGuidAndUniqueName()
        {
            var repo = new SignatureUserSignatureRepository(Open(_store));
            foreach (var name in new[] { "Sig", "Sig4", "Initials" })
                repo.Add(new SignatureUserSignature { UserId = 7, Guid = name, Name = name });
            repo.Add(new SignatureUserSignature { UserId = 8, Guid = "other", Name = "Mark" });

            repo = new SignatureUserSignatureRepository(Open(_store));
            Assert.Equal(3, repo.GetSignatures(7).Length);
            Assert.Equal("Sig4", repo.GetSignatureByGuid("Sig4").Name);
            // Name filter "Sig" matches Sig and Sig4, so Count is 2; with page size 1, page 9 is
            // past the end and the last page, holding Sig, is expected.
            var page = repo.GetSignatures(7, 9, 1, "Sig");
            Assert.Equal(2, page.Count);
            Assert.Equal(new[] { "Sig" }, page.Entities.Select(s => s.Name));
            // The number goes straight after the name: Sig4 is the highest, giving Sig5. Initials
            // has no numbered copy and is expected to get 2, not 1. User 8's Mark does not block
            // Mark for user 7.
            Assert.Equal("Sig5", repo.GetUniqueSignatureName(7, "Sig", -1));
            Assert.Equal("Initials2", repo.GetUniqueSignatureName(7, "Initials", -1));
            Assert.Equal("Initials", repo.GetUniqueSignatureName(7, "Initials", repo.GetSignatureByGuid("Initials").Id));
            Assert.Equal("Mark", repo.GetUniqueSignatureName(7, "Mark", -1));
        }

        [Fact]
        public void FieldsRolesListsAndSignDocuments()
        {
            var db = Open(_store);
            var fields = new SignatureFieldRepository(db);
            fields.Add(new SignatureField { Guid = "sys", IsSystem = true, FieldType = 1 });
            fields.Add(new SignatureField { Guid = "mine", UserId = 7, FieldType = 2 });
            fields.Add(new SignatureField { Guid = "theirs", UserId = 8, FieldType = 3 });
            fields = new SignatureFieldRepository(Open(_store));
            // User 7 sees system fields plus its own, and a null user sees only system fields;
            // GetByType is not limited to a user and finds user 8's field.
            Assert.Equal(new[] { "mine", "sys" }, fields.GetFields(new User { Id = 7 }).Select(f => f.Guid).OrderBy(g => g));
            Assert.Equal(new[] { "sys" }, fields.GetFields(null).Select(f => f.Guid));
            Assert.Equal(2, fields.Get("mine").FieldType);
            Assert.Equal("theirs", fields.GetByType(3).Guid);

            var roles = new SignatureRoleRepository(db);
            roles.Add(new SignatureRole { Guid = "signer" });
            roles.Add(new SignatureRole { Guid = "viewer" });
            Assert.Equal("viewer", new SignatureRoleRepository(Open(_store)).Get("viewer").Guid);
            Assert.Equal(2, new SignatureRoleRepository(Open(_store)).GetRoles().Length);

            var user = new User { Guid = "u7", UserName = "ann@x.org" };
            var lists = new SignaturePredefinedListRepository(db);
            lists.Add(new SignaturePredefinedList { Guid = "l1", User = user });
            // user.Id is read after l1 was added with user, by which point the user has an id for
            // l2 to link to; both lists are expected for u7, newest-added first.
            lists.Add(new SignaturePredefinedList { Guid = "l2", UserId = user.Id });
            lists = new SignaturePredefinedListRepository(Open(_store));
            Assert.Equal(new[] { "l2", "l1" }, lists.GetForUser("u7").Select(l => l.Guid));
            Assert.Empty(lists.GetForUser("u8"));
            Assert.Equal(user.Id, lists.GetByGuid("l1").UserId);

            var template = new SignatureTemplate { Guid = "t", UserId = 7, UserGuid = "u7", Name = "T" };
            var document = new SignatureTemplateDocument { OriginalDocumentMD5 = "m" };
            template.SignatureTemplateDocuments.Add(document);
            new SignatureTemplateRepository(db).Add(template);
            var signs = new SignatureSignDocumentRepository(db);
            // Both records share job j1 and the template document saved above; the status lookup
            // is expected to load that document and its template.
            signs.Add(new SignatureSignDocument { StatusId = (int)JobStatus.Scheduled, JobGuid = "j1", DocumentId = 11, FinalDocumentMD5 = "f1", SignatureTemplateDocument = document });
            signs.Add(new SignatureSignDocument { StatusId = (int)JobStatus.Inprogress, JobGuid = "j1", DocumentId = 12, FinalDocumentMD5 = "f2", SignatureTemplateDocument = document });
            signs = new SignatureSignDocumentRepository(Open(_store));
            var pending = signs.GetByStatus(JobStatus.Scheduled).Single();
            Assert.Equal(11, pending.DocumentId);
            Assert.Equal("T", pending.SignatureTemplateDocument.SignatureTemplate.Name);
            Assert.Equal(2, signs.GetByJobId("j1").Length);
            Assert.Equal("f2", signs.GetByDocumentId(12).FinalDocumentMD5);
            Assert.Equal(12, signs.GetByFinalMd5("f2").DocumentId);
        }
    }
}
