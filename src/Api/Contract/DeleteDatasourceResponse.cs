/*
 * Envelope named deldatasource_response that carries a DeleteDatasourceResult in both XML and
 * data-contract form.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [XmlRoot("deldatasource_response", Namespace = "")]
    [DataContract(Name = "deldatasource_response")]
    public class DeleteDatasourceResponse : Response<DeleteDatasourceResult>
    {
    }
}
