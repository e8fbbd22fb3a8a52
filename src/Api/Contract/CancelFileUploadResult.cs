using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
  ///<summary>
  /// Result of cancelling file upload
  ///</summary>
  [DataContract]
  public class CancelFileUploadResult : Result
  {
#pragma warning disable 1591
    
#pragma warning restore 1591
  }
}
