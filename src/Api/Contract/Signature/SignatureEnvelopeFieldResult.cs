using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Class for information about result for GetDocumentField
    /// </summary>
    [DataContract]
    public class SignatureEnvelopeFieldResult : Result
    {
        /// <summary>
        /// Gets or sets envelope identifier
        /// </summary>
        [DataMember(Name = "envelopeId")]
        [XmlElement("envelopeId")]
        public string EnvelopeId { get; set; }

        /// <summary>
        /// Gets or sets document identifier
        /// </summary>
        [DataMember(Name = "documentId")]
        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets recipient identifier
        /// </summary>
        [DataMember(Name = "recipientId")]
        [XmlElement("recipientId")]
        public string RecipientId { get; set; }
        
        ///<summary>
        ///Gets or sets field info
        ///</summary>        
        [DataMember(Name = "field")]
        [XmlElement("field")]
        public SignatureEnvelopeFieldInfo Field { get; set; }
    }
}
