/*
 * Repository contract adding a parameterless query that returns system statistics records as an
 * array.
 */
namespace Groupdocs.Core
{
	using Groupdocs.Data;

	public interface ISystemStatisticsRepository: IRepository<SystemStatistics>
	{
		SystemStatistics[] Get();
	}
}
