using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Compress complete response wrapper with result data data contract
  /// </summary>
  [XmlRoot("compress_response", Namespace = "")]
  [DataContract(Name = "compress_response")]
  public class CompressResponse : Response<CompressRequestResult>
  {
  }
}
