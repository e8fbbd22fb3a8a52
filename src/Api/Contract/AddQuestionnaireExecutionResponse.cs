/*
 * Defines the reply to starting a questionnaire execution: a Response envelope whose result gives
 * the collector id, the new execution's decimal id and its string guid, each under an explicit
 * snake_case element name such as execution_guid.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "addqexec_response")]
    [XmlRoot("addqexec_response", Namespace = "")]
    public class AddQuestionnaireExecutionResponse : Response<AddQuestionnaireExecutionResult>
    {
    }

    [DataContract]
    public class AddQuestionnaireExecutionResult : Result
    {
        [DataMember(Name = "collector_id")]
        [XmlElement("collector_id")]
        public decimal CollectorId { get; set; }

        [DataMember(Name = "execution_id")]
        [XmlElement("execution_id")]
        public decimal ExecutionId { get; set; }

        [DataMember(Name = "execution_guid")]
        [XmlElement("execution_guid")]
        public string ExecutionGuid { get; set; }
    }
}
