using Groupdocs.Auxiliary;
using Groupdocs.Data;

namespace Groupdocs.Core
{
    /// <summary>
    /// Contains methods for modifying and getting operations with ErrorDocument objects.
    /// </summary>
    public class JobErrorService : ServiceBase<IJobErrorRepository>, IJobErrorService
    {
        /// <summary>
        /// Initializes JobError service.
        /// </summary>
        /// <param name="repository">Repository to use.</param>
        public JobErrorService(IJobErrorRepository repository)
            : base(repository)
        {
        }

        /// <summary>
        /// Stores the job error.
        /// </summary>
        /// <param name="item">Job item.</param>
        /// <returns>Result, that shows that specified item was stored or not.</returns>
        public bool AddJobError(JobError item)
        {
            // A null item is rejected before the repository is called, in add, remove and update
            // alike.
            Throw.IfNull(item, "item");
            return _repository.Add(item);
        }

        /// <summary>
        /// Removes specified job error item.
        /// </summary>
        /// <param name="item">Item to remove.</param>
        /// <returns>Result, that shows that specified item was removed or not.</returns>
        public bool RemoveJobError(JobError item)
        {
            Throw.IfNull(item, "item");
            return _repository.Remove(item);
        }

        /// <summary>
        /// Updates specified item.
        /// </summary>
        /// <param name="item">Item to update.</param>
        /// <returns>Result, that shows that specified item was updated or not.</returns>
        public bool UpdateJobError(JobError item)
        {
            Throw.IfNull(item, "item");
            return _repository.Update(item);
        }

        /// <summary>
        /// Gets job error item by specified id.
        /// </summary>
        /// <param name="id">Item id.</param>
        /// <returns>Retrieved job error item.</returns>
        public JobError GetJobError(decimal id)
        {
            // Ids below 1 are rejected before any database access.
            Throw.IfNotGreater(id, 0, "id");
            return _repository.Get(id);
        }

        /// <summary>
        /// Gets errors that specified job caused while processing specified document.
        /// </summary>
        /// <param name="jobId">Job Id.</param>
        /// <param name="originalDocId">Original document Id.</param>
        /// <returns>List of errors.</returns>
        public JobError[] GetJobDocumentErrors(decimal jobId, decimal originalDocId)
        {
            // Both ids must be positive, so the repository query never runs with a zero or
            // negative key.
            Throw.IfNotGreater(jobId, 0, "jobId");
            Throw.IfNotGreater(originalDocId, 0, "originalDocId");
            return _repository.GetJobDocumentErrors(jobId, originalDocId);
        }
    }
}
