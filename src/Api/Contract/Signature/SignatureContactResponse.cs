namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Contact response
    /// </summary>
    [DataContract(Name = "signature_contact_response")]
    [System.Xml.Serialization.XmlRoot("signature_contact_response", Namespace = "")]
    public class SignatureContactResponse : Response<SignatureContactResult>
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactResponse class
        /// </summary>
        public SignatureContactResponse()
        {
        }
    }
    
    /// <summary>
    /// Contact result
    /// </summary>
    [DataContract]
    public class SignatureContactResult : Result
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureContactResult class
        /// </summary>
        public SignatureContactResult()
        {
        }

        /// <summary>
        /// Contact
        /// </summary>
        [DataMember(Name = "contact")]
        [System.Xml.Serialization.XmlElement("contact")]
        public SignatureContactInfo Contact { get; set; }
    }
}
