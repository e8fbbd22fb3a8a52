/*
 * Wraps the states result under the states_response root with no XML namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "states_response", Namespace = "")]
	[DataContract(Name = "states_response")]
	public class GetStatesResponse : Response<GetStatesResult>
	{
	}
}
