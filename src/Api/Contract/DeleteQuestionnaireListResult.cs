/*
 * Result of deleting a list of questionnaires, with the ids held as strings alongside error
 * strings.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DeleteQuestionnaireListResult : Result
    {
        /// <summary>
        /// XML writes the ids inside a questionnaires wrapper, with one questionnaire_id element
        /// for each id.
        /// </summary>
        [XmlArray("questionnaires")]
        [DataMember(Name = "questionnaires")]
        [XmlArrayItem("questionnaire_id")]
        public string[] QuestionnaireIds { get; set; }
        [DataMember(Name = "errors")]
        [XmlArrayItem("error")]
        [XmlArray("errors")]
        public string[] Errors { get; set; }
    }
}
