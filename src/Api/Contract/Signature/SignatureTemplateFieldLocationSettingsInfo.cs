using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Groupdocs.Api.Contract.Signature;
using Groupdocs.Swagger.Attributes;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Signature template field location settings information
    /// </summary>    
    [DataContract(Name = "signature_template_field_location_settings_info")]
    public class SignatureTemplateFieldLocationSettingsInfo
    {
        /// <summary>
        /// Gets or sets page number
        /// </summary>
        [DataMember(Name = "page", IsRequired = true)]
        [XmlElement("page")]
        [SwaggerApiProperty(Required = true)]
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets X coordinate
        /// </summary>
        [DataMember(Name = "locationX", IsRequired = true)]
        [XmlElement("locationX")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationX { get; set; }

        /// <summary>
        /// Gets or sets Y coordinate
        /// </summary>
        [DataMember(Name = "locationY", IsRequired = true)]
        [XmlElement("locationY")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationY { get; set; }

        /// <summary>
        /// Gets or sets location width
        /// </summary>
        [DataMember(Name = "locationWidth", IsRequired = true)]
        [XmlElement("locationWidth")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationWidth { get; set; }

        /// <summary>
        /// Gets or sets location height
        /// </summary>
        [DataMember(Name = "locationHeight", IsRequired = true)]
        [XmlElement("locationHeight")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationHeight { get; set; }

        /// <summary>
        /// Gets or sets font name. <example>Arial</example>
        /// </summary>
        [DataMember(Name = "fontName")]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets font color.
        /// </summary>
        [DataMember(Name = "fontColor")]
        [XmlElement("fontColor")]
        public string FontColor { get; set; }

        /// <summary>
        /// Gets or sets font size.
        /// </summary>
        [DataMember(Name = "fontSize")]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }

        /// <summary>
        /// Gets or sets font bold.
        /// </summary>
        [DataMember(Name = "fontBold")]
        [XmlElement("fontBold")]
        public bool FontBold { get; set; }

        /// <summary>
        /// Gets or sets font italic.
        /// </summary>
        [DataMember(Name = "fontItalic")]
        [XmlElement("fontItalic")]
        public bool FontItalic { get; set; }

        /// <summary>
        /// Gets or sets font underline.
        /// </summary>
        [DataMember(Name = "fontUnderline")]
        [XmlElement("fontUnderline")]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether we need to force create new field.
        /// </summary>
        [DataMember(Name = "forceNewField")]
        [XmlElement("forceNewField")]
        public bool ForceNewField { get; set; }

        /// <summary>
        /// Gets or sets text align.
        /// </summary>
        [DataMember(Name = "align")]
        [XmlElement("align")]
        public byte Align { get; set; }

        /// <summary>
        /// Gets or sets page width.
        /// </summary>
        [DataMember(Name = "pageWidth")]
        [XmlElement("pageWidth")]
        public int PageWidth { get; set; }

        /// <summary>
        /// Gets or sets page height.
        /// </summary>
        [DataMember(Name = "pageHeight")]
        [XmlElement("pageHeight")]
        public int PageHeight { get; set; }
    }
}
