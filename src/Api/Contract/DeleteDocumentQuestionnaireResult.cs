/*
 * Result holding a numeric document id and a numeric questionnaire id, written as document_id and
 * questionnaire_id in both XML and data contracts.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteDocumentQuestionnaireResult : Result
    {
        [DataMember(Name = "document_id")]
        [XmlElement("document_id")]
        public decimal DocumentId { get; set; }
        [XmlElement("questionnaire_id")]
        [DataMember(Name = "questionnaire_id")]
        public decimal QuestionnaireId { get; set; }
    }
}
