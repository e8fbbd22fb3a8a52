/*
 * Extends QuestionnaireMetadata with the resolved execution count, the pages of questions,
 * document ids and output formats. Inside the pages array each page item is itself named pages.
 */
using System.Runtime.Serialization;
using Groupdocs.Common;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("questionnaire")]
    [DataContract(Name = "questionnaire")]
    public class QuestionnaireInfo : QuestionnaireMetadata
    {

        [DataMember(Name = "resolved_executions")]
        [XmlElement("resolved_executions")]
        public int ResolvedExecutionCount { get; set; }

        [XmlArrayItem("pages")]
        [XmlArray("pages")]
        [DataMember(Name = "pages")]
        public QuestionnairePageInfo[] Pages { get; set; }

        [XmlArrayItem("id")]
        [DataMember(Name = "document_ids")]
        [XmlArray("document_ids")]
        public string[] DocumentIds { get; set; }

        [XmlArrayItem("format")]
        [XmlArray("formats")]
        [DataMember(Name = "formats")]
        public string[] Formats { get; set; }
    }
}
