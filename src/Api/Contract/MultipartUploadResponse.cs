/*
 * Response envelope carrying a MultipartUploadRequestResult, rooted at multipart_upload_response
 * with an empty XML namespace.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [XmlRoot("multipart_upload_response", Namespace = "")]
    [DataContract(Name = "multipart_upload_response")]
    public class MultipartUploadResponse : Response<MultipartUploadRequestResult>
    {
    }
}
