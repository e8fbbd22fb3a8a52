/*
 * Result with statistics as string-keyed integer totals and a separate breakdown object.
 */
using System.Collections.Generic;
using Groupdocs.Api.Contract;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
	[DataContract]
	public class GetStatisticsResult : Result
	{
		/// <summary>
		/// Gets or sets totals.
		/// </summary>
		[DataMember(Name = "totals")]
		[XmlElement("totals")]
		public Dictionary<string, int> Totals { get; set; }

		/// <summary>
		/// Held apart from Totals; nothing here checks that the two agree.
		/// </summary>
		[DataMember(Name = "breakdown")]
		[XmlElement("breakdown")]
		public StatisticsBreakdown Breakdown { get; set; }
	}
}
