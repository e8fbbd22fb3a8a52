using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Common;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Storage provider
    /// </summary>
    [DataContract(Name = "storage")]
    public class StorageProviderInfo
    {
        /// <summary>
        /// Id of storage
        /// </summary>
        /// <value>Id of storage</value>
        [DataMember(Name="id")]
        [XmlElement("id")]
        public decimal Id { get; set; }

        /// <summary>
        /// Gets or sets the storage provider.
        /// </summary>
        /// <value>The provider.</value>
        [DataMember(Name="provider")]
        [XmlElement("provider")]
        public StorageProvider Provider { get; set; }
  
        /// <summary>
        /// Gets or sets the type of the storage.
        /// </summary>
        /// <value>The type.</value>
        [DataMember(Name="type")]
        [XmlElement("type")]
        public StorageType Type { get; set; }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>The token.</value>
        [DataMember(Name="token")]
        [XmlElement("token")]
        public byte[] Token { get; set; }

        /// <summary>
        /// Gets or sets the public key.
        /// </summary>
        /// <value>The public key.</value>
        [DataMember(Name="publicKey")]
        [XmlElement("publicKey")]
        public string PublicKey { get; set; }

        /// <summary>
        /// Gets or sets the private key.
        /// </summary>
        /// <value>The private key.</value>
        [DataMember(Name="privateKey")]
        [XmlElement("privateKey")]
        public string PrivateKey { get; set; }

        /// <summary>
        /// Gets or sets the root folder.
        /// </summary>
        /// <value>The root folder.</value>
        [DataMember(Name="rootFolder")]
        [XmlElement("rootFolder")]
        public string RootFolder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is primary storage.
        /// </summary>
        /// <value><c>true</c> if this instance is primary; otherwise, <c>false</c>.</value>
        [DataMember(Name="isPrimary")]
        [XmlElement("isPrimary")]
        public bool IsPrimary { get; set; }

        /// <summary>
        /// Gets or sets service host.
        /// </summary>
        /// <value>The service host.</value>
        [DataMember(Name = "serviceHost")]
        [XmlElement("serviceHost")]
        public string ServiceHost { get; set; }

        /// <summary>
        /// Gets or sets the sync options.
        /// </summary>
        /// <value>The sync options.</value>
        [XmlElement("syncOptions")]
        [DataMember(Name = "syncOptions")]
        public StorageSyncOptions SyncOptions { get; set; }

        /// <summary>
        /// Gets or sets airbox alternative public key
        /// </summary>
        [XmlElement("altPublicKey")]
        [DataMember(Name = "altPublicKey")]
        public string AlternatePublicKey { get; set; }

        /// <summary>
        /// Gets or sets airbox alternative private key
        /// </summary>
        [DataMember(Name = "altPrivateKey")]
        [XmlElement("altPrivateKey")]
        public string AlternatePrivateKey { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [interoperable].
        /// </summary>
        /// <value><c>true</c> if [interoperable]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "interoperable")]
        [XmlElement("interoperable")]
        public bool? Interoperable { get; set; }
    }
}
