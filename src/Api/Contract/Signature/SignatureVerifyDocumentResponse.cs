/*
 * Declares both the response envelope and the result for verifying a signed document: whether it
 * is authentic, the signing dates, references and signer details.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_verify_document_response")]
    [XmlRoot("signature_verify_document_response", Namespace = "")]
    public class SignatureVerifyDocumentResponse : Response<SignatureVerifyDocumentResult>
    {
    }

    /// <summary>
    /// Signature document result
    /// </summary>
    [DataContract]
    public class SignatureVerifyDocumentResult : Result
    {
        [DataMember(Name = "authentic")]
        [XmlElement("authentic")]
        public bool Authentic { get; set; }

        /// <summary>
        /// XmlElement on an array emits one datesSigned element per entry with no wrapping element,
        /// unlike XmlArray members elsewhere; references and recipients serialize the same way.
        /// </summary>
        [DataMember(Name = "datesSigned")]
        [XmlElement("datesSigned")]
        public string[] DatesSigned { get; set; }

        [DataMember(Name = "references")]
        [XmlElement("references")]
        public string[] References { get; set; }

        [DataMember(Name = "recipients")]
        [XmlElement("recipients")]
        public SignatureSignerInfo[] Recipients { get; set; }
    }
}
