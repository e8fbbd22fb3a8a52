using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Create job complete response wrapper with result data data contract
  /// </summary>
  [XmlRoot("createjob_response", Namespace = "")]
  [DataContract(Name = "createjob_response")]
  public class CreateJobResponse : Response<CreateJobResult>
  {
  }
}
