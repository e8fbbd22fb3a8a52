namespace Groupdocs.Api.Contract
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Role information
    /// </summary>
    [DataContract(Name = "role")]
    public class RoleInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.RoleInfo class
        /// </summary>
        public RoleInfo()
        {
        }

        /// <summary>
        /// Role ID
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public decimal Id { get; set; }

        /// <summary>
        /// Role name
        /// </summary>
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
