/*
 * Input describing a signature: name parts, text initials, and signature and initials data
 * strings. Only firstName and lastName carry SwaggerApiProperty Required, and their DataMember is
 * not IsRequired, so DataContractSerializer still accepts input without them.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Swagger.Attributes;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_signature_settings_info")]
    public class SignatureSignatureSettingsInfo
    {
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        [DataMember(Name = "companyName")]
        [XmlElement("companyName")]
        public string CompanyName { get; set; }

        [DataMember(Name = "position")]
        [XmlElement("position")]
        public string Position { get; set; }

        [DataMember(Name = "firstName")]
        [SwaggerApiProperty(Required = true)]
        [XmlElement("firstName")]
        public string FirstName { get; set; }
        
        [DataMember(Name = "lastName")]
        [SwaggerApiProperty(Required = true)]
        [XmlElement("lastName")]        
        public string LastName { get; set; }

        [DataMember(Name = "textInitials")]
        [XmlElement("textInitials")]
        public string TextInitials { get; set; }

        /// <summary>
        /// SignatureSignatureInfo returns images as file ids and URLs, but this class takes them as
        /// data strings, and it has no id or timestamp members.
        /// </summary>
        [DataMember(Name = "signatureData")]
        [XmlElement("signatureData")]
        public string SignatureData { get; set; }

        [DataMember(Name = "initialsData")]
        [XmlElement("initialsData")]
        public string InitialsData { get; set; }
    }
}
