using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Signature template settings information
    /// </summary>
    [DataContract(Name = "signature_template_settings_info")]
    public class SignatureTemplateSettingsInfo                      
    {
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
        /// Gets or sets reminder time in days.
        /// </summary>
        [DataMember(Name = "reminderTime")]
        [XmlElement("reminderTime")]
        public decimal ReminderTime { get { return _reminderTime; } set { _reminderTime = value; } } private decimal _reminderTime = 1;

        /// <summary>
        /// Gets or sets step expire time in days.
        /// </summary>
        [DataMember(Name = "stepExpireTime")]
        [XmlElement("stepExpireTime")]
        public decimal StepExpireTime { get { return _stepExpireTime; } set { _stepExpireTime = value; } } private decimal _stepExpireTime = 3;
        
        /// <summary>
        /// Gets or sets template expire time in days.
        /// </summary>
        [DataMember(Name = "templateExpireTime")]
        [XmlElement("templateExpireTime")]
        public decimal TemplateExpireTime { get { return _templateExpireTime; } set { _templateExpireTime = value; } } private decimal _templateExpireTime = 6;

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
        /// Gets or sets a flag indicating whether allow use typed signatures
        /// </summary>
        [DataMember(Name = "enableTypedSignature")]
        [XmlElement("enableTypedSignature")]
        public bool? EnableTypedSignature { get; set; }
        
        /// <summary>
        /// Gets or sets a flag indicating whether allow use uploaded signatures
        /// </summary>
        [DataMember(Name = "enableUploadedSignature")]
        [XmlElement("enableUploadedSignature")]
        public bool? EnableUploadedSignature { get; set; }

        /// <summary>
        /// Gets or sets tags string separated by ;
        /// </summary>
        [DataMember(Name = "tags")]
        [XmlElement("tags")]
        public string Tags { get; set; }
    }
}
