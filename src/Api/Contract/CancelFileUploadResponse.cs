/*
 * Defines the reply to cancelling a file upload, wrapping CancelFileUploadResult in the generic
 * Response envelope.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "cancelFileUpload_response")]
    [XmlRoot("cancelFileUpload_response", Namespace = "")]
    public class CancelFileUploadResponse : Response<CancelFileUploadResult>
    {
    }
}
