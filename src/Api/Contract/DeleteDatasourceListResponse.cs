/*
 * Envelope named deletedatasourcelist_response that wraps a DeleteDatasourceListResult for XML and
 * data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("deletedatasourcelist_response", Namespace = "")]
    [DataContract(Name = "deletedatasourcelist_response")]
    public class DeleteDatasourceListResponse : Response<DeleteDatasourceListResult>
    {
    }
}
