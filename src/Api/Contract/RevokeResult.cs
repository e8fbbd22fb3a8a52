/*
 * Result type carrying a user GUID and private key, with matching snake_case names for XML and
 * data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    [DataContract]
    public class RevokeResult : IResult
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances.
        /// </summary>
        public RevokeResult()
        {

        }

        [XmlElement("user_guid")]
        [DataMember(Name = "user_guid")]
        public string UserGuid { get; set; }
        
        [DataMember(Name = "user_privatekey")]
        [XmlElement("user_privatekey")]
        public string PrivateKey { get; set; }
    }
}
