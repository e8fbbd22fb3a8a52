/*
 * Envelope-signing input holding an authData string and a free-text comment. Neither member is
 * IsRequired, so either can be absent and deserialize as null.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_sign_envelope_settings_info")]
    public class SignatureSignEnvelopeSettingsInfo
    {
        [DataMember(Name = "authData")]
        [XmlElement("authData")]
        public string AuthData { get; set; }
        [XmlElement("comment")]
        [DataMember(Name = "comment")]
        public string Comment { get; set; }     
    }
}
