using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
using Groupdocs.Swagger.Attributes;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Contains result of upload request.
    /// </summary>
    /// <group>File</group>
    [DataContract]
    public class UploadRequestResult : DocumentIdentity, IResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadRequestResult"/> class.
        /// </summary>
        public UploadRequestResult()
        {
        }

        /// <summary>
        /// Gets or sets the adjusted name.
        /// </summary>
        /// <value>
        /// The adjusted name.
        /// </value>
        [XmlElement("adj_name")]
        [DataMember(Name = "adj_name")]
        public string AdjustedName { get; set; }
        
        /// <summary>
        /// Gets or sets the URL. Note that this property is used to store temporal url only and is currently not preserved between server and js client communications. 
        /// Please use thFe documents storage proxy to apply authentication to requests. 
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        [DataMember(Name = "url")]
        [XmlElement("url")]
        public string Url { get; set; }

        /// <summary>
        /// Gets the type of the document.
        /// </summary>
        /// <value>
        /// The type of the document.
        /// </value>
        [XmlElement("type")]
        [DataMember(Name = "type")]
        public DocumentType Type { get; set; }

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>
        /// The type of the file.
        /// </value>
        [DataMember(Name = "file_type")]
        [XmlElement("file_type")]
        public FileType FileType { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        [XmlElement("size")]
        [DataMember(Name = "size")]
        public long Size { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [XmlElement("version")]
        [DataMember(Name = "version")]
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets the view job id.
        /// </summary>
        /// <value>
        /// The view job id.
        /// </value>
        [DataMember(Name = "view_job_id")]
        [XmlElement("view_job_id")]
        public decimal? ViewJobId { get; set; }

        /// <summary>
        /// Gets or sets the thumbnail image. Note that due to nature of Json.Net deserialization routine, 
        /// you need to use base64 encoded strings in order for this property to be deserialized.
        /// </summary>
        /// <value>
        /// The thumbnail.
        /// </value>
        [DataMember(Name = "thumbnail")]
        [XmlElement("thumbnail")]
        [SwaggerApiProperty(Type = "string")]
        public byte[] Thumbnail { get; set; }

        /// <summary>
        /// Gets or sets the upload date time.
        /// </summary>
        /// <value>
        /// The upload date time.
        /// </value>
        public DateTime UploadDateTime { get; set; }

        /// <summary>
        /// Gets or sets the upload time in milliseconds.
        /// </summary>
        /// <value>
        /// The upload time.
        /// </value>
        [XmlElement("upload_time")]
        [DataMember(Name = "upload_time")]
        public long UploadDateTimeJS
        {
            // Milliseconds since DateTimeConstants.Epoch. The cast drops any fraction toward zero,
            // so 1.5 seconds after Epoch gives 1500 and 2.7 ms gives 2. UploadDateTime has no
            // DataMember, so the data contract carries the time only through upload_time. An
            // instant before Epoch comes out negative.
            get { return (long)(UploadDateTime - DateTimeConstants.Epoch).TotalMilliseconds; }
            // Writes straight back to UploadDateTime, so both properties always share one stored
            // value and a round trip keeps whole milliseconds only. A value that moves the date
            // outside the DateTime range makes AddMilliseconds throw ArgumentOutOfRangeException.
            set { UploadDateTime = DateTimeConstants.Epoch.AddMilliseconds(value); }
        }
    }
}
