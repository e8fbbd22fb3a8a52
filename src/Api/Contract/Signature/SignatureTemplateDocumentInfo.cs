/*
 * Describes one document attached to a template: its id, the owning template id, its order, its
 * name, and facts about the original file such as an MD5 string, page count and field count.
 * SignatureTemplateDocumentResult returns one of these and SignatureTemplateDocumentsResult
 * returns an array.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_template_document")]
    public class SignatureTemplateDocumentInfo
    {
        [DataMember(Name = "documentId")]
        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        [XmlElement("templateId")]
        [DataMember(Name = "templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// An omitted element also yields 0, so a missing order cannot be told apart from an
        /// explicit 0.
        /// </summary>
        [DataMember(Name = "order")]
        [XmlElement("order")]
        public int Order { get; set; }

        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Kept as a string; this class neither computes nor checks the hash.
        /// </summary>
        [DataMember(Name = "originalDocumentMD5")]
        [XmlElement("originalDocumentMD5")]
        public string OriginalDocumentMD5 { get; set; }

        [DataMember(Name = "originalDocumentPagesCount")]
        [XmlElement("originalDocumentPagesCount")]
        public int OriginalDocumentPagesCount { get; set; }

        [DataMember(Name = "fieldsCount")]
        [XmlElement("fieldsCount")]
        public int FieldsCount { get; set; }

        [XmlElement("originalDocumentId")]
        [DataMember(Name = "originalDocumentId")]
        public string OriginalDocumentId { get; set; }
    }
}
