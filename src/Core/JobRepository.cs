using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;
using System.Data;
using System.Data.Entity.Core.Objects;

namespace Groupdocs.Core
{
    /// <summary>
    /// Job repository.
    /// </summary>
    public class JobRepository : EntitiesRepository<Job>, IJobRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobRepository"/> class.
        /// </summary>
        /// <param name="context">Database context.</param>
        public JobRepository(IWelletraDb context)
            : base(context)
        {
        }

        #region IJobRepository implementation

        /// <summary>
        /// Adds the job document.
        /// </summary>
        /// <returns><c>true</c>, if job document was added, <c>false</c> otherwise.</returns>
        /// <param name="jobDocument">Job document.</param>
        public bool AddJobDocument(JobDocument jobDocument)
        {
            if (jobDocument == null)
            {
                throw new ArgumentNullException("jobDocument");
            }
            try
            {
                AddAndCommit(this._context.JobDocuments, jobDocument);
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to add job document", exc);
            }
            // This never returns false. Every failure surfaces as an exception, and DataException
            // is wrapped in GroupdocsCoreException.
            return true;
        }

        /// <summary>
        /// Adds the job document data source.
        /// </summary>
        /// <returns><c>true</c>, if job document data source was added, <c>false</c> otherwise.</returns>
        /// <param name="jobDocumentDataSource">Job document data source.</param>
        public bool AddJobDocumentDataSource(JobDocumentDataSource jobDocumentDataSource)
        {
            if (jobDocumentDataSource == null)
            {
                throw new ArgumentNullException("jobDocumentDataSource");
            }
            try
            {
                AddAndCommit(this._context.JobDocumentDataSources, jobDocumentDataSource);
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to add job document data source", exc);
            }
            return true;
        }

        /// <summary>
        /// Updates the job document.
        /// </summary>
        /// <returns><c>true</c>, if job document was updated, <c>false</c> otherwise.</returns>
        /// <param name="jobDocument">Job document.</param>
        public bool UpdateJobDocument(JobDocument jobDocument)
        {
            if (jobDocument == null)
            {
                throw new ArgumentNullException("jobDocument");
            }
            try
            {
                UpdateAndCommit(this._context.JobDocuments, jobDocument);
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to update job document", exc);
            }
            return true;
        }

        /// <summary>
        /// Deletes the job document.
        /// </summary>
        /// <returns><c>true</c>, if job document was deleted, <c>false</c> otherwise.</returns>
        /// <param name="jobDocument">Job document.</param>
        public bool DeleteJobDocument(JobDocument jobDocument)
        {
            if (jobDocument == null)
            {
                throw new ArgumentNullException("jobDocument");
            }
            try
            {
                RemoveAndCommit(this._context.JobDocuments, jobDocument);
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to delete job document", exc);
            }
            return true;
        }

        /// <summary>
        /// Adds the job error.
        /// </summary>
        /// <returns><c>true</c>, if job error was added, <c>false</c> otherwise.</returns>
        /// <param name="jobError">Job error.</param>
        public bool AddJobError(JobError jobError)
        {
            if (jobError == null)
            {
                throw new ArgumentNullException("jobError");
            }
            try
            {
                AddAndCommit(this._context.JobErrors, jobError);
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to add job error", exc);
            }
            return true;
        }

        /// <summary>
        /// Gets the job errors.
        /// </summary>
        /// <returns>The job errors.</returns>
        /// <param name="jobId">Job identifier.</param>
        public JobError[] GetJobErrors(decimal jobId)
        {
            try
            {
                var jobErrors = from e in this._context.JobErrors
                                where e.JobId == jobId
                                select e;
                var retval = jobErrors.ToArray();
                // The errors are detached before they are returned, so changes to them are not
                // tracked by the context.
                DetachAll(this._context.JobErrors, retval);
                return retval;
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Error at getting job errors", exc);
            }
        }

        /// <summary>
        /// Gets the job.
        /// </summary>
        /// <returns>The job.</returns>
        /// <param name="jobId">Job identifier.</param>
        public Job GetJob(decimal jobId)
        {
            return this.Get(jobId);
        }

        /// <summary>
        /// Gets the job by name of the file.
        /// </summary>
        /// <returns>The job by name.</returns>
        /// <param name="userId">User identifier.</param>
        /// <param name="name">Name.</param>
        public Job GetJobByName(long userId, string name)
        {
            if(name == null)
            {
                throw new ArgumentNullException("name");
            }

            try
            {
                return (from j in this._objectSet
                        where
                        j.UserId == userId
                        && j.Name.ToLower() == name.ToLower()
                        select j).FirstOrDefault();
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to get job by name", exc);
            }
        }

