/*
 * Response envelope for questionnaire template creation, serialized as create_template_response in
 * both XML and data-contract form and carrying a CreateQuestionnaireTemplateResult.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("create_template_response", Namespace = "")]
    [DataContract(Name = "create_template_response")]
    public class CreateQuestionnaireTemplateResponse : Response<CreateQuestionnaireTemplateResult>
    {
    }
}
