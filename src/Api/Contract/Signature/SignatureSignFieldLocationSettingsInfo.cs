/*
 * Placement and text styling for one occurrence of a sign-request field: a page, a rectangle in
 * decimal units, and font settings. These objects fill SignatureSignFieldSettingsInfo.Locations.
 * No member is IsRequired, so omitted numbers read back as 0 and omitted flags as false.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract.Signature
{
    [DataContract(Name = "public_signature_sign_document_field_location_settings")]
    public class SignatureSignFieldLocationSettingsInfo
    {
        /// <summary>
        /// Plain int; nothing here checks it against the document's page count.
        /// </summary>
        [XmlElement("page")]
        [DataMember(Name = "page")]
        public int Page { get; set; }

        /// <summary>
        /// These coordinates are decimal, while SignatureTemplateFieldLocationInfo uses double for
        /// the same four values, so copying between the two needs an explicit cast.
        /// </summary>
        [XmlElement("locationX")]
        [DataMember(Name = "locationX")]
        public decimal LocationX { get; set; }

        [XmlElement("locationY")]
        [DataMember(Name = "locationY")]
        public decimal LocationY { get; set; }

        [XmlElement("locationWidth")]
        [DataMember(Name = "locationWidth")]
        public decimal LocationWidth { get; set; }

        [XmlElement("locationHeight")]
        [DataMember(Name = "locationHeight")]
        public decimal LocationHeight { get; set; }

        [DataMember(Name = "fontName")]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        [XmlElement("fontSize")]
        [DataMember(Name = "fontSize")]
        public decimal FontSize { get; set; }

        [XmlElement("fontBold")]
        [DataMember(Name = "fontBold")]
        public bool FontBold { get; set; }

        [XmlElement("fontItalic")]
        [DataMember(Name = "fontItalic")]
        public bool FontItalic { get; set; }

        [XmlElement("fontUnderline")]
        [DataMember(Name = "fontUnderline")]
        public bool FontUnderline { get; set; }

        [XmlElement("fontColor")]        
        [DataMember(Name = "fontColor")]        
        public string FontColor { get; set; }

        /// <summary>
        /// An int here, while the template location has a byte named Align; values above 255 do not
        /// fit there.
        /// </summary>
        [XmlElement("alignment")]
        [DataMember(Name = "alignment")]
        public int Alignment { get; set; }
    }
}
