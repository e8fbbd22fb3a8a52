using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the update questionnaire request
    /// </summary>
    [DataContract]
    public class UpdateQuestionnaireResult : Result
    {
        /// <summary>
        /// Decimal, so the questionnaire id fits beyond the long range. It reads 0 when never set.
        /// </summary>
        [XmlElement("questionnaire_id")]
        [DataMember(Name = "questionnaire_id")]
        public decimal QuestionnaireId { get; set; }
    }
}
