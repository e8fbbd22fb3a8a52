namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Contacts response
    /// </summary>
    [DataContract(Name = "signature_contacts_response")]
    [System.Xml.Serialization.XmlRoot("signature_contacts_response", Namespace = "")]
    public class SignatureContactsResponse : Response<SignatureContactsResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactsResponse class
        /// </summary>
        public SignatureContactsResponse()
        {
        }
    }
    
    /// <summary>
    /// Contacts result
    /// </summary>
    [DataContract]
    public class SignatureContactsResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactsResult class
        /// </summary>
        public SignatureContactsResult()
        {
        }

        /// <summary>
        /// Gets or sets the total contact count
        /// </summary>
        [DataMember(Name = "count")]
        [System.Xml.Serialization.XmlElement("count")]
        public int Count { get; set; }

        /// <summary>
        /// Gets or sets the contacts
        /// </summary>
        [DataMember(Name = "contacts")]
        [System.Xml.Serialization.XmlArray("contacts")]
        [System.Xml.Serialization.XmlArrayItem("contacts")]
        public SignatureContactInfo[] Contacts { get; set; }
    }
}
