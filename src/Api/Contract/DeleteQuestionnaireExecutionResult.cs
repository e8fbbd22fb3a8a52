/*
 * Result carrying a collector id and an execution id, written as collector_id and execution_id in
 * both XML and data contracts.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteQuestionnaireExecutionResult : Result
    {
        [XmlElement("collector_id")]
        [DataMember(Name = "collector_id")]
        public decimal CollectorId { get; set; }
        [XmlElement("execution_id")]
        [DataMember(Name = "execution_id")]
        public decimal ExecutionId { get; set; }
    }
}
