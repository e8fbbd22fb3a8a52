using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of the update job request
    /// </summary>
    [DataContract]
    public class UpdateJobResult : Result
    {
        /// <summary>
        /// Decimal, so the id fits even beyond the long range. It reads 0 when never set.
        /// </summary>
        [XmlElement("job_id")]
        [DataMember(Name = "job_id")]
        public decimal JobId { get; set; }
    }
}
