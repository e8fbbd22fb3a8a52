/*
 * Carries counts of users, documents and activity as a plain data object that
 * DataContractSerializer and XmlSerializer both read and write. Each property has matching
 * XmlElement and DataMember names, so the two formats share one set of keys. Every counter is int
 * rather than int?, so an absent element comes back as 0 instead of null, and no count above
 * int.MaxValue can be carried.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// System metrics collected by the service
    /// </summary>
    [DataContract(Name = "metrics")]
    public class SystemMetrics
    {
        [XmlElement("users")]
        [DataMember(Name = "users")]
        public int TotalUsers { get; set; }

        [XmlElement("documents")]
        [DataMember(Name = "documents")]
        public int TotalDocuments { get; set; }

        /// <summary>
        /// Serialized as views. The wire name comes from the attributes, so renaming the property
        /// leaves the format unchanged, while editing one attribute string changes only that
        /// format.
        /// </summary>
        [XmlElement("views")]
        [DataMember(Name = "views")]
        public int TotalViewes { get; set; }

        [XmlElement("conversions")]
        [DataMember(Name = "conversions")]
        public int TotalConversions { get; set; }

        [XmlElement("assemblies")]
        [DataMember(Name = "assemblies")]
        public int TotalAssemblies { get; set; }

        [XmlElement("questionnaires")]
        [DataMember(Name = "questionnaires")]
        public int TotalQuestionnaires { get; set; }

        /// <summary>
        /// Snake_case names such as shared_docs must stay the same in both attributes to keep XML
        /// and data contract output alike.
        /// </summary>
        [XmlElement("shared_docs")]
        [DataMember(Name = "shared_docs")]
        public int TotalSharedDocuments { get; set; }

        [XmlElement("shared_folders")]
        [DataMember(Name = "shared_folders")]
        public int TotalSharedFolders { get; set; }

        [XmlElement("envelopes")]
        [DataMember(Name = "envelopes")]
        public int TotalEnvelopes { get; set; }

        [XmlElement("signatures")]
        [DataMember(Name = "signatures")]
        public int TotalSignatures { get; set; }

        [XmlElement("forms")]
        [DataMember(Name = "forms")]
        public int TotalForms { get; set; }

        [XmlElement("signed_forms")]
        [DataMember(Name = "signed_forms")]
        public int TotalSignedForms { get; set; }

        [XmlElement("comparisons")]
        [DataMember(Name = "comparisons")]
        public int TotalComparisons { get; set; }

        [XmlElement("annotation_sessions")]
        [DataMember(Name = "annotation_sessions")]
        public int TotalAnnotationSessions { get; set; }

        [XmlElement("annotations")]
        [DataMember(Name = "annotations")]
        public int TotalAnnotations { get; set; }

        [XmlElement("annotation_replies")]
        [DataMember(Name = "annotation_replies")]
        public int TotalAnnotationReplies { get; set; }
    }
}
