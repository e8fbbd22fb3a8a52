namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Returns the status of the document
    /// </summary>
    [DataContract(Name = "signature_envelope_document_response")]
    [System.Xml.Serialization.XmlRoot("signature_envelope_document_response", Namespace = "")]
    public class SignatureEnvelopeDocumentResponse : Response<SignatureEnvelopeDocumentResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeDocumentResponse class
        /// </summary>
        public SignatureEnvelopeDocumentResponse()
        {
        }
    }
    
    /// <summary>
    /// Document info result
    /// </summary>
    [DataContract]
    public class SignatureEnvelopeDocumentResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeDocumentResult class
        /// </summary>
        public SignatureEnvelopeDocumentResult()
        {
        }

        /// <summary>
        /// Envelope guid
        /// </summary>
        [DataMember(Name = "envelopeId")]
        [System.Xml.Serialization.XmlElement("envelopeId")]
        public string EnvelopeId { get; set; }
        
        /// <summary>
        /// Document
        /// </summary>
        [DataMember(Name = "document")]
        [System.Xml.Serialization.XmlElement("document")]
        public SignatureEnvelopeDocumentInfo Document { get; set; }
    }
}
