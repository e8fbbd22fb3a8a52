/*
 * Wraps questionnaire metadata under the questionnaire_response root, which
 * GetQuestionnaireResponse also uses.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "questionnaire_response", Namespace = "")]
	[DataContract(Name = "questionnaire_response")]
	public class GetQuestionnaireMetadataResponse : Response<GetQuestionnaireMetadataResult>
	{
	}
}
