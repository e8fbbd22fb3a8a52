using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Compress request result
  /// </summary>
  [DataContract]
  public class CompressRequestResult : DocumentIdentity, IResult
  {
  }
}
