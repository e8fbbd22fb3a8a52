/*
 * Tests the form repositories and their child repositories on a fresh store per test. One test
 * saves a form with documents, tags and two participants. It then adds a shared field, a field
 * owned by one participant and a field owned by the other, and checks which fields each kind of
 * load returns. The other test covers names, listing filters and paging, distinct dates,
 * documents, tags and audit logs. Form, participant and document ids used for fields and logs are
 * read after the form's Add.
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
    public class FormTests
    {
        readonly string _store = NewStore();

        /// <summary>
        /// Builds an unsaved form; UserGuid is "u" plus the user id, which the by-user-guid queries
        /// below rely on.
        /// </summary>
        static SignatureForm Form(string name, FormStatus status, DateTime created, long userId = 7)
        {
            return new SignatureForm { Guid = Guid.NewGuid().ToString("N"), UserId = userId, UserGuid = "u" + userId, Name = name,
                StatusId = (short)status, CreatedDateTime = created };
        }

        [Fact]
        public void Form_IsFoundWithItsGraph_ForAParticipantOnlyWithItsFields()
        {
            var form = Form("Survey", FormStatus.Inprogress, Day);
            form.SignatureFormDocuments.Add(new SignatureFormDocument { Guid = "d1", OriginalDocumentMD5 = "m1" });
            form.SignatureFormTags.Add(new SignatureFormTag { Name = "poll" });
            var p1 = new SignatureFormParticipant { Guid = "p1", StatusId = (int)FormParticipantStatus.Completed };
            p1.SignatureFormParticipantDocuments.Add(new SignatureFormParticipantDocument { DocumentMd5 = "fin" });
            form.SignatureFormParticipants.Add(p1);
            form.SignatureFormParticipants.Add(new SignatureFormParticipant { Guid = "p2", StatusId = (int)FormParticipantStatus.Scheduled });
            var db = Open(_store);
            Assert.True(new SignatureFormRepository(db).Add(form));
            var fields = new SignatureFormFieldRepository(db);
            // common has no participant, own belongs to p1, and theirs, added below, belongs to
            // p2.
            fields.Add(new SignatureFormField { Guid = "common", FormId = form.Id });
            var own = new SignatureFormField { Guid = "own", FormId = form.Id, ParticipantId = p1.Id };
            fields.Add(own);
            new SignatureFormFieldLocationRepository(db).Add(new SignatureFormFieldLocation { FormDocumentGuid = "d1", SignatureFormDocument = form.SignatureFormDocuments.Single(), SignatureFormField = own });
            fields.Add(new SignatureFormField { Guid = "theirs", FormId = form.Id, ParticipantId = form.SignatureFormParticipants.Single(p => p.Guid == "p2").Id });

            var got = new SignatureFormRepository(Open(_store)).Get(form.Id);
            Assert.Equal(2, got.SignatureFormParticipants.Count);
            Assert.Equal("m1", got.SignatureFormDocuments.Single().OriginalDocumentMD5);
            Assert.Equal("poll", got.SignatureFormTags.Single().Name);
            // Loading by id returns all three fields regardless of participant.
            Assert.Equal(3, got.FormFields.Count);
            var byGuid = new SignatureFormRepository(Open(_store)).GetByGuid(form.Guid, true, true);
            Assert.Equal(2, byGuid.SignatureFormParticipants.Count);
            // Loading by guid with both flags set returns both participants but only common, the
            // field without a participant.
            Assert.Equal("common", byGuid.FormFields.Single().Guid);
            // For participant p1 only own is expected, so even common is not included; an unknown
            // form guid gives null.
            Assert.Equal("own", new SignatureFormRepository(Open(_store)).GetByGuidForParticipant(form.Guid, "p1").FormFields.Single().Guid);
            Assert.Null(new SignatureFormRepository(Open(_store)).GetByGuidForParticipant("nope", "p1"));

            Assert.Equal("p1", new SignatureFormFieldRepository(Open(_store)).GetByGuid("own").SignatureFormParticipant.Guid);
            Assert.Equal("own", new SignatureFormFieldRepository(Open(_store)).Get(own.Id).Guid);
            var locations = new SignatureFormFieldLocationRepository(Open(_store));
            Assert.Single(locations.GetByDocumentId(form.SignatureFormDocuments.Single().Id));
            Assert.Single(locations.GetFormLocations(form.Guid, "d1", "p1"));
            // p2's field has no location, so nothing comes back for p2.
            Assert.Empty(locations.GetFormLocations(form.Guid, null, "p2"));
            var participants = new SignatureFormParticipantRepository(Open(_store));
            Assert.Equal("fin", participants.GetByGuid("p1").SignatureFormParticipantDocuments.Single().DocumentMd5);
            Assert.Equal(new[] { "p1" }, participants.GetByStatus(FormParticipantStatus.Completed).Select(p => p.Guid));
            // The participant is found through the MD5 of one of its participant documents; adding
            // fin2 for p1 below makes it findable by that value too.
            Assert.Equal("p1", participants.GetByFinalMd5("fin").Guid);
            Assert.True(new SignatureFormParticipantDocumentRepository(db).Add(new SignatureFormParticipantDocument { SignatureFormParticipant = p1, DocumentMd5 = "fin2" }));
            Assert.Equal("p1", new SignatureFormParticipantRepository(Open(_store)).GetByFinalMd5("fin2").Guid);
        }

        [Fact]
        public void Forms_NamesPagingDatesDocumentsTagsAndLogs()
        {
            var repo = new SignatureFormRepository(Open(_store));
            var survey = Form("Survey", FormStatus.Inprogress, Day);
            survey.SignatureFormDocuments.Add(new SignatureFormDocument { Guid = "d1", OriginalDocumentMD5 = "m1" });
            survey.SignatureFormTags.Add(new SignatureFormTag { Name = "poll" });
            // Survey(3) is created on the date after Day, so the date filter below drops it; its
            // number also sets where unique naming continues.
            var second = Form("Survey(3)", FormStatus.Inprogress, Day.Date.AddDays(1));
            second.SignatureFormDocuments.Add(new SignatureFormDocument { Guid = "d2", OriginalDocumentMD5 = "m1" });
            second.SignatureFormDocuments.Add(new SignatureFormDocument { Guid = "d3", OriginalDocumentMD5 = "m2" });
            second.SignatureFormTags.Add(new SignatureFormTag { Name = "vote" });
            var draft = Form("Quiz", FormStatus.Draft, Day);
            draft.SignatureFormTags.Add(new SignatureFormTag { Name = "draft" });
            foreach (var f in new[] { survey, second, draft, Form("Survey", FormStatus.Draft, Day, 8) }) repo.Add(f);

            Assert.True(repo.IsFormNameExists(7, "Survey"));
            Assert.False(repo.IsFormNameExists(7, "Survey", survey.Id));
            // The highest parenthesized number among user 7's Survey names is 3, giving Survey(4);
            // user 8's Survey is ignored, and Quiz, with no numbered copy, gets (1).
            Assert.Equal("Survey(4)", repo.GetUniqueFormName(7, "Survey", -1));
            Assert.Equal("Quiz(1)", repo.GetUniqueFormName(7, "Quiz", -1));

            Func<string, string, string, string, string[]> names = (status, md5, date, tag) =>
                repo.GetForUser(7, null, status, 1, 10, md5, date, null, tag).Entities.Select(f => f.Name).ToArray();
            // With no order field, results come in the reverse of the order the forms were added.
            Assert.Equal(new[] { "Quiz", "Survey(3)", "Survey" }, names(null, null, null, null));
            Assert.Equal(new[] { "Quiz", "Survey" }, names(null, null, "2026-03-10", null));
            // Quiz has no documents, so filtering on m1 keeps only the two forms that carry it.
            Assert.Equal(new[] { "Survey(3)", "Survey" }, names("1", "m1", null, null));
            Assert.Equal(new[] { "Quiz" }, names("-1", null, null, null));
            Assert.Equal(new[] { "Survey(3)" }, names(null, null, null, "vote"));
            // Name "Survey" matches two forms, so with page size 2 the out-of-range page 7 yields
            // the single last page, sorted by name descending.
            var page = repo.GetForUser(7, null, null, 7, 2, null, null, "Survey", null, "Name", false);
            Assert.Equal(2, page.Count);
            Assert.Equal(new[] { "Survey(3)", "Survey" }, page.Entities.Select(f => f.Name));
            // Distinct created dates come newest first, with the time dropped.
            Assert.Equal(new[] { Day.Date.AddDays(1), Day.Date }, repo.GetCreatedDatesDistinctByUserGuid("u7", FormStatus.Inprogress));

            var db = Open(_store);
            var documents = new SignatureFormDocumentRepository(db);
            // m1 is on both in-progress forms but is expected once.
            Assert.Equal(new[] { "m1", "m2" }, documents.GetByUserGuidDistinct("u7", FormStatus.Inprogress).Select(d => d.OriginalDocumentMD5).OrderBy(m => m));
            Assert.Equal(survey.Guid, documents.GetByGuid("d1").SignatureForm.Guid);
            Assert.Equal(new[] { "poll", "vote" }, new SignatureFormTagRepository(db).GetForUser("u7", FormStatus.Inprogress).OrderBy(t => t));

            var logs = new SignatureFormAuditLogRepository(db);
            logs.Add(new SignatureFormAuditLog { FormId = survey.Id, Date = Day, Guid = "late" });
            logs.Add(new SignatureFormAuditLog { FormId = survey.Id, Date = Day.AddHours(-1), Guid = "early" });
            // A form's logs come in ascending date order, early being an hour before late.
            Assert.Equal(new[] { "early", "late" }, new SignatureFormAuditLogRepository(Open(_store)).GetForForm(survey.Id).Select(l => l.Guid));
            Assert.Equal(survey.Id, logs.GetByGuid("late").FormId);
        }
    }
}
