using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    /// <summary>
    /// Envelope field location info
    /// </summary>
    [DataContract(Name = "signature_envelope_field_location_info")]
    public class SignatureEnvelopeFieldLocationInfo
    {
        /// <summary>
        /// Default constructor for JSON
        /// </summary>
        public SignatureEnvelopeFieldLocationInfo()
        {
        }

        /// <summary>
        /// Gets or sets Identifier
        /// </summary>
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets Document identifier
        /// </summary>
        [DataMember(Name = "documentId")]
        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets Field identifier
        /// </summary>
        [DataMember(Name = "fieldId")]
        [XmlElement("fieldId")]
        public string FieldId { get; set; }

        /// <summary>
        /// Gets or sets Page
        /// </summary>
        [DataMember(Name = "page")]
        [XmlElement("page")]
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets Location X
        /// </summary>
        [DataMember(Name = "locationX")]
        [XmlElement("locationX")]
        public double LocationX { get; set; }

        /// <summary>
        /// Gets or sets Location Y
        /// </summary>
        [DataMember(Name = "locationY")]
        [XmlElement("locationY")]
        public double LocationY { get; set; }

        /// <summary>
        /// Gets or sets Location width
        /// </summary>
        [DataMember(Name = "locationWidth", IsRequired = true)]
        [XmlElement("locationWidth")]
        public double LocationWidth { get; set; }

        /// <summary>
        /// Gets or sets Location height
        /// </summary>
        [DataMember(Name = "locationHeight", IsRequired = true)]
        [XmlElement("locationHeight")]
        public double LocationHeight { get; set; }

        /// <summary>
        /// Gets or sets Font name
        /// </summary>
        [DataMember(Name = "fontName")]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets Font color
        /// </summary>
        [DataMember(Name = "fontColor")]
        [XmlElement("fontColor")]
        public string FontColor { get; set; }

        /// <summary>
        /// Gets or sets Font size
        /// </summary>
        [DataMember(Name = "fontSize")]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }

        /// <summary>
        /// Gets or sets Font bold
        /// </summary>
        [DataMember(Name = "fontBold")]
        [XmlElement("fontBold")]
        public bool FontBold { get; set; }

        /// <summary>
        /// Gets or sets Font italic
        /// </summary>
        [DataMember(Name = "fontItalic")]
        [XmlElement("fontItalic")]
        public bool FontItalic { get; set; }

        /// <summary>
        /// Gets or sets Font underline
        /// </summary>
        [DataMember(Name = "fontUnderline")]
        [XmlElement("fontUnderline")]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// Gets or sets Align
        /// </summary>
        [DataMember(Name = "align")]
        [XmlElement("align")]
        public byte Align { get; set; }

        /// <summary>
        /// Gets or sets Order
        /// </summary>
        [DataMember(Name = "order")]
        [XmlElement("order")]
        public int Order { get; set; }
    }
}