        /// <summary>
        /// Gets the job.
        /// </summary>
        /// <returns>The job.</returns>
        /// <param name="jobGuid">Job GUID.</param>
        public Job GetJob(string jobGuid)
        {
            if (jobGuid == null)
            {
                throw new ArgumentNullException("jobGuid");
            }

            try
            {
                // The result is null when no job has this GUID.
                return (from j in this._objectSet
                        where j.Guid == jobGuid
                        select j).FirstOrDefault();
            }
            catch(DataException exc)
            {
                throw new GroupdocsCoreException("Failed to get job by Guid", exc);
            }
        }

        /// <summary>
        /// Gets the job document.
        /// </summary>
        /// <returns>The job document.</returns>
        /// <param name="jobId">Job identifier.</param>
        /// <param name="documentId">Document identifier.</param>
        public JobDocument GetJobDocument(decimal jobId, decimal documentId)
        {
            try
            {
                var jobDocuments = (from d in this._context.JobDocuments
                            where d.JobId == jobId && d.DocumentId == documentId
                            select d).Take(1).ToArray();
                // When nothing matches, the array is empty and indexing it throws. The catch below
                // wraps that, so this method throws rather than returning null.
                return jobDocuments[0];
            }
            catch (Exception exc)
            {
                throw new GroupdocsCoreException("Failed to get job document", exc);
            }
        }

        /// <summary>
        /// Gets the first pending job.
        /// </summary>
        /// <returns>The first pending job.</returns>
        public Job GetFirstPendingJob()
        {
            Job retval = null;
            try
            {
                // This includes jobs scheduled up to a day ahead; the earliest scheduled time in
                // that window comes first. The result is null when none match.
                var nowPlus24H = DateTime.UtcNow.AddDays(1);
                retval = (from j in this._context.Jobs
                          where
                          j.Status == (int)JobStatus.Scheduled
                          && j.ScheduledTime <= nowPlus24H
                          orderby j.ScheduledTime
                          select j).FirstOrDefault();

            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to get any job", exc);
            }
            return retval;
        }

        /// <summary>
        /// Gets the jobs by specified status.
        /// </summary>
        /// <returns>The jobs.</returns>
        /// <param name="status">Status.</param>
        public Job[] GetJobs(JobStatus status)
        {
            try
            {
                var jobs = from j in this._context.Jobs
                           where (j.Status ?? -1) == (int)status
                           select j;
                jobs = from j in jobs
                       orderby j.Priority descending
                       select j;
                var retval = jobs.ToArray();
                // The jobs are detached before they are returned, which is why RefreshJob attaches
                // a job again.
                DetachAll(this._context.Jobs, retval);
                return retval;
            }
            catch (Exception exc)
            {
                // Every exception is wrapped here, not only DataException.
                throw new GroupdocsCoreException("Failed to get jobs by specified status", exc);
            }
        }

        /// <summary>
        /// Gets jobs by specified statuses.
        /// </summary>
        /// <returns>All specified statuses colelcted together.</returns>
        /// <param name="statuses">Statuses.</param>
        public Job[] GetJobs(JobStatus[] statuses)
        {
            var retval = new List<Job>();
            // The result is grouped by status in the order given, with each group sorted by
            // priority; there is no overall ordering. A repeated status returns its jobs twice,
            // and a null array throws.
            foreach (var status in statuses)
            {
                retval.AddRange(this.GetJobs(status));
            }
            return retval.ToArray();
        }

        /// <summary>
        /// Gets hung jobs.
        /// Hung jobs are jobs scheduled for processing more than specified timeout ago.
        /// </summary>
        /// <returns>The hung jobs.</returns>
        /// <param name="timeout">Timeout.</param>
        public Job[] GetHungJobs(TimeSpan timeout)
        {
            // All scheduled and in-progress jobs are loaded, and the age filter runs in memory.
            // Jobs without a ScheduledTime are dropped.
            var jobs = this.GetJobs(new JobStatus[] { JobStatus.Scheduled, JobStatus.Inprogress });
            return jobs.Where(j => j.ScheduledTime.HasValue).Where(j =>
            {
                var scheduledTime = j.ScheduledTime ?? DateTime.Now;
                var now = DateTime.Now;
                // The current time is converted to UTC and compared with ScheduledTime as stored,
                // so ScheduledTime is treated as UTC. For example, a 30-minute timeout, a job
                // scheduled at 10:00 and a current time of 10:30 gives a delta of 30 minutes, so
                // the job is returned.
                var delta = now.ToUniversalTime().Subtract(scheduledTime);
                return delta.TotalMilliseconds >= timeout.TotalMilliseconds;
            }).ToArray();
        }

