/*
 * Result listing document identities under the files element, returned inside DecompressResponse.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DecompressRequestResult : IResult
    {
        [DataMember(Name = "files")]
        [XmlElement("files")]
        public DocumentIdentity[] ContainingFiles { get; set; }
    }
}
