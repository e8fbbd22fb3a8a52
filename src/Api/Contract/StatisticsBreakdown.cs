/*
 * Per-year statistics keyed by year number, filled month by month through Add.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary> 
    /// Represents a per-year breakdown
    /// </summary>
    [CollectionDataContract(Name = "breakdown")]
    [Serializable()]
    public class StatisticsBreakdown : Dictionary<int, YearlyStatistics>
    {
        public void Add(int year, int month, MonthlyStatistics stats)
        {
            // Creates the year entry on first use so the lookup below cannot miss; Add(1, 3, s) on
            // an empty breakdown adds key 1, then assigns s at index 3 of that year's entry.
            if (!this.ContainsKey(year))
            {
                this[year] = new YearlyStatistics(year);
            }
            this[year][month] = stats;
        }
    }
}
