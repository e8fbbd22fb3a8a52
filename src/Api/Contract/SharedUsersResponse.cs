namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    
    using System.Xml;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Response of users who have shared the document
    /// </summary>
    [DataContract(Name = "share_response")]
    [XmlRoot("share_response", Namespace = "")]
    public class SharedUsersResponse : Response<SharedUsersResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SharedUsersResponse class
        /// </summary>
        public SharedUsersResponse()
        {
        }
    }
    
    /// <summary>
    /// Contains result of users sharing
    /// </summary>
    [DataContract]
    public class SharedUsersResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.SharedUsersResult class
        /// </summary>
        public SharedUsersResult()
        {
        }

        /// <summary>
        /// Gets or sets the user that owns the document
        /// </summary>
        [XmlElement("owner")]
        [DataMember(Name = "owner")]
        public UserInfo Owner { get; set; }

        /// <summary>
        /// Gets or sets the users who shared the document
        /// </summary>
        [DataMember(Name = "shared_users")]
        [XmlElement("shared_users")]
        public UserInfo[] SharedUsers { get; set; }
    }
}
