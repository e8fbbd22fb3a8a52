/*
 * Envelope with root deletequestionnaire_response that carries a DeleteQuestionnaireResult for XML
 * and data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("deletequestionnaire_response", Namespace = "")]
    [DataContract(Name = "deletequestionnaire_response")]
    public class DeleteQuestionnaireResponse : Response<DeleteQuestionnaireResult>
    {
    }
}
