using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// File upload response
    /// </summary>
    /// <group>File</group>
    [DataContract(Name = "upload_response")]
    [XmlRoot("upload_response", Namespace = "")]
    public class UploadResponse : Response<UploadRequestResult>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadResponse"/> class.
        /// </summary>
        public UploadResponse()
            : base()
        {
        }
    }
}
