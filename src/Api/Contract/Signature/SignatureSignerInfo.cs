/*
 * Signer reference that carries only a name; the name is optional in both serializers and null
 * when absent.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_signer")]
    public class SignatureSignerInfo
    {
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
