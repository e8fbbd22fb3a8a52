/*
 * Wraps one SignatureSignatureInfo as a signature element, added to the members inherited from
 * Result.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract]
    public class SignatureSignatureResult : Result
    {
        [XmlElement("signature")]
        [DataMember(Name ="signature")]
        public SignatureSignatureInfo Signature { get; set; }
    }
}
