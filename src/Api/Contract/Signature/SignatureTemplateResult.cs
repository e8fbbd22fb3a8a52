/*
 * Result wrapping one template's full information for a single-template response.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template result
    /// </summary>    
    [DataContract]
    public class SignatureTemplateResult : Result
    {
        /// <summary>
        /// Serialized as a single nested template element.
        /// </summary>
        [DataMember(Name = "template")]
        [XmlElement("template")]
        public SignatureTemplateInfo Template { get; set; }
    }
}
