/*
 * Result carrying a questionnaire id and a collector id, written as questionnaire_id and
 * collector_id in both XML and data-contract form.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteQuestionnaireCollectorResult : Result
    {
        [DataMember(Name = "questionnaire_id")]
        [XmlElement("questionnaire_id")]
        public decimal QuestionnaireId { get; set; }
        [XmlElement("collector_id")]
        [DataMember(Name = "collector_id")]
        public decimal CollectorId { get; set; }
    }
}
