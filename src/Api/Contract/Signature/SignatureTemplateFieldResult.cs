/*
 * Result holding one template field together with the ids of the template, document and recipient
 * it belongs to, serialized both as a data contract and as XML.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template field result
    /// </summary>
    [DataContract]
    public class SignatureTemplateFieldResult: Result
    {
        [DataMember(Name = "templateId")]
        [XmlElement("templateId")]
        public string TemplateId { get; set; }

        [DataMember(Name = "documentId")]
        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        [DataMember(Name = "recipientId")]
        [XmlElement("recipientId")]
        public string RecipientId { get; set; }

        /// <summary>
        /// Emitted as a single nested field element rather than a list.
        /// </summary>
        [DataMember(Name = "field")]
        [XmlElement("field")]
        public SignatureTemplateFieldInfo Field { get; set; }
    }
}
