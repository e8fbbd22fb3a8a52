/*
 * Result for template listings: a count plus the array of template records.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Templates result
    /// </summary>   
    [DataContract]
    public class SignatureTemplatesResult : Result
    {
        /// <summary>
        /// Set separately from Templates, so nothing in this class ties it to the array's length.
        /// </summary>
        [DataMember(Name = "templatesCount")]
        [XmlElement("templatesCount")]
        public int TemplatesCount { get; set; }

        [DataMember(Name = "templates")]
        [XmlArray("templates")]
        [XmlArrayItem("template")]
        public SignatureTemplateInfo[] Templates { get; set; }
    }
}
