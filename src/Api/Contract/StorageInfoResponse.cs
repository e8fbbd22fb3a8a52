using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    ///  Response for the storage info command
    /// </summary>
    [DataContract(Name = "storageinfo_response")]
    [XmlRoot("storageinfo_response", Namespace = "")]
    public class StorageInfoResponse : Response<StorageInfoResult> {

    }
}
