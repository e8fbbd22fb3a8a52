/*
 * Envelope named get_document_content_response that wraps a GetDocumentContentResult for XML and
 * data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Documents
{
    [DataContract(Name = "get_document_content_response")]
    [XmlRoot("get_document_content_response", Namespace = "")]
    public class GetDocumentContentResponse : Response<GetDocumentContentResult>
    {
    }
}