        /// <summary>
        /// Gets the pending jobs.
        /// Pending jobs are scheduled jobs whose scheduled time has come or is not set.
        /// Jobs are ordered by priority, then by requested time.
        /// </summary>
        /// <returns>The pending jobs.</returns>
        /// <param name="count">Count of jobs to be returned.</param>
        public Job[] GetPendingJobs(int count = -1)
        {
            try
            {
                // This holds the current UTC time. A job with no ScheduledTime is given this same
                // time, so it always counts as due.
                var now = DateTime.UtcNow;
                IQueryable<Job> jobs = from j in this._context.Jobs
                           where
                           (j.Status ?? -1) == (int)JobStatus.Scheduled
                           && now >= (j.ScheduledTime ?? now)
                           orderby j.Priority descending, j.RequestedTime ascending
                           select j;
                // Zero or a negative count, including the default -1, returns every pending job.
                if (count > 0)
                {
                    jobs = jobs.Take(count);
                }
                var retval = jobs.ToArray();
                DetachAll(this._context.Jobs, retval);
                return retval;
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to get pending jobs", exc);
            }
        }

        /// <summary>
        /// Gets the user's jobs.
        /// </summary>
        /// <returns>The jobs.</returns>
        /// <param name="userId">User identifier.</param>
        /// <param name="index">Page index.</param>
        /// <param name="count">Page elements count.</param>
        /// <param name="date">Date.</param>
        /// <param name="statuses">Job statuses.</param>
        /// <param name="actions">Job actions. Only jobs having all these actions will be shown.</param>
        /// <param name="excludeActions">Job actions. Jobs having all these actions will be excluded.</param>
        /// <param name="jobName">Job name.</param>
        /// <param name="orderBy">Order by.</param>
        /// <param name="orderAsc">If set to <c>true</c> order ascending.</param>
        public PagedResult<Job> GetJobs(long userId, int index, int count, DateTime? date, JobStatus[] statuses, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None, string jobName = null, string orderBy = null, bool orderAsc = true)
        {
            try
            {
                var query = from j in this._context.Jobs
                            where j.UserId == userId
                            && ((JobActions)j.ActionsMask & actions) == actions
                            && (excludeActions == JobActions.None || ((JobActions)j.ActionsMask & excludeActions) != excludeActions)
                            select j;
                if (date.HasValue)
                {
                    var theDate = date.Value.Date;
                    query = from j in query
                            where EntityFunctions.TruncateTime(j.RequestedTime) == theDate
                            select j;
                }
                if (statuses != null && statuses.Length > 0)
                {
                    var statusIds = (from s in statuses select Convert.ToInt32(s)).ToList();
                    query = from j in query
                            where statusIds.Contains(j.Status ?? -1)
                            select j;
                }
                if (!string.IsNullOrEmpty(jobName))
                {
                    query = from j in query
                            where j.Name.ToLower().Contains(jobName.ToLower())
                            select j;
                }
                if (!string.IsNullOrEmpty(orderBy))
                {
                    query = orderAsc ? query.OrderBy(orderBy) : query.OrderByDescending(orderBy);
                }
                else
                {
                    // Without orderBy, the newest requests come first.
                    query = from j in query
                            orderby j.RequestedTime descending
                            select j;
                }
                var retval = new PagedResult<Job>();
                // The count is taken before Skip and Take, so it is the total of all matching
                // jobs. index is an item offset, as Skip uses it.
                retval.Count = query.Count();
                retval.Entities = query.Skip(index).Take(count).ToArray();
                return retval;
            }
            catch (Exception exc)
            {
                throw new GroupdocsCoreException("Failed to get user's jobs", exc);
            }
        }

