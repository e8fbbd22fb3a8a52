/*
 * Package creation result adding a URL string, serialized as url in XML and data contracts.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
  [DataContract]
  public class CreatePackageResult : Result
  {
    /// Create package url
    [XmlElement("url")]
    [DataMember(Name = "url")]
    public string Url { get; set; }

  }
}
