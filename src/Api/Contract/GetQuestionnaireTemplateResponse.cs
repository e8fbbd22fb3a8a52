/*
 * Wraps template editor fields for a questionnaire document under the get_template_editor_response
 * root element and contract name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "get_template_editor_response", Namespace = "")]
	[DataContract(Name = "get_template_editor_response")]
	public class GetQuestionnaireTemplateResponse : Response<GetQuestionnaireTemplateResult>
	{
	}
}
