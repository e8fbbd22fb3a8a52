namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Groupdocs.Common;
    using Groupdocs.Swagger.Attributes;
    
    /// <summary>
    /// SignatureSignDocumentSignerSettingsInfo
    /// </summary>
    [DataContract(Name = "public_signature_sign_document_signer_settings")]
    public class PublicSignatureSignDocumentSignerSettingsInfo : SignatureSignDocumentSignerSettingsInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.PublicSignatureSignDocumentSignerSettingsInfo class
        /// </summary>
        public PublicSignatureSignDocumentSignerSettingsInfo()
        {
        }

        /// <summary>
        /// Gets or sets the watermark text
        /// </summary>
        [DataMember(Name = "waterMarkText")]
        [XmlElement("waterMarkText")]
        public string WaterMarkText
        {
            // The serialized name is "waterMarkText" in both JSON and XML, and renaming the C#
            // property does not change it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the watermark image
        /// </summary>
        [DataMember(Name = "waterMarkImage")]
        [XmlElement("waterMarkImage")]
        public string WaterMarkImage
        {
            // The image is carried as a plain string, and no format is checked here before
            // serialization.
            get;
            set;
        }
    }
}
