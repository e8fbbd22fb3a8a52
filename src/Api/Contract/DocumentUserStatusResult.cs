/*
 * Result pairing a document's full DocumentInfo with an owner id, a user id and that user's
 * DocumentUserStatus, written as doc_info, owner_id, user_id and user_status.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DocumentUserStatusResult : Result
    {
        [XmlElement("doc_info")]
        [DataMember(Name = "doc_info")]
        public DocumentInfo Document { get; set; }
        [XmlElement("owner_id")]
        [DataMember(Name = "owner_id")]
        public decimal OwnerId { get; set; }
        [DataMember(Name = "user_id")]
        [XmlElement("user_id")]
        public decimal UserId { get; set; }
        [XmlElement("user_status")]
        [DataMember(Name = "user_status")]
        public DocumentUserStatus UserStatus { get; set; }
    }
}
