using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Template information
    /// </summary>
    [DataContract(Name = "template")]
    public class TemplateInfo : DocumentIdentity
    {
        /// <summary>
        /// Gets or sets the name of the template
        /// </summary>
        /// <value>The name of the template.</value>
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets number of fields in the template
        /// </summary>
        /// <value>The number of fields in the template.</value>
        [XmlElement("field_count")]
        [DataMember(Name = "field_count")]
        public int FieldCount { get; set; }

        /// <summary>
        /// Gets or sets size of initial document in bytes
        /// </summary>
        [XmlElement("size")]
        [DataMember(Name = "size")]
        public long Size { get; set; }
        
        /// <summary>
        /// Gets or sets the type of initial document
        /// </summary>
        /// <value>The type of initial document.</value>
        [DataMember(Name = "fileType")]
        [XmlElement("fileType")]
        public string FileType { get; set; }

        /// <summary>
        /// Gets or sets number of dependent questionnaires.
        /// </summary>
        [XmlElement("dependent_questionnaires_count")]
        [DataMember(Name = "dependent_questionnaires_count")]
        public int DependentQuestionnairesCount { get; set; }

        /// <summary>
        /// Gets or sets the upload date and time.
        /// </summary>
        public DateTime UploadDateTime { get; set; }

        /// <summary>
        /// Gets or sets the upload date and time.
        /// </summary>
        [XmlElement("upload_time")]
        [DataMember(Name = "upload_time")]
        public long UploadDateTimeJS
        {
            // Milliseconds since DateTimeConstants.Epoch, with the cast dropping any fraction:
            // 1500.9 ms after the epoch reads 1500. Subtraction ignores DateTime.Kind, so
            // UploadDateTime must share the epoch's time base or the value shifts by the offset.
            get
            {
                return (long)(UploadDateTime - DateTimeConstants.Epoch).TotalMilliseconds;
            }
            set
            {
                // Rebuilds UploadDateTime from whole milliseconds, so sub-millisecond ticks are
                // lost on a round trip. A value outside the DateTime range throws
                // ArgumentOutOfRangeException.
                UploadDateTime = DateTimeConstants.Epoch.AddMilliseconds(value);
            }
        }
    }
}
