/*
 * Defines the reply to adding a questionnaire to a document. Its result carries the document and
 * questionnaire numeric ids, the questionnaire guid as a string and an adjusted_name value;
 * XmlRoot with an empty Namespace keeps the root element adddocquestionnaire_response free of any
 * XML namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "adddocquestionnaire_response")]
    [XmlRoot("adddocquestionnaire_response", Namespace = "")]
    public class AddDocumentQuestionnaireResponse : Response<AddDocumentQuestionnaireResult>
    {
    }

    [DataContract]
    public class AddDocumentQuestionnaireResult : Result
    {
        [DataMember(Name = "document_id")]
        [XmlElement("document_id")]
        public decimal DocumentId { get; set; }

        [DataMember(Name = "questionnaire_id")]
        [XmlElement("questionnaire_id")]
        public decimal QuestionnaireId { get; set; }

        [DataMember(Name = "questionnaire_guid")]
        [XmlElement("questionnaire_guid")]
        public string QuestionnaireGuid { get; set; }

        [DataMember(Name = "adjusted_name")]
        [XmlElement("adjusted_name")]
        public string AdjustedName { get; set; }
    }
}
