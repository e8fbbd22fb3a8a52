using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Groupdocs.Viewer subscription
    /// </summary>
    [DataContract(Name = "subscription")]
    public class SubscriptionInfo
    {
        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        [DataMember(Name = "user")]
        [XmlElement("user")]
        public UserIdentity User { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets total users in subscription
        /// </summary>
        [DataMember(Name = "user_count")]
        [XmlElement("user_count")]
        public int UserCount { get; set; }

        /// <summary>
        /// Gets or sets used documents count in subscription
        /// </summary>
        [DataMember(Name = "doc_count")]
        [XmlElement("doc_count")]
        public int DocumentCount { get; set; }

        /// <summary>
        /// Gets or sets used viewer document tokens count in subscription
        /// </summary>
        [DataMember(Name = "tokens_used")]
        [XmlElement("tokens_used")]
        public int DocumentTokensUsed { get; set; }

        /// <summary>
        /// Gets or sets amount of disk space occupied by uploaded documents.
        /// </summary>
        [DataMember(Name = "space_used")]
        [XmlElement("space_used")]
        public long DiskSpaceUsed { get; set; }
    }
}
