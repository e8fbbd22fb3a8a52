using System.Drawing;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// A field of a document template: what it is called, what kind of value it takes, where it stands
    /// and how it looks.
    /// </summary>
    public class DocumentTemplateField
    {
        public string Name { get; set; }

        /// <summary>
        /// The field type as text, as the API hands it on.
        /// </summary>
        public string FieldType { get; set; }

        public DocumentTemplateFieldType FieldTypeEnum { get; set; }

        public bool IsRequired { get; set; }

        public string[] AcceptableValues { get; set; }

        public RectangleF Box { get; set; }

        public int MaxLength { get; set; }

        public int PageNumber { get; set; }

        public int SelectionPosition { get; set; }

        public int SelectionLength { get; set; }

        public int TableNumber { get; set; }

        public int TableRowNumber { get; set; }

        public int TableCellNumber { get; set; }

        /// <summary>
        /// The field opens a region (table) repeated per data row.
        /// </summary>
        public bool IsTableStartField { get; set; }

        /// <summary>
        /// The field closes a region (table).
        /// </summary>
        public bool IsTableEndField { get; set; }

        /// <summary>
        /// The name of the region the field opens, closes or lies in.
        /// </summary>
        public string ParentTable { get; set; }

        public DocumentTemplateFieldStyle Style { get; set; }

        /// <summary>
        /// How a field looks; unset values keep the document's own.
        /// </summary>
        public class DocumentTemplateFieldStyle
        {
            public string FontName { get; set; }

            public int? FontSize { get; set; }

            public Color? BackgroundColor { get; set; }

            public Color? BorderColor { get; set; }

            public Color? Color { get; set; }

            public int? BorderWidth { get; set; }

            public DocumentTemplateFieldAlignment? TextAlignment { get; set; }
        }
    }
}
