/*
 * Envelope with root delcollector_response that carries a DeleteQuestionnaireExecutionResult in
 * XML and data-contract form.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("delcollector_response", Namespace = "")]
    [DataContract(Name = "delcollector_response")]
    public class DeleteQuestionnaireExecutionResponse : Response<DeleteQuestionnaireExecutionResult>
    {
    }
}
