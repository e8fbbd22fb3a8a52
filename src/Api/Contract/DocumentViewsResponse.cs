/*
 * Envelope named docviews_response that carries a DocumentViewsResult in XML and data-contract
 * form.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("docviews_response", Namespace = "")]
    [DataContract(Name = "docviews_response")]
    public class DocumentViewsResponse : Response<DocumentViewsResult>
    {
    }
}
