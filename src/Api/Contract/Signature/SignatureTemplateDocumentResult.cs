/*
 * Returns one template document together with a template id; the document's own TemplateId can
 * repeat that value, but nothing here keeps the two equal.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract]
    public class SignatureTemplateDocumentResult : Result
    {
        [XmlElement("templateId")]
        [DataMember(Name = "templateId")]
        public string TemplateId { get; set; }

        [XmlElement("document")]
        [DataMember(Name = "document")]
        public SignatureTemplateDocumentInfo Document { get; set; }
    }
}
