/*
 * Base identity for documents, pairing a numeric id with a guid string. DocumentDownloadInfo and
 * GetDocumentInfoResult derive from it, and DecompressRequestResult returns an array of it.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "document_identity")]
    public class DocumentIdentity
    {
        /// <summary>
        /// Document identity
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public decimal Id { get; set; }
        /// <summary>
        /// Document guid
        /// </summary>
        [DataMember(Name = "guid")]
        [XmlElement("guid")]
        public string Guid { get; set; }
    }
}
