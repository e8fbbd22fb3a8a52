/*
 * Envelope with root delcollector_response that wraps a DeleteQuestionnaireCollectorResult for XML
 * and data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("delcollector_response", Namespace = "")]
    [DataContract(Name = "delcollector_response")]
    public class DeleteQuestionnaireCollectorResponse : Response<DeleteQuestionnaireCollectorResult>
    {
    }
}
