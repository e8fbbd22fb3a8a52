/*
 * Tests the job repository on a store shared by both tests. The first test seeds four jobs for one
 * user that differ in status, priority, scheduled and requested time and action bits. It links a
 * document and a data source to one of those jobs and checks each query against the seeded values.
 * The second test checks job errors written by two routes, and the attempt, suspend and remove
 * cycle of a reporting job.
 */
using System;
using System.Linq;
using Groupdocs.Common;
using Groupdocs.Core;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Xunit;

namespace Enterprise.Tests.Documents
{
    public class JobsQueueTests
    {
        private const string Store = "Data Source=JobsQueueTests";

        [Fact]
        public void JobsAreQueuedFoundPagedAndCounted()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = Seed.User(db, "queue@jobs.test");
                var jobs = new JobRepository(db);
                var now = DateTime.UtcNow;
                var day = new DateTime(2026, 2, 10, 15, 30, 0);
                // soon was due two hours ago and has the lowest priority. urgent has no scheduled
                // time, later is due in five hours, and running is in progress with both action
                // bits set. The requested times fall on day, on day three hours later, on day+1
                // and on day+2.
                var soon = new Job { UserId = user.Id, Name = "Convert invoices", Guid = "g-soon", Status = (int)JobStatus.Scheduled, Priority = 1, ScheduledTime = now.AddHours(-2), RequestedTime = day };
                var urgent = new Job { UserId = user.Id, Name = "Rotate scans", Guid = "g-urgent", Status = (int)JobStatus.Scheduled, Priority = 5, RequestedTime = day.AddHours(3), ActionsMask = (int)JobActions.RotateCompleted };
                var later = new Job { UserId = user.Id, Name = "convert later", Status = (int)JobStatus.Scheduled, Priority = 9, ScheduledTime = now.AddHours(5), RequestedTime = day.AddDays(1) };
                var running = new Job { UserId = user.Id, Name = "running", Status = (int)JobStatus.Inprogress, ScheduledTime = now.AddMinutes(-5), RequestedTime = day.AddDays(2), ActionsMask = (int)(JobActions.ConvertCompleted | JobActions.RotateCompleted) };
                Assert.True(jobs.Add(new[] { soon, urgent, later, running }));

                var document = Seed.Document("scan.pdf", null);
                new DocumentService(new DocumentRepository(db)).AddDocument(document);
                var jobDocument = new JobDocument { JobId = soon.Id, DocumentId = document.Id, IsOutput = false };
                Assert.True(jobs.AddJobDocument(jobDocument));
                var dataSource = new DataSource();
                // The data source is saved on its own first, so that it has an Id for the link row
                // to refer to.
                db.DataSources.AddObject(dataSource);
                db.SaveChanges();
                Assert.True(jobs.AddJobDocumentDataSource(new JobDocumentDataSource { DataSourceId = dataSource.Id, JobId = soon.Id, DocumentId = document.Id }));
                Assert.True(new DocumentRepository(db).HasJobDocumentDataSource(soon.Id, document.Id));
                jobDocument.OutputFormats = "png";
                Assert.True(jobs.UpdateJobDocument(jobDocument));
                Assert.Equal("png", jobs.GetJobDocument(soon.Id, document.Id).OutputFormats);
                // No link joins urgent to the document, and the lookup throws instead of returning
                // null.
                Assert.Throws<GroupdocsCoreException>(() => jobs.GetJobDocument(urgent.Id, document.Id));

                // soon is the first pending job, yet urgent heads the pending list. later, due in
                // five hours, is in neither, and a limit of 1 keeps only urgent.
                Assert.Equal(soon.Id, jobs.GetFirstPendingJob().Id);
                Assert.Equal(new[] { urgent.Id, soon.Id }, jobs.GetPendingJobs().Select(j => j.Id));
                Assert.Equal(urgent.Id, jobs.GetPendingJobs(1).Single().Id);
                // The expected order follows Priority from high to low (9, 5, 1), then running,
                // which sets none.
                Assert.Equal(new[] { later.Id, urgent.Id, soon.Id, running.Id }, jobs.GetJobs(new[] { JobStatus.Scheduled, JobStatus.Inprogress }).Select(j => j.Id));
                // With a one-minute threshold, soon (2 h ago) and running (5 min ago) qualify.
                // urgent has no scheduled time and later lies ahead. The order is not fixed, so
                // the ids are sorted.
                Assert.Equal(new[] { soon.Id, running.Id }, jobs.GetHungJobs(TimeSpan.FromMinutes(1)).Select(j => j.Id).OrderBy(i => i));
                Assert.Equal(3, jobs.GetJobCount(JobStatus.Scheduled));
                Assert.Equal(4, jobs.GetJobCount(JobStatus.Scheduled, JobStatus.Inprogress));

