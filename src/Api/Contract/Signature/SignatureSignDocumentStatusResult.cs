/*
 * Status result with one SignatureSignDocumentStatusInfo per document; XmlElement makes each entry
 * a repeated documents element with no wrapper.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract]
    public class SignatureSignDocumentStatusResult : Result
    {
        [DataMember(Name = "documents")]
        [XmlElement("documents")]
        public SignatureSignDocumentStatusInfo[] Documents { get; set; }
    }
}
