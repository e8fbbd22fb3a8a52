/*
 * Folder creation result adding the folder's id and path, each under one lowercase name for both
 * serializers.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
  [DataContract]
  public class CreateFolderResult: Result
  {
    [DataMember(Name = "id")]
    [XmlElement("id")]
    public decimal Id { get; set; }
    [DataMember(Name = "path")]
    [XmlElement("path")]
    public string Path { get; set; }
  }
}