                // day minus 10 hours is still the same calendar day. Only the two jobs requested
                // that day return, newest request first, so the filter matches a date, not a lower
                // bound.
                var onDay = jobs.GetJobs(user.Id, 0, 10, day.AddHours(-10), null);
                Assert.Equal(new[] { urgent.Id, soon.Id }, onDay.Entities.Select(j => j.Id));
                // The second and third arguments act as skip and take. The scheduled jobs by
                // descending priority are later, urgent, soon; skipping 1 and taking 2 leaves
                // urgent and soon, while Count stays 3.
                var paged = jobs.GetJobs(user.Id, 1, 2, null, new[] { JobStatus.Scheduled }, orderBy: "Priority", orderAsc: false);
                Assert.Equal(3, paged.Count);
                Assert.Equal(new[] { urgent.Id, soon.Id }, paged.Entities.Select(j => j.Id));
                // Only running has the ConvertCompleted bit. Excluding RotateCompleted leaves soon
                // and later, and the name filter ignores case and matches part of a name.
                Assert.Equal(running.Id, jobs.GetJobs(user.Id, 0, 10, null, null, JobActions.ConvertCompleted).Entities.Single().Id);
                Assert.Equal(2, jobs.GetJobs(user.Id, 0, 10, null, null, excludeActions: JobActions.RotateCompleted).Count);
                Assert.Equal(new[] { later.Id, soon.Id }, jobs.GetJobs(user.Id, 0, 10, null, null, jobName: "CONVERT").Entities.Select(j => j.Id));
                // Dates are distinct days, newest first; soon and urgent share one day, which
                // gives three entries.
                Assert.Equal(new[] { day.AddDays(2).Date, day.AddDays(1).Date, day.Date }, jobs.GetRequestedDatesDistinctByUserGuid(user.Guid, null));

                // a job not completed lists its input documents
                Assert.Equal(document.Id, jobs.GetJobDocuments(user.Id, 0, 10).Entities.Single().DocumentId);

                // GetJob finds a job by Guid; GetJobByName ignores case.
                Assert.Equal("Rotate scans", jobs.GetJob("g-urgent").Name);
                Assert.Equal(soon.Id, jobs.GetJobByName(user.Id, "convert INVOICES").Id);
                // RefreshJob reloads the entity from the store and drops the unsaved Name change.
                var detached = jobs.GetJobs(JobStatus.Inprogress).Single();
                detached.Name = "changed";
                jobs.RefreshJob(detached);
                Assert.Equal("running", detached.Name);
                // Deleting the only job-document link empties the listing.
                Assert.True(jobs.DeleteJobDocument(jobDocument));
                Assert.Empty(jobs.GetJobDocuments(user.Id, 0, 10).Entities);
            }
        }

        [Fact]
        public void JobErrorsAndReportingJobs()
        {
            using (var db = new WelletraDb(Store))
            {
                var user = Seed.User(db, "errors@jobs.test");
                var jobs = new JobRepository(db);
                var job = new Job { UserId = user.Id, Name = "failing" };
                jobs.Add(job);
                var document = Seed.Document("broken.doc", null);
                new DocumentService(new DocumentRepository(db)).AddDocument(document);

                // One error goes in through the job repository and one through the error service.
                // Both are read back for the same job and document, in no fixed order.
                Assert.True(jobs.AddJobError(new JobError { JobId = job.Id, OriginalDocumentId = document.Id, ErrorCode = 3 }));
                var errors = new JobErrorService(new JobErrorRepository(db));
                Assert.True(errors.AddJobError(new JobError { JobId = job.Id, OriginalDocumentId = document.Id, ErrorCode = 4, ExpectedFormat = "pdf" }));
                Assert.Equal(new[] { 3, 4 }, errors.GetJobDocumentErrors(job.Id, document.Id).Select(e => e.ErrorCode).OrderBy(c => c));
                Assert.Equal(2, jobs.GetJobErrors(job.Id).Length);
                // A document id of 0 is rejected with an exception, not an empty result.
                Assert.Throws<ArgumentOutOfRangeException>(() => errors.GetJobDocumentErrors(job.Id, 0));

                var reporting = new ReportingJobService(new ReportingJobRepository(db));
                var report = new ReportingJob { JobId = job.Id };
                Assert.True(reporting.AddReportingJob(report));
                // Two increments on the real job give a count of 2. The increment for a job id
                // with no reporting row does not throw.
                reporting.IncrementAttemptsCount(job.Id);
                reporting.IncrementAttemptsCount(job.Id);
                reporting.IncrementAttemptsCount(job.Id + 1000);
                Assert.Equal(2, reporting.GetReportingJobByJobId(job.Id).AttemptsCount);
                // A job is listed as suspended only after SuspendReportingJob, which takes the
                // entity fetched by its own Id.
                Assert.Empty(reporting.GetSuspendedReporingJobs());
                Assert.True(reporting.SuspendReportingJob(reporting.GetReportingJob(report.Id)));
                Assert.Equal(report.Id, reporting.GetSuspendedReporingJobs().Single().Id);
                // Removal goes by job id, and after it the lookup by job id returns null.
                Assert.True(reporting.RemoveReportingJob(job.Id));
                Assert.Null(reporting.GetReportingJobByJobId(job.Id));
            }
        }
    }
}
