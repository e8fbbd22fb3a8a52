/*
 * Form-signing input with authData, comment and email strings. None of them is IsRequired, so any
 * can be missing and read back as null; the members match the envelope settings with email added.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_sign_form_settings_info")]
    public class SignatureSignFormSettingsInfo
    {
        [DataMember(Name = "authData")]
        [XmlElement("authData")]
        public string AuthData { get; set; }

        [XmlElement("comment")]
        [DataMember(Name = "comment")]
        public string Comment { get; set; }

        [DataMember(Name = "email")]
        [XmlElement("email")]
        public string Email { get; set; }
    }
}
