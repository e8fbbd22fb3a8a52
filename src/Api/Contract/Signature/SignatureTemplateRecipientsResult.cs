/*
 * Result listing the recipients of one template alongside that template's id.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template recipients result
    /// </summary>
    [DataContract]
    public class SignatureTemplateRecipientsResult : Result
    {
        [DataMember(Name = "templateId")]
        [XmlElement("templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// In XML, a recipients element wraps one recipient element per array entry.
        /// </summary>
        [DataMember(Name = "recipients")]
        [XmlArray("recipients")]
        [XmlArrayItem("recipient")]
        public SignatureTemplateRecipientInfo[] Recipients { get; set; }
    }
}
