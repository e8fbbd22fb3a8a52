/*
 * Result of removing an edit lock, reporting the document's version number as doc_version.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class RemoveEditLockResult : Result
    {
        [DataMember(Name = "doc_version")]
        [XmlElement("doc_version")]
        public int DocumentVersion { get; set; }
    }
}
