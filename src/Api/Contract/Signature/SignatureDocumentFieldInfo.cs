namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Document field info
    /// </summary>
    [DataContract(Name = "signature_document_field_info")]
    public class SignatureDocumentFieldInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureDocumentFieldInfo class
        /// </summary>
        public SignatureDocumentFieldInfo()
        {
        }

        /// <summary>
        /// Document field guid
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }
        
        /// <summary>
        /// Document field name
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
        /// Document signature field id
        /// </summary>
        [DataMember(Name = "signatureFieldId")]
        [XmlElement("signatureFieldId")]
        public decimal? SignatureFieldId { get; set; }

        /// <summary>
        /// Document Field Locations
        /// </summary>
        [DataMember(Name = "locations")]
        [XmlArrayItem("location")]
        [XmlArray("locations")]
        public SignatureDocumentFieldLocationInfo[] Locations { get; set; }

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
    }
}
