/*
 * Reports one document in a status result: its id and a nullable JobStatus, where null means no
 * status was sent or set.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_sign_document_status_info")]
    public class SignatureSignDocumentStatusInfo
    {
        [DataMember(Name = "documentId")]
        [XmlElement("documentId")]
        public string DocumentId { get; set; }
        [XmlElement("status")]
        [DataMember(Name = "status")]
        public JobStatus? Status { get; set; }
    }
}
