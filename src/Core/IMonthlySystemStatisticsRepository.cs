/*
 * Extends the generic monthly system statistics repository with a parameterless call returning
 * those records as an array.
 */
using Groupdocs.Data;

namespace Groupdocs.Core
{
    public interface IMonthlySystemStatisticsRepository : Groupdocs.Data.IRepository<MonthlySystemStatistics>
    {
        MonthlySystemStatistics[] Get();
    }

}
