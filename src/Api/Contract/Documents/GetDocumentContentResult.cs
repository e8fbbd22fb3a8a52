/*
 * Result holding a document's content as a single string in the content element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Documents
{
    [DataContract]
    public class GetDocumentContentResult : Result
    {
        [DataMember(Name = "content")]
        [XmlElement("content")]
        public string Content { get; set; }
    }
}
