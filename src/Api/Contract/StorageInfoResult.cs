using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    ///  Storage info command result
    /// </summary>
    [DataContract]
    public class StorageInfoResult : Result
    {
        /// <summary>
        /// Total space (bytes)
        /// </summary>
        [DataMember(Name = "total_space")]
        [XmlElement("total_space")]
        public long? TotalSpace { get; set; }
        /// <summary>
        /// Available space (bytes)
        /// </summary>
        [DataMember(Name = "avail_space")]
        [XmlElement("avail_space")]
        public long? AvailableSpace { get; set; }

        /// <summary>
        /// Ammount of Total DOC Credits
        /// </summary>
        [DataMember(Name = "doc_credits")]
        [XmlElement("doc_credits")]
        public int? TotalCredits { get; set; }

        /// <summary>
        /// Ammount of Available DOC Credits
        /// </summary>
        [DataMember(Name = "avail_credits")]
        [XmlElement("avail_credits")]
        public int? AvailableCredits { get; set; }

        /// <summary>
        /// Total Documents Allowed
        /// </summary>
        [DataMember(Name = "total_documents")]
        [XmlElement("total_documents")]
        public int? TotalDocuments { get; set; }

        /// <summary>
        /// Available Documents Allowed
        /// </summary>
        [DataMember(Name = "avail_documents")]
        [XmlElement("avail_documents")]
        public long? AvailableDocuments { get; set; }

        /// <summary>
        /// Viewing file max size
        /// </summary>
        [DataMember(Name = "maxViewingFileSize")]
        [XmlElement("maxViewingFileSize")]
        public long? MaxViewingFileSize { get; set; }
    }
}
