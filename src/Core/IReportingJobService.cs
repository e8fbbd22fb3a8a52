/*
 * ReportingJob operations by entity or by job key, with an attempt counter increment and a
 * suspension.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IReportingJobService
    {
        bool AddReportingJob(ReportingJob rptJob);

        bool RemoveReportingJob(ReportingJob rptJob);

        bool UpdateReportingJob(ReportingJob rptJob);

        ReportingJob GetReportingJob(decimal id);

        ReportingJob GetReportingJobByJobId(decimal jobId);

        /// <summary>
        /// A null literal binds to the entity overload instead, since null cannot convert to
        /// decimal.
        /// </summary>
        bool RemoveReportingJob(decimal jobId);

        void IncrementAttemptsCount(decimal jobId);

        bool SuspendReportingJob(ReportingJob rptJob);

        ReportingJob[] GetSuspendedReporingJobs();
    }
}

