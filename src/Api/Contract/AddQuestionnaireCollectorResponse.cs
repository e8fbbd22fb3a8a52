/*
 * Defines the reply to adding a collector to a questionnaire. The result echoes the questionnaire
 * id and returns the collector both as a decimal id and as a string guid; each wire name is set
 * explicitly, so renaming a property leaves the format unchanged.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "addcollector_response")]
    [XmlRoot("addcollector_response", Namespace = "")]
    public class AddQuestionnaireCollectorResponse : Response<AddQuestionnaireCollectorResult>
    {
    }

    [DataContract]
    public class AddQuestionnaireCollectorResult : Result
    {
        [DataMember(Name = "questionnaire_id")]
        [XmlElement("questionnaire_id")]
        public decimal QuestionnaireId { get; set; }

        [DataMember(Name = "collector_id")]
        [XmlElement("collector_id")]
        public decimal CollectorId { get; set; }

        [DataMember(Name = "collector_guid")]
        [XmlElement("collector_guid")]
        public string CollectorGuid { get; set; }
    }
}
