using System.Runtime.Serialization;
using System.Xml.Serialization;
using System;
namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Class for storage information about the envelope
    /// </summary>
    [DataContract(Name = "signature_envelope")]
    public class SignatureEnvelopeInfo
    {
        /// <summary>
        /// Default constructor for JSON
        /// </summary>
        public SignatureEnvelopeInfo()
        {
        }
        
        /// <summary>
        /// Gets or sets Identifier
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Date and time of creation in DateTime format
        /// </summary>
        [DataMember(Name = "creationDateTime")]
        [XmlElement("creationDateTime")]
        public string CreationDateTime { get; set; }

        /// <summary>
        /// Gets or sets Date and time of last update in DateTime format
        /// </summary>
        [DataMember(Name = "updatedDateTime")]
        [XmlElement("updatedDateTime")]
        public string UpdatedDateTime { get; set; }

        /// <summary>
        /// Gets or sets Owner's identifier
        /// </summary>
        [DataMember(Name = "ownerGuid")]
        [XmlElement("ownerGuid")]
        public string OwnerGuid { get; set; }

        /// <summary>
        /// Gets or sets Envelope status 
        /// 0 - Incomplete 
        /// 1 - Hidden
        /// 2 - Sent 
        /// 3 - Completed 
        /// 4 - Voided 
        /// 5 - Expired
        /// </summary>
        [DataMember(Name = "status")]
        [XmlElement("status")]
        public short Status { get; set; }

        /// <summary>
        /// Gets or sets Date and time of current status in DateTime format
        /// </summary>
        [DataMember(Name = "statusDateTime")]
        [XmlElement("statusDateTime")]
        public string StatusDateTime { get; set; }

        /// <summary>
        /// Gets or sets Reminder time in days to remind a recipient that an action is needed to complete the signing process
        /// </summary>
        [DataMember(Name = "reminderTime")]
        [XmlElement("reminderTime")]
        public decimal ReminderTime { get; set; }

        /// <summary>
        /// Gets or sets Time in days until the envelope step expires.
        /// </summary>
        [DataMember(Name = "stepExpireTime")]
        [XmlElement("stepExpireTime")]
        public decimal StepExpireTime { get; set; }

        /// <summary>
        /// Gets or sets Time in days until the envelope expires.
        /// </summary>
        [DataMember(Name = "envelopeExpireTime")]
        [XmlElement("envelopeExpireTime")]
        public decimal EnvelopeExpireTime { get; set; }

        /// <summary>
        /// Gets or sets A value indicating whether envelope owner should sign this envelope
        /// </summary>
        [DataMember(Name = "ownerShouldSign")]
        [XmlElement("ownerShouldSign")]
        public bool OwnerShouldSign { get; set; }

        /// <summary>
        /// Gets or sets True – signature in order, false - signature in no order
        /// </summary>
        [DataMember(Name = "orderedSignature")]
        [XmlElement("orderedSignature")]
        public bool OrderedSignature { get; set; }

        /// <summary>
        /// Gets or sets Email subject
        /// </summary>
        [DataMember(Name = "emailSubject")]
        [XmlElement("emailSubject")]
        public string EmailSubject { get; set; }

        /// <summary>
        /// Gets or sets Email body
        /// </summary>
        [DataMember(Name = "emailBody")]
        [XmlElement("emailBody")]
        public string EmailBody { get; set; }

        /// <summary>
        /// Gets or sets Count of documents in the envelope
        /// </summary>
        [DataMember(Name = "documentsCount")]
        [XmlElement("documentsCount")]
        public decimal DocumentsCount { get; set; }

        /// <summary>
        /// Gets or sets Count of pages of the documents in the envelope
        /// </summary>
        [DataMember(Name = "documentsPages")]
        [XmlElement("documentsPages")]
        public decimal DocumentsPages { get; set; }

        /// <summary>
        /// Gets or sets Array of recipients
        /// </summary>
        [DataMember(Name = "recipients")]
        [XmlArray("recipients")]
        [XmlArrayItem("recipient")]
        public SignatureEnvelopeRecipientInfo[] Recipients { get; set; }

        /// <summary>
        /// Gets or sets watermark text
        /// </summary>
        [DataMember(Name = "waterMarkText")]
        [XmlElement("waterMarkText")]
        public string WaterMarkText { get; set; }

        /// <summary>
        /// Gets or sets watermark image in base64
        /// </summary>
        [DataMember(Name = "waterMarkImage")]
        [XmlElement("waterMarkImage")]
        public string WaterMarkImage { get; set; }

        /// <summary>
        /// Gets or sets If the value is false signed document will be a part of email body otherwise it will be attached to email
        /// </summary>
        [DataMember(Name = "attachSignedDocument")]
        [XmlElement("attachSignedDocument")]
        public bool AttachSignedDocument { get; set; }

        /// <summary>
        /// Gets or sets If true the document view link will be included in email body of final email
        /// </summary>
        [DataMember(Name = "includeViewLink")]
        [XmlElement("includeViewLink")]
        public bool IncludeViewLink { get; set; }

        /// <summary>
        /// Gets or sets If true the recipient can add commenets to the envelope
        /// </summary>
        [DataMember(Name = "canBeCommented")]
        [XmlElement("canBeCommented")]
        public bool CanBeCommented { get; set; }

        /// <summary>
        /// Gets or sets If true then the envelope will be signed in inperson signing solution
        /// </summary>
        [DataMember( Name = "inPersonSign" )]
        [XmlElement( "inPersonSign" )]
        public bool InPersonSign { get; set; }

        /// <summary>
        /// Gets or sets The envelope owner name
        /// </summary>
        [DataMember( Name = "ownerName" )]
        [XmlElement( "ownerName" )]
        public string OwnerName { get; set; }

        /// <summary>
        /// Gets or sets If true the recipient can add his name and sign using text
        /// </summary>
        [DataMember( Name = "enableTypedSignature" )]
        [XmlElement( "enableTypedSignature" )]
        public bool EnableTypedSignature { get; set; }

        /// <summary>
        /// Gets or sets If true the recipient can upload the signature image
        /// </summary>
        [DataMember( Name = "enableUploadedSignature" )]
        [XmlElement( "enableUploadedSignature" )]
        public bool EnableUploadedSignature { get; set; }

        /// <summary>
        /// Gets or sets If true recipient needs to provide authentication details to be able to sign the envelope
        /// </summary>
        [DataMember( Name = "requireUserAuthForSign" )]
        [XmlElement( "requireUserAuthForSign" )]
        public bool RequireUserAuthForSign { get; set; }

        /// <summary>
        /// Gets or sets If true recipient needs to authenticted by its portrait image
        /// </summary>
        [DataMember( Name = "requestUserAuthByPhoto" )]
        [XmlElement( "requestUserAuthByPhoto" )]
        public bool RequestUserAuthByPhoto { get; set; }

        /// <summary>
        /// Gets or sets If true the comments added by recipients will appear in the signed document
        /// </summary>
        [DataMember( Name = "showRecipientCommentInSignedDocument" )]
        [XmlElement( "showRecipientCommentInSignedDocument" )]
        public bool ShowRecipientCommentInSignedDocument { get; set; }

        /// <summary>
        /// Gets or sets Tags
        /// </summary>
        [DataMember(Name = "tags")]
        [XmlElement("tags")]
        public string Tags { get; set; }
    }
}
