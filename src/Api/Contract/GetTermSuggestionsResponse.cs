/*
 * Wraps term suggestions under the suggestions_response root element and data-contract name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "suggestions_response", Namespace = "")]
	[DataContract(Name = "suggestions_response")]
	public class GetTermSuggestionsResponse : Response<GetTermSuggestionsResult>
	{
	}

}
