/*
 * Checks the repositories for an envelope's child records on a fresh store. Two in-progress
 * envelopes and one draft, all for user guid u7, are saved in one call. Each child repository is
 * then queried, mostly through new instances opened on the same store, for several things:
 * distinct documents, recipients and tags by status; lookups by guid and by final MD5; field
 * locations filtered by document and recipient; and audit logs per envelope.
 */
using System;
using System.Linq;
using Groupdocs.Data;
using Groupdocs.Data.MsSql.Signature;
using Groupdocs.Data.Signature;
using Xunit;
using static Enterprise.Tests.Signature.SignatureDb;

namespace Enterprise.Tests.Signature
{
    public class EnvelopePartsTests
    {
        readonly string _store = NewStore();

        static SignatureEnvelope Envelope(EnvelopeStatus status, string userGuid = "u7")
        {
            return new SignatureEnvelope { Guid = Guid.NewGuid().ToString("N"), UserId = 7, UserGuid = userGuid, Name = "E",
                StatusId = (short)status, CreatedDateTime = Day, UpdatedDateTime = Day, StatusDateTime = Day };
        }

        static SignatureEnvelopeRecipient Recipient(string email)
        {
            return new SignatureEnvelopeRecipient { Guid = Guid.NewGuid().ToString("N"), Email = email, StatusDateTime = Day };
        }

        [Fact]
        public void EnvelopeParts_DocumentsRecipientsTagsFieldsLocationsAndLogs()
        {
            var first = Envelope(EnvelopeStatus.Inprogress);
            first.SignatureEnvelopeDocuments.Add(new SignatureEnvelopeDocument { OriginalDocumentMD5 = "m1", FinalDocumentMD5 = "f1" });
            first.SignatureEnvelopeRecipients.Add(Recipient("bob@x.org"));
            first.SignatureEnvelopeTags.Add(new SignatureEnvelopeTag { Name = "hr" });
            var second = Envelope(EnvelopeStatus.Inprogress);
            second.SignatureEnvelopeDocuments.Add(new SignatureEnvelopeDocument { OriginalDocumentMD5 = "m1" });
            second.SignatureEnvelopeDocuments.Add(new SignatureEnvelopeDocument { OriginalDocumentMD5 = "m2" });
            second.SignatureEnvelopeRecipients.Add(Recipient("bob@x.org"));
            second.SignatureEnvelopeRecipients.Add(Recipient("ann@x.org"));
            second.SignatureEnvelopeRecipients.Add(Recipient(""));
            second.SignatureEnvelopeTags.Add(new SignatureEnvelopeTag { Name = "hr" });
            second.SignatureEnvelopeTags.Add(new SignatureEnvelopeTag { Name = "it" });
            var draft = Envelope(EnvelopeStatus.Draft);
            draft.SignatureEnvelopeDocuments.Add(new SignatureEnvelopeDocument { OriginalDocumentMD5 = "m3" });
            draft.SignatureEnvelopeRecipients.Add(Recipient("eve@x.org"));
            draft.SignatureEnvelopeTags.Add(new SignatureEnvelopeTag { Name = "draft" });
            var db = Open(_store);
            // One Add call saves all three envelopes with their documents, recipients and tags;
            // first.Id and second.Id used further down are read after this save.
            new SignatureEnvelopeRepository(db).Add(new[] { first, second, draft });

            var documents = new SignatureEnvelopeDocumentRepository(Open(_store));
            // Both in-progress envelopes carry m1, first with final MD5 f1 and second with none,
            // yet only one m1 is expected, so rows collapse on the original MD5; the draft's m3 is
            // left out.
            Assert.Equal(new[] { "m1", "m2" }, documents.GetByUserGuidDistinct("u7", EnvelopeStatus.Inprogress).Select(d => d.OriginalDocumentMD5).OrderBy(m => m));
            // Adding Draft as a second status brings in m3, giving three distinct MD5s.
            Assert.Equal(3, documents.GetByUserGuidDistinct("u7", EnvelopeStatus.Inprogress, EnvelopeStatus.Draft).Length);
            Assert.Equal(first.Guid, documents.GetByFinalMd5("f1").SignatureEnvelope.Guid);
            Assert.Null(documents.GetByFinalMd5("nope"));

            var recipients = new SignatureEnvelopeRecipientRepository(Open(_store));
            // bob is on both in-progress envelopes but counts once; the empty-email recipient and
            // the draft's eve are not expected.
            Assert.Equal(new[] { "ann@x.org", "bob@x.org" }, recipients.GetByUserGuidDistinct("u7", EnvelopeStatus.Inprogress).Select(r => r.Email).OrderBy(e => e));
            var bob = first.SignatureEnvelopeRecipients.Single();
            Assert.Equal("bob@x.org", recipients.GetByGuid(bob.Guid).Email);

            Assert.Equal(new[] { "hr", "it" }, new SignatureEnvelopeTagRepository(Open(_store)).GetForUser("u7", EnvelopeStatus.Inprogress).OrderBy(t => t));

            // Both repositories use db, the instance that saved first and bob, which the new field
            // refers to.
            var locations = new SignatureEnvelopeFieldLocationRepository(db);
            var fields = new SignatureEnvelopeFieldRepository(db, locations);
            var field = new SignatureEnvelopeField { SignatureEnvelope = first, SignatureEnvelopeRecipient = bob };
            field.SignatureEnvelopeFieldLocations.Add(new SignatureEnvelopeFieldLocation { EnvelopeDocumentGuid = "d1" });
            field.SignatureEnvelopeFieldLocations.Add(new SignatureEnvelopeFieldLocation { EnvelopeDocumentGuid = "d2" });
            Assert.True(fields.Add(field));
            Assert.Single(locations.GetEnvelopeLocations(first.Guid, "d1", null));
            // A whitespace document guid is expected to match both locations, as if no document
            // filter were given, while bob's guid keeps them both.
            Assert.Equal(2, locations.GetEnvelopeLocations(first.Guid, " ", bob.Guid).Length);
            // This is second's bob, a different recipient guid from first's, so no location of
            // first matches.
            Assert.Empty(locations.GetEnvelopeLocations(first.Guid, null, second.SignatureEnvelopeRecipients.First().Guid));
            // Removing the field is expected to remove its locations too, as the next line checks
            // through a new instance.
            Assert.True(((IRepository<SignatureEnvelopeField>)fields).Remove(field));
            Assert.Empty(new SignatureEnvelopeFieldLocationRepository(Open(_store)).GetEnvelopeLocations(first.Guid, null, null));

            var logs = new SignatureEnvelopeAuditLogRepository(db);
            logs.Add(new[] { new SignatureEnvelopeAuditLog { EnvelopeId = first.Id, Date = Day, Guid = "late" },
                             new SignatureEnvelopeAuditLog { EnvelopeId = first.Id, Date = Day.AddDays(-1), Guid = "early" },
                             new SignatureEnvelopeAuditLog { EnvelopeId = second.Id, Date = Day, Guid = "other" } });
            // Logs come per envelope in ascending date order: early, one day before Day, precedes
            // late, and second's log is left out.
            Assert.Equal(new[] { "early", "late" }, new SignatureEnvelopeAuditLogRepository(Open(_store)).GetForEnvelope(first.Id).Select(l => l.Guid));
            Assert.Equal(second.Id, logs.GetByGuid("other").EnvelopeId);
        }
    }
}
