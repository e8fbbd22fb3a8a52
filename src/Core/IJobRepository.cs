/*
 * Extends the generic Job repository with job-document links, data sources and errors. Lookups
 * work by key, by guid, or by user and name. Queue queries work by status, pending state or hang
 * timeout, and there are paged user listings and counts.
 */
using Groupdocs.Common;
using Groupdocs.Data;
using System;

namespace Groupdocs.Core
{
    public interface IJobRepository : IRepository<Job>
    {
        bool AddJobDocument(JobDocument jobDocument);

        bool AddJobDocumentDataSource(JobDocumentDataSource jobDocumentDataSource);

        bool UpdateJobDocument(JobDocument jobDocument);

        bool DeleteJobDocument(JobDocument jobDocument);

        bool AddJobError(JobError jobError);

        JobError[] GetJobErrors(decimal jobId);

        Job GetJob(decimal jobId);

        Job GetJobByName(long userId, string name);

        /// <summary>
        /// A string argument or a null literal binds to this overload; a decimal or an integer
        /// binds to the key overload.
        /// </summary>
        Job GetJob(string jobGuid);

        JobDocument GetJobDocument(decimal jobId, decimal documentId);

        Job GetFirstPendingJob();

        Job[] GetJobs(JobStatus status);

        Job[] GetJobs(JobStatus[] statuses);

        Job[] GetHungJobs(TimeSpan timeout);

        Job[] GetPendingJobs(int count = -1);

        /// <summary>
        /// The optional values, such as JobActions.None, come from this interface when the method
        /// is called through it, not from an implementation's own defaults.
        /// </summary>
        PagedResult<Job> GetJobs(long userId, int index, int count, DateTime? date, JobStatus[] statuses, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None, string jobName = null, string orderBy = null, bool orderAsc = true);

        PagedResult<JobDocument> GetJobDocuments(long userId, int index, int count, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None, string orderBy = null, bool orderAsc = true);

        void RefreshJob(Job job);

        DateTime[] GetRequestedDatesDistinctByUserGuid(string guid, JobStatus[] statuses, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None);

        /// <summary>
        /// Because the parameter is params, the method can be called with no statuses, which passes
        /// an empty array.
        /// </summary>
        int GetJobCount(params JobStatus[] statuses);
    }
}

