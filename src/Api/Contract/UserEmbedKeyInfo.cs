/*
 * Defines the data shape of a user's embed key for serialization both as a data contract and
 * through XmlSerializer, with the owning user nested as a UserIdentity under "user".
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Groupdocs.Api.Contract
{
    [DataContract(Name = "user_embed_key_info")]
    public class UserEmbedKeyInfo
    {
        public UserEmbedKeyInfo() { }

        /// <summary>
        /// Each property carries the same name in DataMember and XmlElement, so both serializers
        /// produce matching element names. Changing one name without the other makes the two
        /// formats differ.
        /// </summary>
        [DataMember(Name = "user")]
        [XmlElement("user")]
        public UserIdentity User { get; set; }

        [DataMember(Name = "guid")]
        [XmlElement("guid")]
        public string Guid { get; set; }

        [XmlElement("area")]
        [DataMember(Name = "area")]
        public string Area { get; set; }

        [DataMember(Name = "active")]
        [XmlElement("active")]
        public bool Active { get; set; }

        [DataMember(Name = "hit_count")]
        [XmlElement("hit_count")]
        public int HitCount { get; set; }

    }

    [DataContract(Name = "userid")]
    public class UserIdentity
    {
        public UserIdentity() { }
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public long Id { get; set; }
        [DataMember(Name = "guid")]
        [XmlElement("guid")]
        public string Guid { get; set; }
        [DataMember(Name = "primary_email")]
        [XmlElement("primary_email")]
        public string PrimaryEmail { get; set; }
    }
}
