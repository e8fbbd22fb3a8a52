/*
 * Result listing the fields of one template, with the template id beside them.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template fields result
    /// </summary>
    [DataContract]
    public class SignatureTemplateFieldsResult : Result
    {
        [DataMember(Name = "templateId")]
        [XmlElement("templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// XmlArray with XmlArrayItem gives a fields element holding one field element per array
        /// entry.
        /// </summary>
        [DataMember(Name = "fields")]
        [XmlArray("fields")]
        [XmlArrayItem("field")]
        public SignatureTemplateFieldInfo[] Fields { get; set; }
    }
}
