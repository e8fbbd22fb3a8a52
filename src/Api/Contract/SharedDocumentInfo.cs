namespace Groupdocs.Api.Contract
{
    using Groupdocs.Common;
    
    using System;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Information about the document shared to other people
    /// </summary>
    [DataContract(Name = "document")]
    public class SharedDocumentInfo : DocumentInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SharedDocumentInfo class
        /// </summary>
        public SharedDocumentInfo()
        {
        }

        /// <summary>
        /// Document user status
        /// </summary>
        [XmlElement("status")]
        [DataMember(Name = "status")]
        public DocumentUserStatus Status { get; set; }

        /// <summary>
        /// Owner
        /// </summary>
        [DataMember(Name = "owner")]
        [XmlElement("owner")]
        public UserInfo Owner { get; set; }

        /// <summary>
        /// Sharers
        /// </summary>
        [DataMember(Name = "sharers")]
        [XmlArrayItem("sharer")]
        [XmlArray("sharers")]
        public UserInfo[] Sharers { get; set; }
        
        /// <summary>
        /// Document sharing time
        /// </summary>
        public DateTime? SharedOn { get; set; }

        /// <summary>
        /// Document sharing time
        /// </summary>
        [XmlElement("shared_on")]
        [DataMember(Name = "shared_on")]
        public long SharedOnJS
        {
            get
            {
                // Milliseconds since DateTimeConstants.Epoch, cut toward zero by the cast, and a
                // null SharedOn gives 0. For example, Epoch plus 1.5 seconds gives 1500, and a
                // time before Epoch gives a negative number.
                return (long)((this.SharedOn ?? DateTimeConstants.Epoch) - DateTimeConstants.Epoch).TotalMilliseconds;
            }

            set
            {
                // The setter never stores null, so a null SharedOn comes back from a round trip as
                // Epoch itself.
                this.SharedOn = DateTimeConstants.Epoch.AddMilliseconds(value);
            }
        }
    }
}
