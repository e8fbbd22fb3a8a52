/*
 * Adds, updates and removes SystemStatistics records, and fetches one by decimal key or all
 * through the parameterless overload.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
	public interface ISystemStatisticsService
	{
		bool AddSystemStatistics(SystemStatistics item);
		bool RemoveSystemStatistics(SystemStatistics item);
		bool UpdateSystemStatistics(SystemStatistics item);
		SystemStatistics GetSystemStatistics(decimal id);
		SystemStatistics[] GetSystemStatistics();
	}
}
