/*
 * Wraps statistics totals and their breakdown under the stats_response root element and contract
 * name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "stats_response", Namespace = "")]
	[DataContract(Name = "stats_response")]
	public class GetStatisticsResponse : Response<GetStatisticsResult>
	{
	}

}
