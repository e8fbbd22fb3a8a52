/*
 * Lists a template's documents under its template id.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract]
    public class SignatureTemplateDocumentsResult : Result
    {
        [XmlElement("templateId")]
        [DataMember(Name = "templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// XmlArray and XmlArrayItem nest each entry as a document element inside one documents
        /// wrapper, while DataContractSerializer uses the member name documents.
        /// </summary>
        [DataMember(Name = "documents")]
        [XmlArray("documents")]
        [XmlArrayItem("document")]
        public SignatureTemplateDocumentInfo[] Documents { get; set; }
    }
}
