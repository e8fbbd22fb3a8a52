using Groupdocs.Swagger.Attributes;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Envelope field info
    /// </summary>
    [DataContract(Name = "signature_envelope_field_settings_info")]
    public class SignatureEnvelopeFieldSettingsInfo
    {
        /// <summary>
        /// Default constructor for JSON
        /// </summary>
        public SignatureEnvelopeFieldSettingsInfo()
        {
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        [DataMember(Name = "name", IsRequired = false)]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Mandatory
        /// </summary>
        private bool _mandatory = true;
        /// <summary>
        /// The backing field starts as true, so an instance built through its constructor treats
        /// the field as mandatory until a caller sets false. The member may be left out of a
        /// request, and then the value set at construction stands.
        /// </summary>
        [DataMember(Name = "mandatory", IsRequired = false)]
        [XmlElement("mandatory")]
        public bool Mandatory 
        {
            // A backing field is used because an auto-property cannot take an initializer before
            // C# 6.
            get { return _mandatory; } 
            set { this._mandatory = value; } 
        }

        /// <summary>
        /// Gets or sets Order
        /// </summary>
        [DataMember(Name = "order", IsRequired = false)]
        [XmlElement("order")]
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets Page
        /// </summary>
        [DataMember(Name = "page", IsRequired = true)]
        [XmlElement("page")]
        [SwaggerApiProperty( Required = true )]
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets Location X
        /// </summary>
        [DataMember(Name = "locationX", IsRequired = true)]
        [XmlElement("locationX")]
        [SwaggerApiProperty( Required = true )]
        public decimal LocationX { get; set; }

        /// <summary>
        /// Gets or sets Location Y
        /// </summary>
        [DataMember(Name = "locationY", IsRequired = true)]
        [XmlElement("locationY")]
        public decimal LocationY { get; set; }

        /// <summary>
        /// Gets or sets Location width
        /// </summary>
        [DataMember(Name = "locationWidth", IsRequired = false)]
        [XmlElement("locationWidth")]
        public decimal LocationWidth { get; set; }

        /// <summary>
        /// Gets or sets Location height
        /// </summary>
        [DataMember(Name = "locationHeight", IsRequired = false)]
        [XmlElement("locationHeight")]
        public decimal LocationHeight { get; set; }
        
        /// <summary>
        /// Gets or sets Regular expression
        /// </summary>
        [DataMember(Name = "regularExpression", IsRequired = false)]
        [XmlElement("regularExpression")]
        public string RegularExpression { get; set; }

        /// <summary>
        /// Gets or sets Font name
        /// </summary>
        [DataMember(Name = "fontName", IsRequired = false)]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets Font color
        /// </summary>
        [DataMember(Name = "fontColor", IsRequired = false)]
        [XmlElement("fontColor")]
        public string FontColor { get; set; }

        /// <summary>
        /// Gets or sets Font size
        /// </summary>
        [DataMember(Name = "fontSize", IsRequired = false)]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }

        /// <summary>
        /// Gets or sets Font bold
        /// </summary>
        [DataMember(Name = "fontBold", IsRequired = false)]
        [XmlElement("fontBold")]
        public bool FontBold { get; set; }

        /// <summary>
        /// Gets or sets Font italic
        /// </summary>
        [DataMember(Name = "fontItalic", IsRequired = false)]
        [XmlElement("fontItalic")]
        public bool FontItalic { get; set; }

        /// <summary>
        /// Gets or sets Font underline
        /// </summary>
        [DataMember(Name = "fontUnderline", IsRequired = false)]
        [XmlElement("fontUnderline")]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// Gets or sets if field should be inserted on a new place even if similar field already in document
        /// </summary>
        [DataMember(Name = "forceNewField", IsRequired = false)]
        [XmlElement("forceNewField")]
        public bool ForceNewField { get; set; }

        /// <summary>
        /// Gets or sets Acceptable values
        /// </summary>
        [DataMember(Name = "acceptableValues")]
        [XmlElement("acceptableValues")]
        public string AcceptableValues { get; set; }

        /// <summary>
        /// Gets or sets default value
        /// </summary>
        [DataMember(Name = "defaultValue")]
        [XmlElement("defaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets Tooltip text
        /// </summary>
        [DataMember(Name = "tooltip")]
        [XmlElement("tooltip")]
        public string Tooltip { get; set; }

        /// <summary>
        /// Text align
        /// </summary>
        [DataMember(Name = "align")]
        [XmlElement("align")]
        public byte Align { get; set; }

        /// <summary>
        /// Gets or sets Guidance text
        /// </summary>
        [DataMember(Name = "guidanceText")]
        [XmlElement("guidanceText")]
        public string GuidanceText { get; set; }

        /// <summary>
        /// Gets or sets Group name
        /// </summary>
        [DataMember(Name = "groupName")]
        [XmlElement("groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets Field type
        /// </summary>
        [DataMember(Name = "fieldType")]
        [XmlElement("fieldType")]
        public int FieldType { get; set; }

        /// <summary>
        /// Gets or sets Additional settings
        /// </summary>
        [DataMember(Name = "settings")]
        [XmlElement("settings")]
        public string Settings { get; set; }

        /// <summary>
        /// Gets or sets page width
        /// </summary>
        [DataMember(Name = "pageWidth")]
        [XmlElement("pageWidth")]
        public int PageWidth { get; set; }

        /// <summary>
        /// Gets or sets page height
        /// </summary>
        [DataMember(Name = "pageHeight")]
        [XmlElement("pageHeight")]
        public int PageHeight { get; set; }

        /// <summary>
        /// Gets or sets Lock during sign
        /// </summary>
        private bool _lockDuringSign = true;
        /// <summary>
        /// This follows the same pattern as Mandatory. lockDuringSign may be left out of a request,
        /// and the field starts as true, so an instance built through its constructor stays locked
        /// during signing unless the caller sends false.
        /// </summary>
        [DataMember(Name = "lockDuringSign", IsRequired = false)]
        [XmlElement("lockDuringSign")]
        public bool LockDuringSign 
        {
            get { return _lockDuringSign; } 
            set { this._lockDuringSign = value; }
        }
    }
}
