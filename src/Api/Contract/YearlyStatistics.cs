using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// The months of one year in a StatisticsBreakdown, keyed by month; the year is the key of the breakdown
    /// </summary>
    [CollectionDataContract(Name = "yearly")]
    public class YearlyStatistics : Dictionary<int, MonthlyStatistics>
    {
        public YearlyStatistics()
        {
        }

        public YearlyStatistics(int year)
        {
            this.Year = year;
        }

        public int Year { get; set; }
    }
}
