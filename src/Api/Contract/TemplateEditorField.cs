/*
 * Describes one field placed in a template editor document. Its position is given by a page and a
 * rectangle or by a text selection offset and length, alongside value lists, style and table
 * coordinates. Fields are compared only by Name, so two fields with one name but different
 * positions count as equal.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Field for Templates Editor
    /// </summary>
    [DataContract(Name = "field")]
    public class TemplateEditorField : IEquatable<TemplateEditorField>
    {
        [XmlElement("name")]
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "fieldtype")]
        [XmlElement("fieldtype")]
        public TemplateEditorFieldType FieldType { get; set; }

        [XmlElement("page")]
        [DataMember(Name = "page")]
        public int PageNumber { get; set; }

        /// <summary>
        /// Nullable Rectangle, so a field may carry no rectangle at all.
        /// </summary>
        [XmlElement("rect")]
        [DataMember(Name = "rect")]
        public Rectangle? Rect { get; set; }

        [XmlElement("selectionPosition")]
        [DataMember(Name = "selectionPosition")]
        public int SelectionPosition { get; set; }

        [XmlElement("selectionLength")]
        [DataMember(Name = "selectionLength")]
        public int SelectionLength { get; set; }

        /// <summary>
        /// For XML, the array is wrapped in an acceptableValues element, with each entry written as
        /// value; Options below uses the same item name.
        /// </summary>
        [XmlArray("acceptableValues")]
        [XmlArrayItem("value")]
        [DataMember(Name = "acceptableValues")]
        public string[] AcceptableValues { get; set; }

        [XmlArray("options")]
        [XmlArrayItem("value")]
        [DataMember(Name = "options")]
        public TemplateEditorFieldOption[] Options { get; set; }

        [XmlElement("style")]
        [DataMember(Name = "style")]
        public TemplateEditorFieldStyle Style { get; set; }

        [XmlElement("isTableMarker")]
        [DataMember(Name = "isTableMarker")]
        public bool IsTableMarker { get; set; }

        [XmlElement("tableNumber")]
        [DataMember(Name = "tableNumber")]
        public int TableNumber { get; set; }

        [XmlElement("tableRow")]
        [DataMember(Name = "tableRow")]
        public int TableRowNumber { get; set; }

        [XmlElement("tableCell")]
        [DataMember(Name = "tableCell")]
        public int TableCellNumber { get; set; }

        #region IEquatable implementation
        /// <summary>
        /// Plain string equality, so matching is case-sensitive and two fields with null names are
        /// equal. Equals(object) and GetHashCode are not overridden in this class.
        /// </summary>
        public bool Equals(TemplateEditorField other)
        {
            return other != null && Name == other.Name;
        }
        #endregion
    }
}
