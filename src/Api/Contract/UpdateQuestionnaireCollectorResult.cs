using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the update questionnaire collector request
    /// </summary>
    [DataContract]    
    public class UpdateQuestionnaireCollectorResult : Result
    {
        /// <summary>
        /// Decimal, so the collector id fits even beyond the long range. It reads 0 when never set.
        /// </summary>
        [XmlElement("collector_id")]
        [DataMember(Name = "collector_id")]
        public decimal CollectorId { get; set; }
    }
}
