/*
 * Describes one field of a document template for both DataContract JSON and XmlSerializer output,
 * and gives each member the same wire name under both. Besides the name, page, rectangle and type,
 * members hold limits (required, maximum length, acceptable values), a text selection as position
 * and length, and table-region markers.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// A field of a document template
    /// </summary>
    [DataContract(Name = "field")]
    public class TemplateField
    {
        [DataMember(Name = "name")]
        [XmlElement("name")]
        public string Name { get; set; }

        [DataMember(Name = "page")]
        [XmlElement("page")]
        public int PageNumber { get; set; }

        [DataMember(Name = "rect")]
        [XmlElement("rect")]
        public Rectangle Rect { get; set; }

        [DataMember(Name = "required")]
        [XmlElement("required")]
        public bool IsRequired { get; set; }

        [DataMember(Name = "maxLength")]
        [XmlElement("maxLength")]
        public int MaxLength { get; set; }

        [DataMember(Name = "type")]
        [XmlElement("type")]
        public string Type { get; set; }

        /// <summary>
        /// Type is a free string and FieldType is the enum, so they are separate wire members,
        /// "type" and "fieldtype". DataContractJsonSerializer writes the enum's number and
        /// XmlSerializer writes its name: Boolean goes out as 1 in JSON and as Boolean in XML.
        /// </summary>
        [DataMember(Name = "fieldtype")]
        [XmlElement("fieldtype")]
        public TemplateFieldType FieldType { get; set; }

        /// <summary>
        /// In XML this becomes an acceptableValues element with one value child per string, and in
        /// JSON a plain array.
        /// </summary>
        [DataMember(Name = "acceptableValues")]
        [XmlArray("acceptableValues")]
        [XmlArrayItem("value")]
        public string[] AcceptableValues { get; set; }

        [DataMember(Name = "selectionPosition")]
        [XmlElement("selectionPosition")]
        public int SelectionPosition { get; set; }

        [DataMember(Name = "selectionLength")]
        [XmlElement("selectionLength")]
        public int SelectionLength { get; set; }

        [DataMember(Name = "isTableStartField")]
        [XmlElement("isTableStartField")]
        public bool IsTableStartField { get; set; }

        [DataMember(Name = "isTableEndField")]
        [XmlElement("isTableEndField")]
        public bool IsTableEndField { get; set; }

        [DataMember(Name = "regionName")]
        [XmlElement("regionName")]
        public string RegionName { get; set; }
    }
}
