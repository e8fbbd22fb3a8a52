/*
 * Envelope with root delcollector_response that carries a DeleteQuestionnaireCollectorListResult.
 * The single-collector response uses the same root name.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("delcollector_response", Namespace = "")]
    [DataContract(Name = "delcollector_response")]
    public class DeleteQuestionnaireCollectorListResponse : Response<DeleteQuestionnaireCollectorListResult>
    {
    }
}
