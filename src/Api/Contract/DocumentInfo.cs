/*
 * Full document description built on DocumentDownloadInfo. It adds a name, an optional version, a
 * size, a type, a path and an access level, plus read-only string forms of its two enum values for
 * serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;
namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "document_info")]
    public class DocumentInfo : DocumentDownloadInfo
    {
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }
        [DataMember(Name = "version")]
        [XmlElement("version")]
        public int? Version { get; set; }
        [DataMember(Name = "size")]
        [XmlElement("size")]
        public long Size { get; set; }
        [DataMember(Name = "type")]
        [XmlElement("type")]
        public DocumentType Type { get; set; }
        /// <summary>
        /// Derived from Type on every read. The empty setter lets serializers that need a writable
        /// member accept the property, while any incoming value is discarded.
        /// </summary>
        [XmlElement("type_str")]
        [DataMember(Name = "type_str")]
        public string TypeStr
        {
            get
            {
                return this.Type.ToString();
            }
            set
            {
            }
        }
        /// <summary>
        /// Built the same way from the inherited FileType, so assigning it has no effect.
        /// </summary>
        [XmlElement("file_type_str")]
        [DataMember(Name = "file_type_str")]
        public string FileTypeStr
        {
            get
            {
                return this.FileType.ToString();
            }
            set
            {
            }
        }
        [DataMember(Name = "document_path")]
        [XmlElement("document_path")]
        public string DocumentPath { get; set; }
        [DataMember(Name = "access")]
        [XmlElement("access")]
        public AccessLevel Access { get; set; }
    }
}
