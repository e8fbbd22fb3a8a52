/*
 * List result that holds a count and an array of signatures.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract]
    public class SignatureSignaturesResult: Result
    {
        /// <summary>
        /// Count is set on its own; nothing here ties it to Signatures.Length.
        /// </summary>
        [XmlElement("count")]
        [DataMember(Name = "count")]
        public int Count { get; set; }
                /// <summary>
                /// XmlArray and XmlArrayItem write one signatures wrapper with a signature element
                /// for each item.
                /// </summary>
                [XmlArrayItem("signature")]
        [XmlArray("signatures")]
        [DataMember(Name = "signatures")]
        public SignatureSignatureInfo[] Signatures { get; set; }
    }
}
