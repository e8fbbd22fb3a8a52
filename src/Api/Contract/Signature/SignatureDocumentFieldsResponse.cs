namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Signature document field list response
    /// </summary>
    [DataContract(Name = "signature_document_fields_response")]
    [System.Xml.Serialization.XmlRoot("signature_document_fields_response", Namespace = "")]
    public class SignatureDocumentFieldsResponse : Response<SignatureDocumentFieldsResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureDocumentFieldsResponse class
        /// </summary>
        public SignatureDocumentFieldsResponse()
        {
        }
    }
    
    /// <summary>
    /// Signature document field list result
    /// </summary>
    [DataContract]
    public class SignatureDocumentFieldsResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureDocumentFieldsResult class
        /// </summary>
        public SignatureDocumentFieldsResult()
        {
        }

        /// <summary>
        /// Document guid
        /// </summary>
        [DataMember(Name = "documentId")]
        [System.Xml.Serialization.XmlElement("documentId")]
        public string DocumentId { get; set; }
        
        /// <summary>
        /// Document Fields list
        /// </summary>
        [System.Xml.Serialization.XmlArray("fields")]
        [DataMember(Name = "fields")]
        [System.Xml.Serialization.XmlArrayItem("field")]
        public SignatureDocumentFieldInfo[] Fields { get; set; }
    }
}
