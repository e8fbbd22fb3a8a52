/*
 * Request item that pairs a name with a data string for one document. Both members are IsRequired,
 * so DataContractSerializer rejects input that lacks either element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Swagger.Attributes;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_sign_document_document_settings")]
    public class SignatureSignDocumentDocumentSettingsInfo
    {
        [SwaggerApiProperty(Required = true)]
        [XmlElement("name")]
        [DataMember(IsRequired = true, Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Both serializers pass this string through unchanged, and nothing here checks its
        /// content.
        /// </summary>
        [SwaggerApiProperty(Required = true)]
        [XmlElement("data")]
        [DataMember(IsRequired = true, Name = "data")]
        public string Data { get; set; }
    }
}
