using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Signature template information
    /// </summary>    
    [DataContract(Name = "signature_template")]
    public class SignatureTemplateInfo
    {
        /// <summary>
        /// Gets or sets template id.
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets template name.
        /// </summary>
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets owner guid
        /// </summary>
        [DataMember(Name = "ownerGuid")]
        [XmlElement("ownerGuid")]
        public string OwnerGuid { get; set; }

        /// <summary>
        /// Gets or sets reminder time in days.
        /// </summary>
        [DataMember(Name = "reminderTime")]
        [XmlElement("reminderTime")]
        public decimal ReminderTime { get; set; }

        /// <summary>
        /// Gets or sets step expire time in days.
        /// </summary>
        [DataMember(Name = "stepExpireTime")]
        [XmlElement("stepExpireTime")]
        public decimal StepExpireTime { get; set; }

        /// <summary>
        /// Gets or sets template expire time in days.
        /// </summary>
        [DataMember(Name = "templateExpireTime")]
        [XmlElement("templateExpireTime")]
        public decimal TemplateExpireTime { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether owner should sign template or not.
        /// </summary>
        [DataMember(Name = "ownerShouldSign")]
        [XmlElement("ownerShouldSign")]
        public bool OwnerShouldSign { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether template signature is ordered.
        /// </summary>
        [DataMember(Name = "orderedSignature")]
        [XmlElement("orderedSignature")]
        public bool OrderedSignature { get; set; }

        /// <summary>
        /// Gets or sets email subject.
        /// </summary>
        [DataMember(Name = "emailSubject")]
        [XmlElement("emailSubject")]
        public string EmailSubject { get; set; }

        /// <summary>
        /// Gets or sets email body.
        /// </summary>
        [DataMember(Name = "emailBody")]
        [XmlElement("emailBody")]
        public string EmailBody { get; set; }

        /// <summary>
        /// Gets or sets documents count.
        /// </summary>
        [DataMember(Name = "documentsCount")]
        [XmlElement("documentsCount")]
        public decimal DocumentsCount { get; set; }

        /// <summary>
        /// Gets or sets documents pages count
        /// </summary>
        [DataMember(Name = "documentsPages")]
        [XmlElement("documentsPages")]
        public decimal DocumentsPages { get; set; }

        /// <summary>
        /// Gets or sets recipients
        /// </summary>
        [DataMember(Name = "recipients")]
        [XmlArray("recipients")]
        [XmlArrayItem("recipient")]
        public SignatureTemplateRecipientInfo[] Recipients { get; set; }

        /// <summary>
        /// Gets or sets watermark text
        /// </summary>
        [DataMember(Name = "waterMarkText")]
        [XmlElement("waterMarkText")]
        public string WaterMarkText { get; set; }

        /// <summary>
        /// Gets or sets watermark image
        /// </summary>
        [DataMember(Name = "waterMarkImage")]
        [XmlElement("waterMarkImage")]
        public string WaterMarkImage { get; set; }

        /// <summary>
        /// Gets or sets fields count
        /// </summary>
        [DataMember(Name = "fieldsCount")]
        [XmlElement("fieldsCount")]
        public decimal FieldsCount { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether typed signatures are enabled
        /// </summary>
        [DataMember(Name = "enableTypedSignature")]
        [XmlElement("enableTypedSignature")]
        public bool EnableTypedSignature { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether uploaded signatures are enabled
        /// </summary>
        [DataMember(Name = "enableUploadedSignature")]
        [XmlElement("enableUploadedSignature")]
        public bool EnableUploadedSignature { get; set; }

        /// <summary>
        /// Gets or sets tags
        /// </summary>
        [DataMember(Name = "tags")]
        [XmlElement("tags")]
        public string Tags { get; set; }
    }
}
