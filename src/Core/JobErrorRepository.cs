using System.Collections.Generic;
using System.Data;
using System.Linq;
using Groupdocs.Data;
using Groupdocs.Core.Exceptions;

namespace Groupdocs.Core
{
	/// <summary>
	/// Provides methods for operations with <see cref="JobError"/> collection.
	/// </summary>
	public class JobErrorRepository : EntitiesRepository<JobError>, IRepository<JobError>, IJobErrorRepository
	{
		/// <summary>
		/// Initializes repository with specified context.
		/// </summary>
		/// <param name="context">Dynamic data model.</param>
		public JobErrorRepository(IWelletraDb context) : base(context)
		{
		}

		/// <summary>
		/// Gets errors that specified job caused while processing specified document.
		/// </summary>
		/// <param name="jobId">Job Id.</param>
		/// <param name="originalDocId">Original document Id</param>
		/// <returns>List of errors.</returns>
		/// <exception cref="Groupdocs.Core.Exceptions.GroupdocsCoreException">In case of database was broken.</exception>
		public JobError[] GetJobDocumentErrors(decimal jobId, decimal originalDocId)
		{
            try
            {
                // The query is deferred until ToArray runs, which keeps the database call inside
                // this try block.
                IQueryable<JobError> errors =
                    from e in _context.JobErrors
                    where e.JobId == jobId && e.OriginalDocumentId == originalDocId
                    select e;
                // An array is always returned; it is empty when the job has no errors for that
                // document.
                return errors.ToArray();
            }
            catch (DataException dataException)
            {
                // Database failures are rethrown as GroupdocsCoreException, with the DataException
                // kept as the inner exception.
                throw new GroupdocsCoreException(Resources.GetJobErrorsError, dataException);
            }
		}
	}
}
