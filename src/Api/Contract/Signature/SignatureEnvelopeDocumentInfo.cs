namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Document info
    /// </summary>
    [DataContract(Name = "signature_envelope_document")]
    public class SignatureEnvelopeDocumentInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeDocumentInfo class
        /// </summary>
        public SignatureEnvelopeDocumentInfo()
        {
        }

        /// <summary>
        /// Document guid
        /// </summary>
        [DataMember(Name = "documentId")]
        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        /// <summary>
        /// Envelope guid
        /// </summary>
        [DataMember(Name = "envelopeId")]
        [XmlElement("envelopeId")]
        public string EnvelopeId { get; set; }

        /// <summary>
        /// Zero-based order that positions this item in a sequence
        /// </summary>
        [DataMember(Name = "order")]
        [XmlElement("order")]
        public int Order { get; set; }

        /// <summary>
        /// Document name
        /// </summary>
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Original document md5 hash
        /// </summary>
        [DataMember(Name = "originalDocumentMD5")]
        [XmlElement("originalDocumentMD5")]
        public string OriginalDocumentMD5 { get; set; }

        /// <summary>
        /// Final document md5 hash
        /// </summary>
        [DataMember(Name = "finalDocumentMD5")]
        [XmlElement("finalDocumentMD5")]
        public string FinalDocumentMD5 { get; set; }

        /// <summary>
        /// OriginalDocumentPagesCount
        /// </summary>
        [DataMember(Name = "originalDocumentPagesCount")]
        [XmlElement("originalDocumentPagesCount")]
        public int OriginalDocumentPagesCount { get; set; }

        /// <summary>
        /// Envelope document fields count
        /// </summary>
        [DataMember(Name = "fieldsCount")]
        [XmlElement("fieldsCount")]
        public int FieldsCount { get; set; }

        /// <summary>
        /// Document Fields list imported with document. If there are will be no original document fields into envelope, 
        /// but in original document exists this fields, then this collection will contains fields
        /// </summary>
        [DataMember(Name = "originalDocumentImportedFields")]
        [XmlArray("originalDocumentImportedFields")]
        [XmlArrayItem("originalDocumentImportedFields")]
        public SignatureDocumentFieldInfo[] OriginalDocumentImportedFields { get; set; }

        /// <summary>
        /// Original file guid in storage to create document with fields
        /// </summary>
        [DataMember(Name = "originalDocumentId")]
        [XmlElement("originalDocumentId")]
        public string OriginalDocumentId { get; set; }
    }
}
