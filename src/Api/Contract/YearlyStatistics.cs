using System;
using System.Collections.Generic;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// The months of one year in a StatisticsBreakdown, keyed by month
    /// </summary>
    [Serializable()]
    public class YearlyStatistics : Dictionary<int, MonthlyStatistics>
    {
        public YearlyStatistics(int year)
        {
            this.Year = year;
        }

        public int Year { get; set; }
    }
}
