/*
 * Defines the reply to adding a collector style, returning the style id plus the collector's id
 * and guid. Its root element name, addcollector_response, is the same one
 * AddQuestionnaireCollectorResponse uses, so the type a caller deserializes into decides which
 * result fields are read.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "addcollector_response")]
    [XmlRoot("addcollector_response", Namespace = "")]
    public class AddQuestionnaireCollectorStyleResponse : Response<AddQuestionnaireCollectorStyleResult>
    {
    }

    [DataContract]
    public class AddQuestionnaireCollectorStyleResult : Result
    {
        [DataMember(Name = "collector_style_id")]
        [XmlElement("collector_style_id")]
        public decimal CollectorStyleId { get; set; }

        [DataMember(Name = "collector_id")]
        [XmlElement("collector_id")]
        public decimal CollectorId { get; set; }

        [DataMember(Name = "collector_guid")]
        [XmlElement("collector_guid")]
        public string CollectorGuid { get; set; }
    }
}
