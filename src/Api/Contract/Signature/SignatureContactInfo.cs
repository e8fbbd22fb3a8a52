namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Contact info
    /// </summary>
    [DataContract(Name = "contact_field")]
    public class SignatureContactInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactInfo class
        /// </summary>
        public SignatureContactInfo()
        {
        }
        
        /// <summary>
        /// Gets or sets the contact id
        /// </summary>
        [DataMember(Name = "id")]
        [System.Xml.Serialization.XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the contact first name
        /// </summary>
        [DataMember(Name = "firstName")]
        [System.Xml.Serialization.XmlElement("firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the contact last name
        /// </summary>
        [DataMember(Name = "lastName")]
        [System.Xml.Serialization.XmlElement("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the contact email
        /// </summary>
        [DataMember(Name = "email")]
        [System.Xml.Serialization.XmlElement("email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the contact provider
        /// </summary>
        [DataMember(Name = "provider")]
        [System.Xml.Serialization.XmlElement("provider")]
        public string Provider { get; set; }
    }
}
