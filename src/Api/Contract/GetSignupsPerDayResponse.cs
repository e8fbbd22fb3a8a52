/*
 * Wraps per-day signup figures under the signups_response root, naming its base type by full
 * namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "signups_response", Namespace = "")]
	[DataContract(Name = "signups_response")]
	public class GetSignupsPerDayResponse : Groupdocs.Api.Contract.Response<GetSignupsPerDayResult>
	{
	}

}
