using System.Data;
using System.Linq;
using Groupdocs.Core.Exceptions;
using Groupdocs.Data;

namespace Groupdocs.Core
{
	/// <summary>
	/// SystemStatistics repository methods
	/// </summary>
	public class SystemStatisticsRepository : EntitiesRepository<SystemStatistics>, ISystemStatisticsRepository
	{
		/// <summary>
		/// Initializes a new instance of the SystemStatisticsRepository class.
		/// </summary>
		/// <param name="context">Context to use.</param> 
		public SystemStatisticsRepository(IWelletraDb context) : base(context)
		{
		}

		/// <summary>
		/// Returns all system statistics records.
		/// </summary>
		/// <returns>Returns all system statistics records.</returns>
		public SystemStatistics[] Get()
		{
			// Loads every statistics row in one call. A store failure surfaces as
			// GroupdocsCoreException wrapping the DataException.
			try
			{
				return _objectSet.ToArray();
			}
			catch (DataException err)
			{
				throw new GroupdocsCoreException(Resources.ErrorRepositorySystemStatisticsService, err);
			}
		}
	}
}
