using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// ChangePassword complete response wrapper with result data data contract
  /// </summary>
  [XmlRoot("changepswd_response", Namespace = "")]
  [DataContract(Name = "changepswd_response")]
  public class ChangePasswordResponse : Response<ChangePasswordResult>
  {
  }
}
