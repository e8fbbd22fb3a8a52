/*
 * Groups optional text styling for an editor field. Numeric and alignment members are nullable, so
 * an unset value differs from zero or from the first enum value.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Style for text fields in the editor
    /// </summary>
    [DataContract]
    public class TemplateEditorFieldStyle
    {
        [DataMember(Name = "fontName")]
        [XmlElement("fontName")]
        public string FontName { get; set; }

        [XmlElement("fontSize")]
        [DataMember(Name = "fontSize")]
        public int? FontSize { get; set; }

        /// <summary>
        /// Colors are kept as plain strings; this class neither parses nor checks their format.
        /// </summary>
        [XmlElement("color")]
        [DataMember(Name = "color")]
        public string Color { get; set; }

        [XmlElement("backgroundColor")]
        [DataMember(Name = "backgroundColor")]
        public string BackgroundColor { get; set; }

        [XmlElement("borderWidth")]
        [DataMember(Name = "borderWidth")]
        public int? BorderWidth { get; set; }

        [XmlElement("borderColor")]
        [DataMember(Name = "borderColor")]
        public string BorderColor { get; set; }

        /// <summary>
        /// Null means no alignment was given.
        /// </summary>
        [XmlElement("textAlignment")]
        [DataMember(Name = "textAlignment")]
        public TemplateEditorFieldAlignment? TextAlignment { get; set; }
    }
}
