/*
 * Tests the envelope repository's queries on a fresh store per test. These cover loading an
 * envelope with its full graph, lookups by guid, recipient and status, and name checks with
 * unique-name generation. They also cover paged and filtered listing per user, distinct created
 * and updated dates, and the time-based expiry and reminder selections. Envelopes are built in
 * memory, saved through one repository instance and read back through another opened on the same
 * store.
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
    public class EnvelopeTests
    {
        readonly string _store = NewStore();

        /// <summary>
        /// UpdatedDateTime is one day after created, which is why updated dates below come out one
        /// date later than created dates.
        /// </summary>
        static SignatureEnvelope Envelope(string name, EnvelopeStatus status, DateTime created, long userId = 7)
        {
            return new SignatureEnvelope { Guid = Guid.NewGuid().ToString("N"), UserId = userId, UserGuid = "u" + userId, Name = name,
                StatusId = (short)status, CreatedDateTime = created, UpdatedDateTime = created.AddDays(1), StatusDateTime = created };
        }

        /// <summary>
        /// The optional time sets both StatusDateTime and NotificationDateTime, defaulting to Day;
        /// the expiry test counts its minutes from these.
        /// </summary>
        static SignatureEnvelopeRecipient Recipient(string email, int status = 1, DateTime? at = null)
        {
            return new SignatureEnvelopeRecipient { Guid = Guid.NewGuid().ToString("N"), Email = email, StatusId = status,
                StatusDateTime = at ?? Day, NotificationDateTime = at ?? Day };
        }

        SignatureEnvelopeRepository Repo()
        {
            return new SignatureEnvelopeRepository(Open(_store));
        }

        [Fact]
        public void Envelope_IsFoundWithItsGraphByIdGuidRecipientAndStatus()
        {
            var e = Envelope("Contract", EnvelopeStatus.Inprogress, Day);
            e.SignatureEnvelopeRecipients.Add(Recipient("bob@x.org"));
            e.SignatureEnvelopeDocuments.Add(new SignatureEnvelopeDocument { OriginalDocumentMD5 = "m1" });
            e.SignatureEnvelopeTags.Add(new SignatureEnvelopeTag { Name = "hr" });
            var widget = new SignatureEnvelopeWidget { SignatureDocumentWidget = new SignatureDocumentWidget { SignatureWidget = new SignatureWidget() } };
            widget.SignatureEnvelopeWidgetExports.Add(new SignatureEnvelopeWidgetExport());
            widget.SignatureDocumentWidgetsExports.Add(new SignatureDocumentWidgetsExport { SignatureExportPage = new SignatureExportPage() });
            e.SignatureEnvelopeWidgets.Add(widget);
            Assert.True(Repo().Add(e));

            var repo = Repo();
            var got = repo.Get(e.Id);
            Assert.Equal("bob@x.org", got.SignatureEnvelopeRecipients.Single().Email);
            Assert.Equal("m1", got.SignatureEnvelopeDocuments.Single().OriginalDocumentMD5);
            Assert.Equal("hr", got.SignatureEnvelopeTags.Single().Name);
            var byGuid = repo.GetByGuid(e.Guid).SignatureEnvelopeWidgets.Single();
            Assert.NotNull(byGuid.SignatureDocumentWidget.SignatureWidget);
            Assert.NotNull(byGuid.SignatureDocumentWidgetsExports.Single().SignatureExportPage);
            Assert.Single(byGuid.SignatureEnvelopeWidgetExports);
            // With user id -1 the envelope is found through the recipient's email; status string
            // "1" matches the recipient's default status 1, while "5" matches nothing.
            Assert.Equal(e.Id, repo.GetForRecipient(-1, "bob@x.org", "1", 1, 10).Entities.Single().Id);
            Assert.Empty(repo.GetForRecipient(-1, "bob@x.org", "5", 1, 10).Entities);
            Assert.Equal(e.Id, repo.GetByStatus(EnvelopeStatus.Inprogress).ToArray().Single().Id);
            Assert.Empty(repo.GetByStatus(EnvelopeStatus.Completed).ToArray());

            Assert.True(repo.IsEnvelopeNameExists(7, "Contract"));
            // Passing the envelope's own id leaves it out of the check, so its name is not counted
            // as taken; user 8 has no envelope of that name.
            Assert.False(repo.IsEnvelopeNameExists(7, "Contract", e.Id));
            Assert.False(repo.IsEnvelopeNameExists(8, "Contract"));
            Assert.True(repo.AddEnvelopeRecipient(got, Recipient("ann@x.org")));
            Assert.Equal(2, Repo().Get(e.Id).SignatureEnvelopeRecipients.Count);
            // Distinct dates drop the time of day: created at Day gives Day.Date, and updated one
            // day later gives the following date.
            Assert.Equal(new[] { Day.Date }, repo.GetCreatedDatesDistinctByUserGuid("u7", EnvelopeStatus.Inprogress));
            Assert.Equal(new[] { Day.Date.AddDays(1) }, repo.GetUpdatedDatesDistinctByUserGuid("u7", EnvelopeStatus.Inprogress));
            Assert.Empty(repo.GetCreatedDatesDistinctByUserGuid("u7", EnvelopeStatus.Draft));
        }

        [Fact]
        public void GetForUser_FiltersByStatusDateDocumentRecipientNameTag_PagesAndOrdersByNamedField()
        {
            var alpha = Envelope("Alpha", EnvelopeStatus.Inprogress, Day);
            alpha.SignatureEnvelopeDocuments.Add(new SignatureEnvelopeDocument { OriginalDocumentMD5 = "m1" });
            alpha.SignatureEnvelopeRecipients.Add(Recipient("r@x.org"));
            alpha.SignatureEnvelopeTags.Add(new SignatureEnvelopeTag { Name = "t1" });
            // Day's 15:30 plus a day less 15 hours lands at 00:30 on the next date, so the date
            // filter below drops Beta, while Gamma, created at midnight of Day's date, stays.
            var beta = Envelope("Beta", EnvelopeStatus.Completed, Day.AddDays(1).AddHours(-15));
            var gamma = Envelope("Gamma", EnvelopeStatus.Canceled, Day.Date);
            // Shared is owned by user 9 but has a recipient with user id 7, and is expected in
            // user 7's listing; with user id -1 it is found by that recipient's email instead.
            var shared = Envelope("Shared", EnvelopeStatus.Inprogress, Day, 9);
            shared.SignatureEnvelopeRecipients.Add(new SignatureEnvelopeRecipient { Guid = "s", UserId = 7, Email = "me@x.org", StatusDateTime = Day });
            Repo().Add(new[] { alpha, beta, gamma, shared });
            var repo = Repo();

            Func<string, string, string, string, string, string, string[]> names = (status, md5, recipient, date, name, tag) =>
                repo.GetForUser(7, "", status, 1, 10, md5, recipient, date, name, tag).Entities.Select(x => x.Name).OrderBy(x => x).ToArray();
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Shared" }, names(null, null, null, null, null, null));
            Assert.Equal(new[] { "Beta" }, names("5", null, null, null, null, null));
            // The expected set for "-3" differs from the unfiltered one only by leaving out Gamma.
            Assert.Equal(new[] { "Alpha", "Beta", "Shared" }, names("-3", null, null, null, null, null));
            Assert.Equal(new[] { "Alpha", "Gamma", "Shared" }, names(null, null, null, Day.ToString("yyyy-MM-dd"), null, null));
            Assert.Equal(new[] { "Alpha" }, names(null, "m1", null, null, null, null));
            Assert.Equal(new[] { "Alpha" }, names(null, null, "r@x.org", null, null, null));
            // The name filter matches a substring: "amm" occurs only in Gamma.
            Assert.Equal(new[] { "Gamma" }, names(null, null, null, null, "amm", null));
            Assert.Equal(new[] { "Alpha" }, names(null, null, null, null, null, "t1"));
            Assert.Equal(new[] { "Shared" }, repo.GetForUser(-1, "me@x.org", null, 1, 10, null, null, null).Entities.Select(x => x.Name));

            // Sorted by name, Alpha, Beta and Gamma fill page 1 of size 3, so page 2 holds Shared;
            // Count is the total of all four matches, not the page length.
            var page = repo.GetForUser(7, "", null, 2, 3, null, null, null, orderBy: "Name");
            Assert.Equal(4, page.Count);
            Assert.Equal(new[] { "Shared" }, page.Entities.Select(x => x.Name));
            // Page 9 is past the end, yet the last page is expected back rather than an empty one.
            Assert.Equal(new[] { "Shared" }, repo.GetForUser(7, "", null, 9, 3, null, null, null, orderBy: "Name").Entities.Select(x => x.Name));
            Assert.Equal(new[] { "Shared", "Gamma" }, repo.GetForUser(7, "", null, 1, 2, null, null, null, orderBy: "Name", orderAsc: false).Entities.Select(x => x.Name));
            Assert.Empty(repo.GetForUser(7, "", "4", 1, 10, null, null, null).Entities);
        }

        [Fact]
        public void ExpiryAndReminders_CountDaysAsMinutesFromTheStatusOrNotificationTime()
        {
            // ExpireTime 2.5 days is 2.5 × 1440 = 3600 minutes, so Due, created 3600 minutes
            // before Day, reaches expiry exactly at Day; Early, created 3599 minutes before, is
            // one minute short.
            var due = Envelope("Due", EnvelopeStatus.Inprogress, Day.AddMinutes(-3600));
            due.ExpireTime = 2.5m; due.StepExpireTime = 1; due.ReminderTime = 0.5m;
            // StepExpireTime 1 is 1440 minutes, reached by waiting's notification time exactly at
            // Day; fresh, only 719 minutes back, is not.
            var waiting = Recipient("w@x.org", 1, Day.AddMinutes(-1440));
            var fresh = Recipient("f@x.org", 1, Day.AddMinutes(-719));
            due.SignatureEnvelopeRecipients.Add(waiting);
            due.SignatureEnvelopeRecipients.Add(fresh);
            due.SignatureEnvelopeRecipients.Add(Recipient("s@x.org", 4, Day.AddDays(-9)));
            var early = Envelope("Early", EnvelopeStatus.Inprogress, Day.AddMinutes(-3599));
            early.ExpireTime = 2.5m;
            early.SignatureEnvelopeRecipients.Add(Recipient("e@x.org", 1, Day.AddDays(-9)));
            // Demo, Signed and Done are long overdue by their settings, yet none is expected to
            // expire: Demo has IsDemo set, Signed's only recipient has status 4, and Done is
            // Completed.
            var demo = Envelope("Demo", EnvelopeStatus.Inprogress, Day.AddDays(-9));
            demo.IsDemo = true; demo.ExpireTime = 1; demo.StepExpireTime = 1; demo.ReminderTime = 1;
            demo.SignatureEnvelopeRecipients.Add(Recipient("d@x.org", 1, Day.AddDays(-9)));
            var signed = Envelope("Signed", EnvelopeStatus.Inprogress, Day.AddDays(-9));
            signed.ExpireTime = 1;
            signed.SignatureEnvelopeRecipients.Add(Recipient("g@x.org", 4, Day.AddDays(-9)));
            var done = Envelope("Done", EnvelopeStatus.Completed, Day.AddDays(-9));
            done.ExpireTime = 1; done.StepExpireTime = 1; done.ReminderTime = 1;
            done.SignatureEnvelopeRecipients.Add(Recipient("c@x.org", 1, Day.AddDays(-9)));
            Repo().Add(new[] { due, early, demo, signed, done });
            var repo = Repo();

            Assert.Equal(new[] { "Due" }, repo.GetEnvelopesToExpire(Day).Select(x => x.Name));
            var expiring = repo.GetRecipientsToExpire(Day);
            Assert.Equal(new[] { "w@x.org" }, expiring.Select(x => x.Email));
            Assert.Equal("Due", expiring[0].SignatureEnvelope.Name);
            // One minute after Day, fresh has waited 720 minutes, the 0.5-day reminder interval,
            // so both of Due's pending recipients are due; at Day only waiting is.
            Assert.Equal(new[] { "f@x.org", "w@x.org" }, repo.GetRecipientsToRemind(Day.AddMinutes(1)).Select(x => x.Email).OrderBy(x => x));
            Assert.Equal(new[] { "w@x.org" }, repo.GetRecipientsToRemind(Day).Select(x => x.Email));
        }

        [Fact]
        public void UniqueEnvelopeName_NumbersAfterADot()
        {
            var repo = Repo();
            repo.Add(new[] { Envelope("Deal", EnvelopeStatus.Draft, Day), Envelope("Deal.4", EnvelopeStatus.Draft, Day), Envelope("Deal", EnvelopeStatus.Draft, Day, 8), Envelope("Memo", EnvelopeStatus.Draft, Day), Envelope("Memo2", EnvelopeStatus.Draft, Day) });
            var own = Envelope("Lone", EnvelopeStatus.Draft, Day);
            repo.Add(own);
            // User 7 has Deal and Deal.4, so the number after the highest dotted suffix gives
            // Deal.5; user 8's Deal is not counted, and an unused name like Fresh comes back
            // unchanged.
            Assert.Equal("Deal.5", repo.GetUniqueEnvelopeName(7, "Deal", -1));
            Assert.Equal("Fresh", repo.GetUniqueEnvelopeName(7, "Fresh", -1));
            // "Memo2" is another name, not a numbered copy of "Memo"
            Assert.Equal("Memo.1", repo.GetUniqueEnvelopeName(7, "Memo", -1));
            // Passing the envelope's own id excludes it, so its current name is free; with -1 the
            // name is taken and gets .1.
            Assert.Equal("Lone", repo.GetUniqueEnvelopeName(7, "Lone", own.Id));
            Assert.Equal("Lone.1", repo.GetUniqueEnvelopeName(7, "Lone", -1));
        }
    }
}
