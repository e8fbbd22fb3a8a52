/*
 * Describes one signer in a sign-document request: name and email, a rectangle given by top, left,
 * width and height, a placement string, optional data and optional field definitions. Every member
 * except data and fields is IsRequired, so DataContractSerializer fails on input that omits any of
 * the others.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Groupdocs.Api.Contract.Signature;
using Groupdocs.Swagger.Attributes;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_sign_document_signer_settings")]
    public class SignatureSignDocumentSignerSettingsInfo
    {
        [XmlElement("name")]
        [DataMember(IsRequired = true, Name = "name")]
        [SwaggerApiProperty(Required = true)]
        public string Name { get; set; }

        [XmlElement("email")]
        [DataMember(IsRequired = true, Name = "email")]
        [SwaggerApiProperty(Required = true)]
        public string Email { get; set; }

        /// <summary>
        /// Top is a non-nullable decimal that is also IsRequired, so a missing element fails
        /// deserialization instead of defaulting to 0; left, width and height behave the same way.
        /// </summary>
        [SwaggerApiProperty(Required = true)]
        [DataMember(IsRequired = true, Name = "top")]
        [XmlElement("top")]
        public decimal Top { get; set; }
        
        [XmlElement("left")]
        [DataMember(IsRequired = true, Name = "left")]
        [SwaggerApiProperty(Required = true)]        
        public decimal Left { get; set; }

        [SwaggerApiProperty(Required = true)]
        [XmlElement("width")]
        [DataMember(IsRequired = true, Name = "width")]      
        public decimal Width { get; set; }

        [DataMember(IsRequired = true, Name = "height")]
        [XmlElement("height")]
        [SwaggerApiProperty(Required = true)]        
        public decimal Height { get; set; }

        /// <summary>
        /// Kept as a free string, and nothing in this class limits its values.
        /// </summary>
        [XmlElement("placeSignatureOn")]
        [DataMember(IsRequired = true, Name = "placeSignatureOn")]
        [SwaggerApiProperty(Required = true)]       
        public string PlaceSignatureOn { get; set; }

        [XmlElement("data")]
        [DataMember(Name = "data")]
        public string Data { get; set; }


        /// <summary>
        /// XmlSerializer writes this list as repeated fields elements with no wrapper; it is null
        /// when the element is absent.
        /// </summary>
        [DataMember(Name = "fields")]
        [XmlElement("fields")]
        public List<SignatureSignFieldSettingsInfo> Fields { get; set; }
    }
}
