/*
 * Result holding one page's markup as a single string in the pageHtml element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Documents
{
    [DataContract]
    public class GetDocumentPageHtmlResult : Result
    {
        [DataMember(Name = "pageHtml")]
        [XmlElement("pageHtml")]
        public string PageHtml { get; set; }
    }
}
