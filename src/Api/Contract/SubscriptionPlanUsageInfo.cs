using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Subscription plan usage information
    /// </summary>
    [DataContract]
    public class SubscriptionPlanUsageInfo
    {
        /// <summary>
        /// Gets or sets the users.
        /// </summary>
        /// <value>The users.</value>
        [DataMember(Name = "users")]
        [XmlElement("users")]
        public int? Users { get; set; }

        /// <summary>
        /// Gets or sets the document count.
        /// </summary>
        /// <value>The document count.</value>
        [DataMember(Name = "document_count")]
        [XmlElement("document_count")]
        public long? DocumentCount { get; set; }

        /// <summary>
        /// Gets or sets the viewer.
        /// </summary>
        /// <value>The viewer.</value>
        [DataMember(Name = "viewer")]
        [XmlElement("viewer")]
        public int? Viewer { get; set; }

        /// <summary>
        /// Gets or sets the comparison.
        /// </summary>
        /// <value>The comparison.</value>
        [DataMember(Name = "comparison")]
        [XmlElement("comparison")]
        public int? Comparison { get; set; }

        /// <summary>
        /// Gets or sets the sharing.
        /// </summary>
        /// <value>The sharing.</value>
        [DataMember(Name = "sharing")]
        [XmlElement("sharing")]
        public int? Sharing { get; set; }

        /// <summary>
        /// Gets or sets the API.
        /// </summary>
        /// <value>The API.</value>
        [DataMember(Name = "api")]
        [XmlElement("api")]
        public int? API { get; set; }

        /// <summary>
        /// Gets or sets the branding.
        /// </summary>
        /// <value>The branding.</value>
        [DataMember(Name = "branding")]
        [XmlElement("branding")]
        public bool? Branding { get; set; }

        /// <summary>
        /// Gets or sets the max size of the document.
        /// </summary>
        /// <value>The max size of the document.</value>
        [DataMember(Name = "max_document_size")]
        [XmlElement("max_document_size")]
        public int? MaxDocumentSize { get; set; }

        /// <summary>
        /// Gets or sets the storage space.
        /// </summary>
        /// <value>The storage space.</value>
        [DataMember(Name = "storage_space")]
        [XmlElement("storage_space")]
        public long? StorageSpace { get; set; }

        /// <summary>
        /// Gets or sets the document tokens.
        /// </summary>
        /// <value>The document tokens.</value>
        [DataMember(Name = "document_tokens")]
        [XmlElement("document_tokens")]
        public int? DocumentTokens { get; set; }

        /// <summary>
        /// Gets or sets the watermark.
        /// </summary>
        /// <value>The watermark.</value>
        [DataMember(Name = "watermarking")]
        [XmlElement("watermarking")]
        public bool? Watermarking { get; set; }

        /// <summary>
        /// Gets or sets the storage providers.
        /// </summary>
        /// <value>The storage providers.</value>
        [DataMember(Name = "storage_providers")]
        [XmlElement("storage_providers")]
        public bool? StorageProviders { get; set; }

        /// <summary>
        /// Gets or sets the private storage.
        /// </summary>
        /// <value>The private storage.</value>
        [DataMember(Name = "private_storage")]
        [XmlElement("private_storage")]
        public bool? PrivateStorage { get; set; }

        /// <summary>
        /// Gets or sets the assembly.
        /// </summary>
        /// <value>The assembly.</value>
        [DataMember(Name = "assembly")]
        [XmlElement("assembly")]
        public int? Assembly { get; set; }

        /// <summary>
        /// Gets or sets the signature.
        /// </summary>
        /// <value>The signature.</value>
        [DataMember(Name = "signature")]
        [XmlElement("signature")]
        public int? Signature { get; set; }

        /// <summary>
        /// Gets or sets the conversion.
        /// </summary>
        /// <value>The conversion.</value>
        [DataMember(Name = "conversion")]
        [XmlElement("conversion")]
        public int? Conversion { get; set; }

        /// <summary>
        /// Gets or sets the annotation.
        /// </summary>
        /// <value>The annotation.</value>
        [DataMember(Name = "annotation")]
        [XmlElement("annotation")]
        public int? Annotation { get; set; }

        /// <summary>
        /// Gets or sets the embeddings count.
        /// </summary>
        /// <value>The embeddings.</value>
        [DataMember(Name = "embeddings")]
        [XmlElement("embeddings")]
        public int? Embeddings { get; set; }
    }
}
