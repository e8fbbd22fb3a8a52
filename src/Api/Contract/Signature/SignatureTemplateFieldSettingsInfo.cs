using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Groupdocs.Api.Contract.Signature;
using Groupdocs.Swagger.Attributes;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Signature template field settings information
    /// </summary>
    [DataContract(Name = "signature_template_field_settings_info")]
    public class SignatureTemplateFieldSettingsInfo
    {
        /// <summary>
        /// Gets or sets field name.
        /// </summary>
        [DataMember(Name = "name", IsRequired = false)]
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether the field is mandatory or not. Default value is true.
        /// </summary>
        [DataMember(Name = "mandatory", IsRequired = false)]
        [XmlElement("mandatory")]
        public bool Mandatory
        {
            // Mandatory is the only flag in this class that starts true; the other flags are
            // auto-properties and start false. The true default lives in the field initializer
            // below, so it holds only when a constructor runs. XmlSerializer and Json.NET create
            // the object through its parameterless constructor, so a request that leaves out
            // "mandatory" keeps true. DataContractSerializer builds the object without running
            // constructors or field initializers, so under it an omitted "mandatory" reads back as
            // false.
            get { return _mandatory; }
            // The setter stores any value without checks. EmitDefaultValue is left at its default,
            // so the member is always written on output, including when false, and an explicit
            // false survives a round trip. Replacing the backing field with an auto-property would
            // drop the true default, and fields created without this member would stop being
            // mandatory.
            set { _mandatory = value;} 
        } private bool _mandatory =  true;

        /// <summary>
        /// Gets or sets Field order.
        /// </summary>
        [DataMember(Name = "order", IsRequired = false)]
        [XmlElement("order")]
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets page number.
        /// </summary>
        [DataMember(Name = "page", IsRequired = true)]
        [XmlElement("page")]
        [SwaggerApiProperty(Required = true)]
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets X coordinate.
        /// </summary>
        [DataMember(Name = "locationX", IsRequired = true)]
        [XmlElement("locationX")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationX { get; set; }

        /// <summary>
        /// Gets or sets Y coordinate.
        /// </summary>
        [DataMember(Name = "locationY", IsRequired = true)]
        [XmlElement("locationY")]
        [SwaggerApiProperty(Required = true)]
        public decimal LocationY { get; set; }

        /// <summary>
        /// Gets or sets location height.
        /// </summary>
        [DataMember(Name = "locationHeight", IsRequired = false)]
        [XmlElement("locationHeight")]
        public decimal LocationHeight { get; set; }

        /// <summary>
        /// Gets or sets location width.
        /// </summary>
        [DataMember(Name = "locationWidth", IsRequired = false)]
        [XmlElement("locationWidth")]
        public decimal LocationWidth { get; set; }

        /// <summary>
        /// Gets or sets Regular Expression for text, datecontrol and initialscontrol.
        /// </summary>
        [DataMember(Name = "regularExpression", IsRequired = false)]
        [XmlElement("regularExpression")]
        public string RegularExpression { get; set; }

        /// <summary>
        /// Gets or sets font name.  <example>Arial</example>
        /// </summary>
        [DataMember(Name = "fontName", IsRequired = false)]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets font color. Should be in web format "#000000"
        /// </summary>
        [DataMember(Name = "fontColor", IsRequired = false)]
        [XmlElement("fontColor")]
        public string FontColor { get; set; }

        /// <summary>
        /// Gets or sets font size.
        /// </summary>
        [DataMember(Name = "fontSize", IsRequired = false)]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether font is bold.
        /// </summary>
        [DataMember(Name = "fontBold", IsRequired = false)]
        [XmlElement("fontBold")]
        public bool FontBold { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether font is italic.
        /// </summary>
        [DataMember(Name = "fontItalic", IsRequired = false)]
        [XmlElement("fontItalic")]
        public bool FontItalic { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether font is underline.
        /// </summary>
        [DataMember(Name = "fontUnderline", IsRequired = false)]
        [XmlElement("fontUnderline")]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// Gets or sets a flag which indicates whether new field need to use.
        /// </summary>
        [DataMember(Name = "forceNewField", IsRequired = false)]
        [XmlElement("forceNewField")]
        public bool ForceNewField { get; set; }

        /// <summary>
        /// Gets or sets acceptable values.
        /// </summary>
        [DataMember(Name = "acceptableValues")]
        [XmlElement("acceptableValues")]
        public string AcceptableValues { get; set; }

        /// <summary>
        /// Gets or sets default value.
        /// </summary>
        [DataMember(Name = "defaultValue")]
        [XmlElement("defaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets field tooltip.
        /// </summary>
        [DataMember(Name = "tooltip")]
        [XmlElement("tooltip")]
        public string Tooltip { get; set; }

        /// <summary>
        /// Gets or sets text align.
        /// </summary>
        [DataMember(Name = "align")]
        [XmlElement("align")]
        public byte Align { get; set; }

        /// <summary>
        /// Gets or sets guidance text, that is shown as 'tip'.
        /// </summary>
        [DataMember(Name = "guidanceText")]
        [XmlElement("guidanceText")]
        public string GuidanceText { get; set; }

        /// <summary>
        /// Gets or sets group name
        /// </summary>
        [DataMember(Name = "groupName")]
        [XmlElement("groupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets field type.
        /// </summary>
        [DataMember(Name = "fieldType")]
        [XmlElement("fieldType")]
        public int FieldType { get; set; }

        /// <summary>
        /// Gets or sets settings.
        /// </summary>
        [DataMember(Name = "settings")]
        [XmlElement("settings")]
        public string Settings { get; set; }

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
