/*
 * Envelope named userstatus_response that wraps a DocumentUserStatusResult for XML and
 * data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("userstatus_response", Namespace = "")]
    [DataContract(Name = "userstatus_response")]
    public class DocumentUserStatusResponse : Response<DocumentUserStatusResult>
    {
    }
}
