/*
 * Result of a tag removal, giving the affected document's decimal id as document_id.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class RemoveTagsResult : Result
    {
        [DataMember(Name = "document_id")]
        [XmlElement("document_id")]
        public decimal DocumentId { get; set; }
    }
}
