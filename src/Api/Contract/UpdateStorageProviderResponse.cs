using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Update storage provider response from the REST service
    /// </summary>
    [DataContract(Name = "updstorage_response")]
    [XmlRoot("updstorage_response", Namespace = "")]
    public class UpdateStorageProviderResponse : Response<UpdateStorageProviderResult>
    {
    }
}
