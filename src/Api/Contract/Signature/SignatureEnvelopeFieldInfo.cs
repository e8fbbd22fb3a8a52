namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Groupdocs.Api.Contract;
    using Groupdocs.Common;
    using Groupdocs.Swagger.Attributes;
    
    /// <summary>
    /// Envelope field info
    /// </summary>
    [DataContract(Name = "signature_envelope_field_info")]
    public class SignatureEnvelopeFieldInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureEnvelopeFieldInfo class
        /// </summary>
        public SignatureEnvelopeFieldInfo()
        {
        }

        /// <summary>
        /// Envelope to document field guid
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Envelope guid
        /// </summary>
        [DataMember(Name = "envelopeId")]
        [XmlElement("envelopeId")]
        public string EnvelopeId { get; set; }
        
        /// <summary>
        /// Recipient guid
        /// </summary>
        [DataMember(Name = "recipientId")]
        [XmlElement("recipientId")]
        public string RecipientId { get; set; }
        
        /// <summary>
        /// Field name
        /// </summary>
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// Document Field Mandatory field is true if this field is required to be filled
        /// </summary>
        [DataMember(Name = "mandatory")]
        [XmlElement("mandatory")]
        public bool Mandatory { get; set; }

        /// <summary>
        /// Order of the field
        /// </summary>
        [DataMember(Name = "order")]
        [XmlElement("order")]
        public decimal Order { get; set; }        
        
        /// <summary>
        /// Regular expression value.
        /// </summary>
        [DataMember(Name = "regularExpression")]
        [XmlElement("regularExpression")]
        public string RegularExpression { get; set; }

        /// <summary>
        /// Source from which the field data is taken
        /// </summary>
        [DataMember(Name = "getDataFrom")]
        [XmlElement("getDataFrom")]
        public string GetDataFrom { get; set; }

        /// <summary>
        /// Data to fill field in following format for string types data is requried for (Data, TypedSignature, Title, Text, Checkbox, Radio, DropDown): Field.Data = StringToBytes("some string");
        /// for image types data is required for (Image, Mark, Initials, CompanyLogo): Field.Data = file.BinaryData;
        /// For IP address types (IpAddress): Field.Data = StringToBytes("someIpAdress");
        /// FillDate and SignatureDate do not need to be set.
        /// </summary>
        [DataMember(Name = "data")]
        [XmlElement("data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// Date when field was filled
        /// </summary>
        [DataMember(Name = "fillTimeStamp")]
        [XmlElement("fillTimeStamp")]
        public string FillTimeStamp { get; set; }

        /// <summary>
        /// Document signature field id
        /// </summary>
        [DataMember(Name = "signatureFieldId")]
        [XmlElement("signatureFieldId")]
        public decimal? SignatureFieldId { get; set; }

        /// <summary>
        /// Document Field Locations
        /// </summary>
        [DataMember(Name = "locations")]
        [XmlArray("locations")]
        [XmlArrayItem("location")]
        public SignatureEnvelopeFieldLocationInfo[] Locations { get; set; }
        
        /// <summary>
        /// FieldType is value that specifies type of field 
        /// </summary>
        [DataMember(Name = "fieldType")]
        [XmlElement("fieldType")]
        public int FieldType { get; set; }        
        
        /// <summary>
        /// Acceptable values. It is used in drop-down or in radio button groups
        /// </summary>
        [DataMember(Name = "acceptableValues")]
        [XmlElement("acceptableValues")]
        public string AcceptableValues { get; set; }

        /// <summary>
        /// Default value. It is used in drop-down or in radio button groups
        /// </summary>
        [DataMember(Name = "defaultValue")]
        [XmlElement("defaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Tooltip. It is used for display guiding tooltips (hovering, focus) inside controls
        /// </summary>
        [DataMember(Name = "tooltip")]
        [XmlElement("tooltip")]
        public string Tooltip { get; set; }

        /// <summary>
        /// Guidance text
        /// </summary>
        [DataMember(Name = "guidanceText")]
        [XmlElement("guidanceText")]
        public string GuidanceText { get; set; }

        /// <summary>
        /// Group name. It is used for radio button group
        /// </summary>
        [DataMember(Name = "groupName")]
        [XmlElement("groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Serialized settings
        /// </summary>
        [DataMember(Name = "settings")]
        [XmlElement("settings")]
        public string Settings { get; set; }

        /// <summary>
        /// Determines a signing restriction that will prevent changes after this field is signed. Locked fields become read-only.
        /// </summary>
        [DataMember(Name = "lockDuringSign")]
        [XmlElement("lockDuringSign")]
        public bool LockDuringSign { get; set; }
    }
}
