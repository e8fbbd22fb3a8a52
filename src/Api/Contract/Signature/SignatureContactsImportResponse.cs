namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// SignatureContactsImportResponse
    /// </summary>
    [DataContract(Name = "signature_contacts_import_response")]
    [System.Xml.Serialization.XmlRoot("signature_contacts_import_response", Namespace = "")]
    public class SignatureContactsImportResponse : Response<SignatureContactsImportResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactsImportResponse class
        /// </summary>
        public SignatureContactsImportResponse()
        {
        }
    }
    
    /// <summary>
    /// SignatureContactsImportResult
    /// </summary>
    [DataContract]
    public class SignatureContactsImportResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactsImportResult class
        /// </summary>
        public SignatureContactsImportResult()
        {
        }

        /// <summary>
        /// Gets or sets the imported items
        /// </summary>
        [DataMember(Name = "imported")]
        [System.Xml.Serialization.XmlElement("imported")]
        public string Imported { get; set; }

        /// <summary>
        /// Gets or sets the ignored items
        /// </summary>
        [DataMember(Name = "ignored")]
        [System.Xml.Serialization.XmlElement("ignored")]
        public string Ignored { get; set; }
    }
}
