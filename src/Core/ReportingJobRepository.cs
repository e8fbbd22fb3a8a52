using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Represents the object to work with reporting jobs table
	/// </summary>
	public class ReportingJobRepository : EntitiesRepository<ReportingJob>, IReportingJobRepository
	{
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportingJobRepository"/> class.
		/// </summary>
		/// <param name="context">The db context</param>
		public ReportingJobRepository(IWelletraDb context)
			: base(context)
		{
		}

		#endregion

		#region IReportingJobRepository Members

		/// <summary>
		/// Gets Reporting job by Job Id
		/// </summary>
		/// <param name="jobId">The Job Id</param>
		/// <returns>Resporting job by given job id</returns>
		public ReportingJob GetReportingJobByJobId(decimal jobId)
		{
			try
			{
				// Looks up by the JobId column, not by the primary key that Get uses. Returns null
				// when no row matches, and the first row if several do.
				return _context.ReportingJobs.Where(x => x.JobId == jobId).FirstOrDefault();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("GetReportingJobByJobId", err);
			}
		}

		/// <summary>
		/// Removes reseporting job by id
		/// </summary>
		/// <param name="jobId">The Job Id</param>
		/// <returns>true if succeced</returns>
		public bool RemoveReportingJob(decimal jobId)
		{
			try
			{
				// Same JobId lookup as above; the entity found is then removed through the base
				// Remove.
				var rptJob = _context.ReportingJobs.Where(x => x.JobId == jobId).FirstOrDefault();

				return Remove(rptJob);
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("RemoveReportingJob", err);
			}
		}

		/// <summary>
		/// Gets suspended reports job
		/// </summary>
		/// <returns>suspended report jobs </returns>
		public ReportingJob[] GetSuspendedReporingJobs()
		{
			try
			{
				// A null Suspended value counts as not suspended, so only rows explicitly set to
				// true are returned.
				return _context.ReportingJobs.Where(x => (x.Suspended ?? false)).ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException("GetSuspendedReporingJobs", err);
			}
		}

		#endregion
	}
}
