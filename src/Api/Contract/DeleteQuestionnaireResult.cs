/*
 * Result carrying a single numeric questionnaire id as the questionnaire_id element, returned
 * inside DeleteQuestionnaireResponse.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteQuestionnaireResult : Result
    {
        [DataMember(Name = "questionnaire_id")]
        [XmlElement("questionnaire_id")]
        public decimal QuestionnaireId { get; set; }
    }
}
