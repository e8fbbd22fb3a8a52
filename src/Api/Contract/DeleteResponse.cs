/*
 * Envelope named delete_response that wraps a DeleteResult in XML and data-contract form.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("delete_response", Namespace = "")]
    [DataContract(Name = "delete_response")]
    public class DeleteResponse : Response<DeleteResult>
    {
    }
}
