/*
 * Adds a month number to SystemMetrics under the monthly contract name. The only constructor
 * requires that month.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "monthly")]
    public class MonthlyStatistics : SystemMetrics
    {
        public MonthlyStatistics(int month)
        {
            this.Month = month;
        }

        [XmlElement("month")]
        [DataMember(Name = "month")]
        public int Month { get; set; }
    }
}
