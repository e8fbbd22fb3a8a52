using Groupdocs.Data;
using System;

namespace Groupdocs.Core
{
	/// <summary>
	/// SystemStatistics service implementation
	/// </summary>
	public class SystemStatisticsService : ServiceBase<ISystemStatisticsRepository>, ISystemStatisticsService
	{
		/// <summary>
		/// Initializes a new instance of the SystemStatisticsService class.
		/// </summary>
		/// <param name="repository">Repository to be used.</param>
		public SystemStatisticsService(ISystemStatisticsRepository repository)
			: base(repository)
		{
		}

		/// <summary>
		/// Statistics are read-only through this service. Add, remove, update and get-by-id always
		/// throw NotSupportedException.
		/// </summary>
		public bool AddSystemStatistics(SystemStatistics item)
		{
			throw new NotSupportedException();
		}

		public bool RemoveSystemStatistics(SystemStatistics item)
		{
			throw new NotSupportedException();
		}

		public bool UpdateSystemStatistics(SystemStatistics item)
		{
			throw new NotSupportedException();
		}

		public SystemStatistics GetSystemStatistics(decimal id)
		{
			throw new NotSupportedException();
		}

		public SystemStatistics[] GetSystemStatistics()
		{
			// Only the parameterless overload reaches the repository.
			return _repository.Get();
		}
	}
}
