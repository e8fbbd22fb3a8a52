using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Convert complete response wrapper with result data data contract
  /// </summary>
  [XmlRoot("convert_response", Namespace = "")]
  [DataContract(Name = "convert_response")]
  public class ConvertResponse : Response<ConvertRequestResult>
  {
  }
}
