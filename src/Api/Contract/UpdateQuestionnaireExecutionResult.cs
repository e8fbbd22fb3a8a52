using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the update questionnaire execution request
    /// </summary>
    [DataContract]
    public class UpdateQuestionnaireExecutionResult : Result
    {
        /// <summary>
        /// Decimal, so the execution id fits even beyond the long range. It reads 0 when never set.
        /// </summary>
        [XmlElement("execution_id")]
        [DataMember(Name = "execution_id")]
        public decimal ExecutionId { get; set; }
    }
}
