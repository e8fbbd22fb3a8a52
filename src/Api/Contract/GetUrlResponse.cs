/*
 * Wraps a single URL result under the url_response root element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "url_response", Namespace = "")]
	[DataContract(Name = "url_response")]
	public class GetUrlResponse : Response<GetUrlResult>
	{
	}
}
