/*
 * Placement of one template field on a document page: ids linking it to a document and a field, a
 * page number, a rectangle and font styling. Instances fill SignatureTemplateFieldInfo.Locations;
 * FieldId can repeat the owning field's id, but nothing here checks that it does.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "signature_template_field_location_info")]
    public class SignatureTemplateFieldLocationInfo
    {
        [DataMember(Name = "id")]
        [XmlElement("id")]
        public string Id { get; set; }

        [DataMember(Name = "documentId")]
        [XmlElement("documentId")]
        public string DocumentId { get; set; }

        [XmlElement("fieldId")]
        [DataMember(Name = "fieldId")]
        public string FieldId { get; set; }

        [DataMember(Name = "page")]
        [XmlElement("page")]
        public int Page { get; set; }
        
        /// <summary>
        /// Coordinates are double here, while SignatureSignFieldLocationSettingsInfo uses decimal,
        /// so converting between the two needs an explicit cast in either direction.
        /// </summary>
        [DataMember(Name = "locationX")]
        [XmlElement("locationX")]
        public double LocationX { get; set; }

        [XmlElement("locationY")]
        [DataMember(Name = "locationY")]
        public double LocationY { get; set; }

        [DataMember(Name = "locationWidth")]
        [XmlElement("locationWidth")]
        public double LocationWidth { get; set; }

        [DataMember(Name = "locationHeight")]
        [XmlElement("locationHeight")]
        public double LocationHeight { get; set; }

        [DataMember(Name = "fontName")]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        [XmlElement("fontColor")]
        [DataMember(Name = "fontColor")]
        public string FontColor { get; set; }

        /// <summary>
        /// FontSize stays decimal even though the coordinates are double.
        /// </summary>
        [DataMember(Name = "fontSize")]
        [XmlElement("fontSize")]
        public decimal FontSize { get; set; }

        [XmlElement("fontBold")]
        [DataMember(Name = "fontBold")]
        public bool FontBold { get; set; }

        [DataMember(Name = "fontItalic")]
        [XmlElement("fontItalic")]
        public bool FontItalic { get; set; }

        [DataMember(Name = "fontUnderline")]
        [XmlElement("fontUnderline")]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// A byte, which limits Align to 0 through 255; the sign-request location uses an int named
        /// Alignment instead.
        /// </summary>
        [XmlElement("align")]
        [DataMember(Name = "align")]
        public byte Align { get; set; }
    }
}
