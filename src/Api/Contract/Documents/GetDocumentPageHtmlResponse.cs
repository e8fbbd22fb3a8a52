/*
 * Envelope named get_document_page_html_response that wraps a GetDocumentPageHtmlResult for XML
 * and data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Documents
{
    [DataContract(Name = "get_document_page_html_response")]
    [XmlRoot("get_document_page_html_response", Namespace = "")]
    public class GetDocumentPageHtmlResponse : Response<GetDocumentPageHtmlResult>
    {
    }
}
