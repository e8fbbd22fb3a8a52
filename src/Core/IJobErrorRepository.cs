/*
 * Adds to the generic JobError repository a lookup of errors by job key and document key.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IJobErrorRepository : IRepository<JobError>
    {
        JobError[] GetJobDocumentErrors(decimal jobId, decimal originalDocId);
    }
}

