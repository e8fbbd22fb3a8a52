using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Create folder result wrapper
  /// </summary>
  [XmlRoot("rename_response", Namespace = "")]
  [DataContract(Name = "rename_response")]
  public class CreateFolderResponse : Response<CreateFolderResult>
  { }
}
