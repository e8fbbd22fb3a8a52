/*
 * Document info result built on DocumentIdentity. It adds a page count, a views count and a
 * DocumentViewInfo, written as page_count, views_count and last_view.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Documents
{
    [DataContract]
    public class GetDocumentInfoResult : DocumentIdentity, IResult
    {
        [DataMember(Name = "page_count")]
        [XmlElement("page_count")]
        public int PageCount { get; set; }
        [DataMember(Name = "views_count")]
        [XmlElement("views_count")]
        public int ViewsCount { get; set; }
        [DataMember(Name = "last_view")]
        [XmlElement("last_view")]
        public DocumentViewInfo LastView { get; set; }
    }
}
