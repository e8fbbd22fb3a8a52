using Groupdocs.Swagger.Attributes;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Field Location Settings Info
    /// </summary>
    [DataContract(Name = "signature_envelope_field_location_settings_info")]
    public class SignatureEnvelopeFieldLocationSettingsInfo
    {
        /// <summary>
        /// Default constructor for JSON
        /// </summary>
        public SignatureEnvelopeFieldLocationSettingsInfo()
        {
        }

        /// <summary>
        /// Gets or sets page
        /// </summary>
        [DataMember(Name = "page", IsRequired = true)]
        [XmlElement("page")]
        [SwaggerApiProperty( Required = true )]
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets location x
        /// </summary>
        [DataMember(Name = "locationX", IsRequired = true)]
        [XmlElement("locationX")]
        [SwaggerApiProperty( Required = true )]
        public decimal LocationX { get; set; }

        /// <summary>
        /// Gets or sets location y
        /// </summary>
        [DataMember(Name = "locationY", IsRequired = true)]
        [XmlElement("locationY")]
        [SwaggerApiProperty( Required = true )]
        public decimal LocationY { get; set; }

        /// <summary>
        /// Gets or sets location width
        /// </summary>
        [DataMember(Name = "locationWidth", IsRequired = true)]
        [XmlElement("locationWidth")]
        [SwaggerApiProperty( Required = true )]
        public decimal LocationWidth { get; set; }

        /// <summary>
        /// Gets or sets location height
        /// </summary>
        [DataMember(Name = "locationHeight", IsRequired = true)]
        [XmlElement("locationHeight")]
        [SwaggerApiProperty( Required = true )]
        public decimal LocationHeight { get; set; }

        /// <summary>
        /// Gets or sets font ame
        /// </summary>
        [DataMember(Name = "fontName")]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets font color
        /// </summary>
        [DataMember(Name = "fontColor")]
        [XmlElement("fontColor")]
        public string FontColor { get; set; }

        /// <summary>
        /// Gets or sets font size
        /// </summary>
        [DataMember(Name = "fontSize")]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }

        /// <summary>
        /// Gets or sets font bold
        /// </summary>
        [DataMember(Name = "fontBold")]
        [XmlElement("fontBold")]
        public bool FontBold { get; set; }

        /// <summary>
        /// Gets or sets font italic
        /// </summary>
        [DataMember(Name = "fontItalic")]
        [XmlElement("fontItalic")]
        public bool FontItalic { get; set; }

        /// <summary>
        /// Gets or sets font underline
        /// </summary>
        [DataMember(Name = "fontUnderline")]
        [XmlElement("fontUnderline")]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// Gets or sets  if field should be inserted on a new place even if similar field already in document
        /// </summary>
        [DataMember(Name = "forceNewField")]
        [XmlElement("forceNewField")]
        public bool ForceNewField { get; set; }

        /// <summary>
        /// Gets or sets text align
        /// </summary>
        [DataMember(Name = "align")]
        [XmlElement("align")]
        public byte Align { get; set; }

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
    }
}
