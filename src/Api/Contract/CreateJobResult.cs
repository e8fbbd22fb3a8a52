using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
  /// <summary>
  /// Job creation outcome, carrying both the numeric job_id and the string job_guid identifiers.
  /// </summary>
  [DataContract]
  public class CreateJobResult : Result
  {
    /// Create Job integer identifier
    [XmlElement("job_id")]
    [DataMember(Name = "job_id")]
    public decimal JobId { get; set; }

    //Create Job result job guid
    [XmlElement("job_guid")]
    [DataMember(Name = "job_guid")]
    public string JobGuid { get; set; }

  }
}
