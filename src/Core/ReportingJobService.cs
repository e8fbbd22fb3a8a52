using System;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// Represents reporing jobs service
	/// </summary>
	public class ReportingJobService : ServiceBase<IReportingJobRepository>, IReportingJobService
	{
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportingJobService"/> class.
		/// </summary>
		/// <param name="repository">The repository to work with</param>
		public ReportingJobService(IReportingJobRepository repository)
			: base(repository)
		{ 
		}

		#endregion

		#region IReportingJobService Members

		/// <summary>
		/// Adds the reporting job
		/// </summary>
		/// <param name="rptJob">The job to add</param>
		/// <returns>Method returns true if reporting job is successfully added. Otherwise it is false</returns>
		public bool AddReportingJob(ReportingJob rptJob)
		{
			if (rptJob == null)
			{
				throw new ArgumentNullException("rptJob");
			}

			return _repository.Add(rptJob);
		}

		/// <summary>
		/// Removes the reporting job
		/// </summary>
		/// <param name="rptJob">The job to remove</param>
		/// <returns>Method returns true if reporting job is successfully removed from repository. Otherwise it is false</returns>
		public bool RemoveReportingJob(ReportingJob rptJob)
		{
			if (rptJob == null)
			{
				throw new ArgumentNullException("rptJob");
			}

			return _repository.Remove(rptJob);
		}

		/// <summary>
		/// Updates the reporting job data
		/// </summary>
		/// <param name="rptJob">The job to update</param>
		/// <returns>Method returns true if reporting job is successfully updated. Otherwise it is false</returns>
		public bool UpdateReportingJob(ReportingJob rptJob)
		{
			if (rptJob == null)
			{
				throw new ArgumentNullException("rptJob");
			}

			return _repository.Update(rptJob);
		}

		/// <summary>
		/// Gets the reporting job
		/// </summary>
		/// <param name="id">The id of reporting job</param>
		/// <returns>Reporting job</returns>
		public ReportingJob GetReportingJob(decimal id)
		{
			// Looks up by primary key, whereas GetReportingJobByJobId below searches the JobId
			// column.
			return _repository.Get(id);
		}

		/// <summary>
		/// Gets Reporting job by Job Id
		/// </summary>
		/// <param name="jobId">The Job Id</param>
		/// <returns>Resporting job by given job id</returns>
		public ReportingJob GetReportingJobByJobId(decimal jobId)
		{
			return _repository.GetReportingJobByJobId(jobId);
		}

		/// <summary>
		/// Removes reseporting job by id
		/// </summary>
		/// <param name="jobId">The Job Id</param>
		/// <returns>true if succeced</returns>
		public bool RemoveReportingJob(decimal jobId)
		{
			// Removes by JobId; the overload above removes a given entity instead.
			return _repository.RemoveReportingJob(jobId);
		}
		
		/// <summary>
		/// increments the attempts counter for report job
		/// </summary>
		/// <param name="jobId">The Job Id</param>
		public void IncrementAttemptsCount(decimal jobId)
		{
			// Locates the job by JobId, not by primary key.
			ReportingJob job = this.GetReportingJobByJobId(jobId);

			// An unknown jobId is silently ignored: nothing is created and nothing is reported.
			if (job != null)
			{
				job.AttemptsCount += 1;

				// Persists through UpdateReportingJob, so its null guard applies. The update
				// result is discarded.
				this.UpdateReportingJob(job);
			}
		}
		
		/// <summary>
		/// Suspends the reporting job
		/// </summary>
		/// <param name="rptJob">The job to suspend</param>
		/// <returns>Method returns true if reporting job is successfully suspended. Otherwise it is false</returns>
		public bool SuspendReportingJob(ReportingJob rptJob)
		{
			if (rptJob == null)
			{
				throw new ArgumentNullException("rptJob");
			}

			// The flag is set on the caller's instance before the update. It therefore stays true
			// on that object even if the update returns false.
			rptJob.Suspended = true;

			return UpdateReportingJob(rptJob);
		}

		/// <summary>
		/// Gets suspended report jobs
		/// </summary>
		/// <returns>suspended report jobs </returns>
		public ReportingJob[] GetSuspendedReporingJobs()
		{
			// Returns only jobs whose Suspended value is true; null counts as not suspended.
			return _repository.GetSuspendedReporingJobs();
		}

		#endregion
	}
}
