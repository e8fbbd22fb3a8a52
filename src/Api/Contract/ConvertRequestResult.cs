/*
 * Conversion request result adding the job ID, a decimal serialized as job_id by both serializers.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract
{
  [DataContract]
  public class ConvertRequestResult : Result
  {
    //Job ID
    [XmlElement("job_id")]
    [DataMember(Name = "job_id")]
    public decimal JobId { get; set; }
  }
}
