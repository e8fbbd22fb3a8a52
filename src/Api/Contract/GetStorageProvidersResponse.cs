/*
 * Wraps the storage provider list under the storages_response root, naming its base type by full
 * namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
	[XmlRoot(ElementName = "storages_response", Namespace = "")]
	[DataContract(Name = "storages_response")]
    public class GetStorageProvidersResponse : Groupdocs.Api.Contract.Response<GetStorageProvidersResult>
    {
    }

}
