namespace Groupdocs.Api.Contract.Signature
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// Document field location info
    /// </summary>
    [DataContract(Name = "signature_document_field_location_info")]
    public class SignatureDocumentFieldLocationInfo
    {
        /// <summary>
        /// Initializes a new instance of the Groupdocs.Api.Contract.Signature.SignatureDocumentFieldLocationInfo class
        /// </summary>
        public SignatureDocumentFieldLocationInfo()
        {
        }

        /// <summary>
        /// Document Field Location guid
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Document Field Location field guid
        /// </summary>
        [DataMember(Name = "fieldId")]
        [XmlElement("fieldId")]
        public string FieldId { get; set; }

        /// <summary>
        /// Document Field Location page
        /// </summary>
        [DataMember(Name = "page")]
        [XmlElement("page")]
        public int Page { get; set; }

        /// <summary>
        /// Document Field Location x coordinate
        /// </summary>
        [DataMember(Name = "locationX")]
        [XmlElement("locationX")]
        public double LocationX { get; set; }

        /// <summary>
        /// Document Field Location y coordinate
        /// </summary>
        [DataMember(Name = "locationY")]
        [XmlElement("locationY")]
        public double LocationY { get; set; }

        /// <summary>
        /// Document Field Location width
        /// </summary>
        [DataMember(Name = "locationWidth", IsRequired = true)]
        [XmlElement("locationWidth")]
        public double LocationWidth { get; set; }

        /// <summary>
        /// Document Field Location height
        /// </summary>
        [DataMember(Name = "locationHeight", IsRequired = true)]
        [XmlElement("locationHeight")]
        public double LocationHeight { get; set; }

        /// <summary>
        /// Font name
        /// </summary>
        [DataMember(Name = "fontName")]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Font color
        /// </summary>
        [DataMember(Name = "fontColor")]
        [XmlElement("fontColor")]
        public string FontColor { get; set; }

        /// <summary>
        /// Font size
        /// </summary>
        [DataMember(Name = "fontSize")]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }
    }
}
