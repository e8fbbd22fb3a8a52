using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template recipient information
    /// </summary>
    [DataContract(Name = "signature_template_recipient")]
    public class SignatureTemplateRecipientInfo
    {
        /// <summary>
        /// Gets or sets template recipient id
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }
        
        /// <summary>
        /// Gets or sets recipient nickname
        /// </summary>
        [DataMember(Name = "nickname")]
        [XmlElement("nickname")]
        public string NickName { get; set; }

        /// <summary>
        /// Gets or sets recipient order
        /// </summary>
        [DataMember(Name = "order")]
        [XmlElement("order")]
        public short Order { get; set; }

        /// <summary>
        /// Gets or sets recipient role id
        /// </summary>
        [DataMember(Name = "roleId")]
        [XmlElement("roleId")]
        public decimal RoleId { get; set; }
    }
}
