namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using Groupdocs.Common;
    
    /// <summary>
    /// Contact integration settings
    /// </summary>
    [DataContract(Name = "signature_integration_contact_settings")]
    public class SignatureContactIntegrationSettings
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactIntegrationSettings class
        /// </summary>
        public SignatureContactIntegrationSettings()
        {
        }

        /// <summary>
        /// Gets or sets the contact provider
        /// </summary>
        [DataMember(Name = "provider")]
        [System.Xml.Serialization.XmlElement("provider")]
        public ContactProvider Provider { get; set; }

        /// <summary>
        /// Gets or sets the refresh token
        /// </summary>
        [DataMember(Name = "refreshToken")]
        [System.Xml.Serialization.XmlElement("refreshToken")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets the access token
        /// </summary>
        [DataMember(Name = "accessToken")]
        [System.Xml.Serialization.XmlElement("accessToken")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets the access token expiration
        /// </summary>
        [DataMember(Name = "accessTokenExpiration")]
        [System.Xml.Serialization.XmlElement("accessTokenExpiration")]
        public string AccessTokenExpiration { get; set; }
    }
}