        /// <summary>
        /// Gets the user's job documents: input documents of completed jobs and output documents of jobs not completed.
        /// </summary>
        /// <returns>Job documents.</returns>
        /// <param name="userId">User identifier.</param>
        /// <param name="index">Page index.</param>
        /// <param name="count">Page elements count.</param>
        /// <param name="actions">Job actions (not used).</param>
        /// <param name="excludeActions">Job actions (not used).</param>
        /// <param name="orderBy">Order by (not used).</param>
        /// <param name="orderAsc">Order direction (not used).</param>
        public PagedResult<JobDocument> GetJobDocuments(long userId, int index, int count, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None, string orderBy = null, bool orderAsc = true)
        {
            try
            {
                // A job counts as completed when its ActionsMask holds every bit of at least one
                // of these values.
                var completedActions = new int[] { (int)JobActions.ConvertCompleted, (int)JobActions.RotateCompleted, (int)JobActions.OptimizeCompleted };
                var query = from j in this._context.Jobs
                            join d in this._context.JobDocuments on j.Id equals d.JobId
                            where j.UserId == userId
                            && ((d.IsOutput ?? false) ^ !completedActions.Any(completedAction => (j.ActionsMask & completedAction) == completedAction))
                            select new
                            {
                                JobDocument = d,
                                RequestedTime = j.RequestedTime
                            };
                var retval = new PagedResult<JobDocument>();
                // The total is counted before paging, so it covers every matching document, not
                // just the returned page.
                retval.Count = query.Count();
                // index is passed straight to Skip, so it is an item offset rather than a page
                // number: index 20 and count 10 return items 21 to 30, oldest request first.
                retval.Entities = query.OrderBy(kv => kv.RequestedTime).Skip(index).Take(count).Select(kv => kv.JobDocument).ToArray();
                return retval;

            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to get user's jobs", exc);
            }
        }

        /// <summary>
        /// Refreshs the job.
        /// </summary>
        /// <param name="job">Job.</param>
        public virtual void RefreshJob(Job job)
        {
            if (job == null)
            {
                throw new ArgumentNullException("job");
            }
            // Jobs from the list methods are returned detached, so the job is attached to the
            // context before it is refreshed.
            this.AttachAll(this._context.Jobs, new Job[] { job });
            this.Refresh(job);
        }

        /// <summary>
        /// Gets the requested dates distinct by user GUID.
        /// </summary>
        /// <returns>The requested dates distinct by user GUID.</returns>
        /// <param name="guid">User GUID.</param>
        /// <param name="statuses">Job statuses.</param>
        /// <param name="actions">Job actions. Only jobs having all these actions will be taken.</param>
        /// <param name="excludeActions">Job actions. Jobs having all these actions will be excluded.</param>
        public DateTime[] GetRequestedDatesDistinctByUserGuid(string guid, JobStatus[] statuses, JobActions actions = JobActions.None, JobActions excludeActions = JobActions.None)
        {
            try
            {
                var query = from j in this._context.Jobs
                            where (j.User.Guid == guid)
                            && (j.RequestedTime != null)
                            && ((JobActions)j.ActionsMask & actions) == actions
                            && (excludeActions == JobActions.None || ((JobActions)j.ActionsMask & excludeActions) != excludeActions)
                            select j;
                if (statuses != null && statuses.Length > 0)
                {
                    var statusIds = (from s in statuses select Convert.ToInt32(s)).ToList();
                    query = from j in query
                            where statusIds.Contains(j.Status ?? -1)
                            select j;
                }
                var dates = (from j in query
                            select (DateTime)j.RequestedTime).ToArray();
                // The time of day is dropped, so each calendar day appears once. Days are sorted
                // descending before duplicates are removed.
                return dates.OrderByDescending(d => d.Date).Select(d => d.Date).Distinct().ToArray();
            }
            catch (Exception)
            {
                // Any failure returns an empty array, so a caller sees the same result for an
                // error and for a user with no dates.
                return new DateTime[0];
            }
        }

        /// <summary>
        /// Gets the job count.
        /// </summary>
        /// <returns>The job count.</returns>
        /// <param name="statuses">Parameters.</param>
        public int GetJobCount(params JobStatus[] statuses)
        {
            try
            {
                // An empty status list yields a count of 0. A null array throws before the query
                // runs, and that exception is not wrapped.
                int[] statusIds = (from s in statuses
                                   select (int)s).ToArray();
                var query = from j in this._objectSet
                            where statusIds.Contains(j.Status ?? -1)
                            select j;
                return query.Count();
            }
            catch (DataException exc)
            {
                throw new GroupdocsCoreException("Failed to get job count", exc);
            }
        }

        #endregion
    }
}
