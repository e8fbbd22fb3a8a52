/*
 * Password change result adding the user GUID, serialized as user_guid for both XML and data
 * contracts.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
  [DataContract]
  public class ChangePasswordResult : Result
  {
    /// User GUID
    [XmlElement("user_guid")]
    [DataMember(Name = "user_guid")]
    public string UserGuid { get; set; }

  }
}
