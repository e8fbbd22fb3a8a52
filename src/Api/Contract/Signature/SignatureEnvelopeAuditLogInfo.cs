namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Envelope audit log entry
    /// </summary>
    [DataContract(Name = "signature_envelope_audit_log_info")]
    public class SignatureEnvelopeAuditLogInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeAuditLogInfo class
        /// </summary>
        public SignatureEnvelopeAuditLogInfo()
        {
        }

        /// <summary>
        /// Log entry guid
        /// </summary>
        [XmlElement("id")]
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Log entry type
        /// </summary>
        [XmlElement("type")]
        [DataMember(Name = "type")]
        public int Type { get; set; }

        /// <summary>
        /// Log entry date
        /// </summary>
        [DataMember(Name = "date")]
        [XmlElement("date")]
        public string Date { get; set; }

        /// <summary>
        /// Name of the user who performed the action
        /// </summary>
        [XmlElement("userName")]
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        /// Performed action
        /// </summary>
        [XmlElement("action")]
        [DataMember(Name = "action")]
        public string Action { get; set; }

        /// <summary>
        /// Remote address of the user
        /// </summary>
        [DataMember(Name = "remoteAddress")]
        [XmlElement("remoteAddress")]
        public string RemoteAddress { get; set; }

        /// <summary>
        /// Action details
        /// </summary>
        [XmlElement("details")]
        [DataMember(Name = "details")]
        public string Details { get; set; }
    }
}
