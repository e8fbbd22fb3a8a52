namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;

    using Groupdocs.Swagger.Attributes;

    /// <summary>
    /// Contact settings
    /// </summary>
    [DataContract(Name = "signature_contact_settings")]
    public class SignatureContactSettingsInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactSettingsInfo class
        /// </summary>
        public SignatureContactSettingsInfo()
        {
        }

        /// <summary>
        /// Gets or sets the contact first name
        /// </summary>
        [DataMember(Name = "firstName")]
        [System.Xml.Serialization.XmlElement("firstName")]
        [SwaggerApiProperty(Required = true)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the contact last name
        /// </summary>
        [DataMember(Name = "lastName")]
        [System.Xml.Serialization.XmlElement("lastName")]
        [SwaggerApiProperty(Required = true)]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the contact email
        /// </summary>
        [DataMember(Name = "email")]
        [System.Xml.Serialization.XmlElement("email")]
        [SwaggerApiProperty(Required = true)]
        public string Email { get; set; }
    }
}
