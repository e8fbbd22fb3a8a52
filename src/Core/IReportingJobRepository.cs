/*
 * Adds to the generic ReportingJob repository a lookup and a removal by job key, and a list of
 * suspended reporting jobs.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IReportingJobRepository : IRepository<ReportingJob>
    {
        ReportingJob GetReportingJobByJobId(decimal jobId);

        bool RemoveReportingJob(decimal jobId);

        ReportingJob[] GetSuspendedReporingJobs();
    }
}

