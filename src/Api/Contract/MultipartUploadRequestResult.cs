/*
 * Multipart upload result holding an array of UploadRequestResult entries in a public field. It
 * implements IResult directly.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class MultipartUploadRequestResult : IResult
    {
        [DataMember(Name = "upload_Request_Results")]
        [XmlElement("upload_Request_Results")]
        public UploadRequestResult[] UploadRequestResults;
    }
}
