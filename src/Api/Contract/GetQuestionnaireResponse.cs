/*
 * Wraps one questionnaire result under the questionnaire_response root, with the XML root in no
 * namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "questionnaire_response", Namespace = "")]
	[DataContract(Name = "questionnaire_response")]
	public class GetQuestionnaireResponse : Response<GetQuestionnaireResult>
	{
	}
}
