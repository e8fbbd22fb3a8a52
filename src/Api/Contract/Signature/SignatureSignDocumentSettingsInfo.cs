/*
 * Top-level sign-document request that holds the documents to sign, the signers with their
 * placements, and optional watermark text or image strings. No member is IsRequired, so an element
 * that is left out deserializes as null.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_sign_document_settings")]
    public class SignatureSignDocumentSettingsInfo
    {
        /// <summary>
        /// XmlElement on an array writes each document as a repeated documents element with no
        /// wrapper around them.
        /// </summary>
        [DataMember(Name = "documents")]
        [XmlElement("documents")]
        public SignatureSignDocumentDocumentSettingsInfo[] Documents { get; set; }

        [DataMember(Name = "signers")]
        [XmlElement("signers")]
        public SignatureSignDocumentSignerSettingsInfo[] Signers { get; set; }

        [XmlElement("waterMarkText")]
        [DataMember(Name = "waterMarkText")]
        public string WaterMarkText { get; set; }

        [XmlElement("waterMarkImage")]
        [DataMember(Name = "waterMarkImage")]
        public string WaterMarkImage { get; set; }
    }
}
