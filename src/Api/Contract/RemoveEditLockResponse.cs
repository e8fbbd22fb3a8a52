/*
 * Response envelope carrying a RemoveEditLockResult; its XML root and contract name are
 * addlock_response.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("addlock_response", Namespace = "")]
    [DataContract(Name = "addlock_response")]
    public class RemoveEditLockResponse : Response<RemoveEditLockResult>
    {
    }
}
