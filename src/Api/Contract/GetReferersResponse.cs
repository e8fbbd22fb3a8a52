/*
 * Wraps a list of referers under the referers_response root, placed in no XML namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "referers_response", Namespace = "")]
	[DataContract(Name = "referers_response")]
	public class GetReferersResponse : Response<GetReferersResult>
	{
	}
}
