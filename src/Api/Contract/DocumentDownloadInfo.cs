/*
 * Extends DocumentIdentity with a url and a file type, each stored in a private field behind a
 * plain property.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class DocumentDownloadInfo : DocumentIdentity
    {
        private string url;
        private FileType fileType;
        /// <summary>
        /// Serialized as url and file_type. DocumentInfo derives from this type, so these names
        /// also appear in its output.
        /// </summary>
        [DataMember(Name = "url")]
        [XmlElement("url")]
        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                this.url = value;
            }
        }
        [DataMember(Name = "file_type")]
        [XmlElement("file_type")]
        public FileType FileType
        {
            get
            {
                return this.fileType;
            }
            set
            {
                this.fileType = value;
            }
        }
    }
}
