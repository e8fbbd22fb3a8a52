/*
 * Result carrying a single template recipient and the id of the template it is attached to.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template recipient result
    /// </summary>    
    [DataContract]
    public class SignatureTemplateRecipientResult : Result
    {
        [DataMember(Name = "templateId")]
        [XmlElement("templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// Serialized as one nested recipient element, not a list.
        /// </summary>
        [DataMember(Name = "recipient")]
        [XmlElement("recipient")]
        public SignatureTemplateRecipientInfo Recipient { get; set; }
    }
}
