using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Create package complete response wrapper with result data data contract
    /// </summary>
  [XmlRoot("package_response", Namespace = "")]
  [DataContract(Name = "package_response")]
  public class CreatePackageResponse : Response<CreatePackageResult>
  {
  }
}
