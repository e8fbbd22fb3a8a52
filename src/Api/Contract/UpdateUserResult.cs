using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Result of user update
    /// </summary>
    [DataContract]
    public class UpdateUserResult : IResult
    {
        /// <summary>
        /// Gets or sets UserGuid
        /// </summary>
        [DataMember(Name = "user_guid")]
        [XmlElement("user_guid")]
        public string UserGuid { get; set; }
    }
}
