namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Signature envelope document list response
    /// </summary>
    [DataContract(Name = "signature_envelope_documents_response")]
    [System.Xml.Serialization.XmlRoot("signature_envelope_documents_response", Namespace = "")]
    public class SignatureEnvelopeDocumentsResponse : Response<SignatureEnvelopeDocumentsResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeDocumentsResponse class
        /// </summary>
        public SignatureEnvelopeDocumentsResponse()
        {
        }
    }
    
    /// <summary>
    /// Signature envelope document list result
    /// </summary>
    [DataContract]
    public class SignatureEnvelopeDocumentsResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeDocumentsResult class
        /// </summary>
        public SignatureEnvelopeDocumentsResult()
        {
        }

        /// <summary>
        /// Envelope guid
        /// </summary>
        [DataMember(Name = "envelopeId")]
        [System.Xml.Serialization.XmlElement("envelopeId")]
        public string EnvelopeId { get; set; }
        
        /// <summary>
        /// Documents
        /// </summary>
        [DataMember(Name = "documents")]
        [System.Xml.Serialization.XmlArrayItem("document")]
        [System.Xml.Serialization.XmlArray("documents")]
        public SignatureEnvelopeDocumentInfo[] Documents { get; set; }
    }
}
