/*
 * Result gathering the documents, recipients and tags of templates, each as an array.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Template resources result
    /// </summary>
    [DataContract]
    public class SignatureTemplateResourcesResult: Result
    {
        [DataMember(Name = "documents")]
        [XmlArray("documents")]
        [XmlArrayItem("document")]
        public SignatureTemplateDocumentInfo[] Documents { get; set; }

        [DataMember(Name = "recipients")]
        [XmlArray("recipients")]
        [XmlArrayItem("recipient")]
        public SignatureTemplateRecipientInfo[] Recipients { get; set; }

        /// <summary>
        /// Both the wrapper and each item are named tags, so the XML nests tags elements inside a
        /// tags element.
        /// </summary>
        [DataMember(Name = "tags")]
        [XmlArray("tags")]
        [XmlArrayItem("tags")]
        public string[] Tags { get; set; }
    }
}
