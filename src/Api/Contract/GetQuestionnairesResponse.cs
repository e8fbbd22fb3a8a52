/*
 * Wraps a questionnaire list under the docquestionnaires_response root element and data-contract
 * name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "docquestionnaires_response", Namespace = "")]
	[DataContract(Name = "docquestionnaires_response")]
	public class GetQuestionnairesResponse : Response<GetQuestionnairesResult>
	{
	}
}
