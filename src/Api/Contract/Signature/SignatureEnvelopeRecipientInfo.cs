using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Class for storage information about the recipient
    /// </summary>
    [DataContract(Name = "signature_envelope_recipient")]
    public class SignatureEnvelopeRecipientInfo
    {
        /// <summary>
        /// Default constructor for JSON
        /// </summary>
        public SignatureEnvelopeRecipientInfo()
        {
        }

        /// <summary>
        /// Gets or sets Identifier
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets First name
        /// </summary>
        [DataMember(Name = "firstName")]
        [XmlElement("firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets Last name
        /// </summary>
        [DataMember(Name = "lastName")]
        [XmlElement("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets Email address of the recipient to which we send this envelope (must be unique)
        /// </summary>
        [DataMember(Name = "email")]
        [XmlElement("email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets If recipient also uses our services, you can specify its user guid and we will send it this envelope instead of by email
        /// </summary>
        [DataMember(Name = "userGuid")]
        [XmlElement("userGuid")]
        public string UserGuid { get; set; }

        /// <summary>
        /// Gets or sets The step on which to this recipient the envelope should come
        /// </summary>
        [DataMember(Name = "order")]
        [XmlElement("order")]
        public short Order { get; set; }

        /// <summary>
        /// Gets or sets Recipient role (1 - signer, 2 - carbon copy, 3 - viewer)
        /// </summary>
        [DataMember(Name = "roleId")]
        [XmlElement("roleId")]
        public decimal RoleId { get; set; }

        /// <summary>
        /// Gets or sets Recipient status (0 - New, 1 - Completed, 2 - CanceledByAdmin, 3 - Declined, 4 – Delegated, 5 - CanceledByUser)
        /// </summary>
        [DataMember(Name = "status")]
        [XmlElement("status")]
        public int Status { get; set; }

        /// <summary>
        /// Gets or sets Message that recipient left when declined the envelope
        /// </summary>
        [DataMember(Name = "statusMessage")]
        [XmlElement("statusMessage")]
        public string StatusMessage { get; set; }

        /// <summary>
        /// Gets or sets Signing date
        /// </summary>
        [DataMember(Name = "statusDateTime")]
        [XmlElement("statusDateTime")]
        public string StatusDateTime { get; set; }

        /// <summary>
        /// Gets or sets Recipient identifier to whom this recipient has delegated the envelope
        /// </summary>
        [DataMember(Name = "delegatedRecipientId")]
        [XmlElement("delegatedRecipientId")]
        public decimal? DelegatedRecipientId { get; set; }

        /// <summary>
        /// Gets or sets Signature fingerprint (IP address:port number)
        /// </summary>
        [DataMember(Name = "signatureFingerprint")]
        [XmlElement("signatureFingerprint")]
        public string SignatureFingerprint { get; set; }

        /// <summary>
        /// Gets or sets Signature host name
        /// </summary>
        [DataMember(Name = "signatureHost")]
        [XmlElement("signatureHost")]
        public string SignatureHost { get; set; }

        /// <summary>
        /// Gets or sets Signature location (country code default as ISO 3166-1)
        /// </summary>
        [DataMember(Name = "signatureLocation")]
        [XmlElement("signatureLocation")]
        public string SignatureLocation { get; set; }

        /// <summary>
        /// Gets or sets Browser in which the document was signed
        /// </summary>
        [DataMember(Name = "signatureBrowser")]
        [XmlElement("signatureBrowser")]
        public string SignatureBrowser { get; set; }

        /// <summary>
        /// Gets or sets The URL which will opened in the iframe for embedded signing
        /// </summary>
        [DataMember(Name = "embedUrl")]
        [XmlElement("embedUrl")]
        public string EmbedUrl { get; set; }

        /// <summary>
        /// Gets or sets recipient comment
        /// </summary>
        [DataMember(Name = "comment")]
        [XmlElement("comment")]
        public string Comment { get; set; }
    }
}
