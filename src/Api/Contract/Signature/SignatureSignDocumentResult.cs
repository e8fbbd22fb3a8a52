/*
 * Adds a jobId string to the members inherited from Result; because no Name is given, the data
 * contract takes the class name.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract]
    public class SignatureSignDocumentResult : Result
    {
        [XmlElement("jobId")]
        [DataMember(Name = "jobId")]
        public string JobId { get; set; }
    }
}
