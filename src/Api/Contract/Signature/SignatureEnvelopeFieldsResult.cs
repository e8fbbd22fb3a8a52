using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Class for information about result for GetDocumentFields
    /// </summary>
    [DataContract]
    public class SignatureEnvelopeFieldsResult : Result
    {
        /// <summary>
        /// Gets or sets envelope identifier
        /// </summary>
        [DataMember(Name = "envelopeId")]
        [XmlElement("envelopeId")]
        public string EnvelopeId { get; set; }

        /// <summary>
        /// Gets or sets array of fields information
        /// </summary>
        [DataMember(Name = "fields")]
        [XmlArray("fields")]
        [XmlArrayItem("field")]
        public SignatureEnvelopeFieldInfo[] Fields { get; set; }
    }
}
