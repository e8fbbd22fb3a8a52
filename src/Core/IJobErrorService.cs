/*
 * Adds, updates, removes and fetches JobError records, and lists the errors of one document within
 * one job.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IJobErrorService
    {
        bool AddJobError(JobError item);

        bool RemoveJobError(JobError item);

        bool UpdateJobError(JobError item);

        JobError GetJobError(decimal id);

        JobError[] GetJobDocumentErrors(decimal jobId, decimal originalDocId);
    }
}

