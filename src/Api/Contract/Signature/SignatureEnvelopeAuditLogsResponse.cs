namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Signature envelope audit logs response
    /// </summary>
    [DataContract(Name = "signature_envelope_audit_log_response")]
    [System.Xml.Serialization.XmlRoot("signature_envelope_audit_log_response", Namespace = "")]
    public class SignatureEnvelopeAuditLogsResponse : Response<SignatureEnvelopeAuditLogsResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeAuditLogsResponse class
        /// </summary>
        public SignatureEnvelopeAuditLogsResponse()
        {
        }
    }
    
    /// <summary>
    /// Signature envelope audit logs result
    /// </summary>
    [DataContract]
    public class SignatureEnvelopeAuditLogsResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeAuditLogsResult class
        /// </summary>
        public SignatureEnvelopeAuditLogsResult()
        {
        }

        /// <summary>
        /// Gets or sets the envelope id
        /// </summary>
        [DataMember(Name = "envelopeId")]
        [System.Xml.Serialization.XmlElement("envelopeId")]
        public string EnvelopeId { get; set; }
        
        /// <summary>
        /// Gets or sets the logs 
        /// </summary>
        [System.Xml.Serialization.XmlArray("logs")]
        [DataMember(Name = "logs")]
        [System.Xml.Serialization.XmlArrayItem("log")]
        public SignatureEnvelopeAuditLogInfo[] Logs { get; set; }
    }
}
