namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Groupdocs.Swagger.Attributes;

    /// <summary>
    /// Envelope assign field settings
    /// </summary>
    [DataContract(Name = "signature_envelope_assign_field_settings_info")]
    public class SignatureEnvelopeAssignFieldSettingsInfo
    {        
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeAssignFieldSettingsInfo class
        /// </summary>
        public SignatureEnvelopeAssignFieldSettingsInfo()
        {
        }

        /// <summary>
        /// Current recipient guid
        /// </summary>
        [DataMember(Name = "currentRecipientId", IsRequired = false)]
        [XmlElement("currentRecipientId")]
        public string CurrentRecipientId { get; set; }

        /// <summary>
        /// New recipient guid
        /// </summary>
        [DataMember(Name = "newRecipientId", IsRequired = false)]
        [XmlElement("newRecipientId")]
        public string NewRecipientId { get; set; }     
    }
}
