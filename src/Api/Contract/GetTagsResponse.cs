/*
 * Wraps a document's tags under the tags_response root with no XML namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "tags_response", Namespace = "")]
	[DataContract(Name = "tags_response")]
	public class GetTagsResponse : Response<GetTagsResult>
	{
	}
}
