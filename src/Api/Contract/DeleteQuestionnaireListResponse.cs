/*
 * Envelope with root deletequestionnaire_response that wraps a DeleteQuestionnaireListResult;
 * DeleteQuestionnaireResponse uses the same root name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("deletequestionnaire_response", Namespace = "")]
    [DataContract(Name = "deletequestionnaire_response")]
    public class DeleteQuestionnaireListResponse : Response<DeleteQuestionnaireListResult>
    {
    }
}
