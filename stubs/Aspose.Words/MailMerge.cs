// Stands in for Aspose.Words (paid, not served): mail merge of DataTable/DataRow values into the
// MERGEFIELDs of a .docx, with TableStart:X/TableEnd:X regions repeated per row, over DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Aspose.Words.Fields;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words.Reporting
{
    [Flags]
    public enum MailMergeCleanupOptions
    {
        None = 0,
        RemoveUnusedRegions = 1,
        RemoveContainingFields = 2,
    }

    /// <summary>
    /// Called for every merge field that gets a value, before the value goes in.
    /// </summary>
    public interface IFieldMergingCallback
    {
        void FieldMerging(FieldMergingArgs args);

        void ImageFieldMerging(ImageFieldMergingArgs args);
    }

    public class FieldMergingArgs
    {
        internal FieldMergingArgs(Document document, string fieldName, string documentFieldName, object fieldValue)
        {
            Document = document;
            FieldName = fieldName;
            DocumentFieldName = documentFieldName;
            FieldValue = fieldValue;
        }

        public Document Document { get; private set; }

        /// <summary>The name of the data column (without a prefix such as Image:).</summary>
        public string FieldName { get; private set; }

        /// <summary>The name as written in the document.</summary>
        public string DocumentFieldName { get; private set; }

        public object FieldValue { get; private set; }

        /// <summary>When set, this text goes in instead of the value.</summary>
        public string Text { get; set; }
    }

    public class ImageFieldMergingArgs : FieldMergingArgs
    {
        internal ImageFieldMergingArgs(Document document, string fieldName, string documentFieldName, object fieldValue)
            : base(document, fieldName, documentFieldName, fieldValue)
        {
        }

        /// <summary>When set, the picture read from this stream goes in.</summary>
        public Stream ImageStream { get; set; }
    }

    /// <summary>
    /// Mail merge of one document. Merged fields are replaced by their values.
    /// </summary>
    public class MailMerge
    {
        private const string ImagePrefix = "Image:";
        private const string StartPrefix = "TableStart:";
        private const string EndPrefix = "TableEnd:";

        private readonly Document _document;
        private bool _merged;

        internal MailMerge(Document document)
        {
            _document = document;
        }

        public MailMergeCleanupOptions CleanupOptions { get; set; }

        public IFieldMergingCallback FieldMergingCallback { get; set; }

        /// <summary>
        /// The merge field names as written, prefixes included, duplicates kept, in document order.
        /// </summary>
        public string[] GetFieldNames()
        {
            ApplyPendingCleanup();
            return FieldMergeField.Scan(_document.Stories).Select(f => f.FieldName).Where(n => n != null).ToArray();
        }

        /// <summary>
        /// Merges one record into the whole document.
        /// </summary>
        public void Execute(DataRow row)
        {
            MergeRecord(_document.Stories, row);
            _merged = true;
        }

        /// <summary>
        /// Merges the whole document once per record: the first record fills the document, each further
        /// record fills a copy of the template appended after a section break.
        /// </summary>
        public void Execute(DataTable table)
        {
            var body = _document.Body;
            var template = body.ChildElements.Where(e => !(e is SectionProperties)).Select(e => e.CloneNode(true)).ToList();
            var section = body.GetFirstChild<SectionProperties>();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (i == 0)
                {
                    MergeRecord(_document.Stories, table.Rows[i]);
                    continue;
                }
                var breakProperties = new ParagraphProperties(section != null ? section.CloneNode(true) : new SectionProperties());
                var copy = new List<OpenXmlElement> { new Paragraph(breakProperties) };
                copy.AddRange(template.Select(e => e.CloneNode(true)));
                foreach (var e in copy)
                {
                    if (section != null)
                        section.InsertBeforeSelf(e);
                    else
                        body.Append(e);
                }
                MergeRecord(copy.Skip(1), table.Rows[i]);
            }
            _merged = true;
        }

        /// <summary>
        /// Fills every region TableStart:Name ... TableEnd:Name (Name being the table's name) with one copy
        /// of its content per record. A region is the table rows, or the paragraphs, from its start to its end.
        /// </summary>
        public void ExecuteWithRegions(DataTable table)
        {
            foreach (var region in FindRegions(table.TableName))
            {
                var anchor = region[0];
                foreach (DataRow row in table.Rows)
                {
                    var copy = region.Select(e => e.CloneNode(true)).ToList();
                    foreach (var e in copy)
                        anchor.InsertBeforeSelf(e);
                    var fields = FieldMergeField.Scan(copy);
                    var markers = fields.Where(f => IsMarker(f, StartPrefix, table.TableName)).Take(1)
                        .Concat(fields.Where(f => IsMarker(f, EndPrefix, table.TableName)).Reverse().Take(1));
                    foreach (var marker in markers)
                        marker.ReplaceWith();
                    MergeRecord(copy, row);
                }
                if (table.Rows.Count > 0 || (CleanupOptions & MailMergeCleanupOptions.RemoveUnusedRegions) != 0)
                {
                    foreach (var e in region)
                        e.Remove();
                }
            }
            _merged = true;
        }

        /// <summary>
        /// Regions still in a merged document had no data: RemoveUnusedRegions removes them when the
        /// document is read or saved, so that every table of a data set can be merged first.
        /// </summary>
        internal void ApplyPendingCleanup()
        {
            if (!_merged || (CleanupOptions & MailMergeCleanupOptions.RemoveUnusedRegions) == 0)
                return;
            _merged = false;
            string name;
            while ((name = FieldMergeField.Scan(new[] { _document.Body }).Select(f => f.FieldName)
                       .FirstOrDefault(n => n != null && n.StartsWith(StartPrefix, StringComparison.OrdinalIgnoreCase))) != null)
            {
                var regions = FindRegions(name.Substring(StartPrefix.Length));
                if (regions.Count == 0)
                    break;
                foreach (var e in regions.SelectMany(r => r))
                    e.Remove();
            }
        }

        private static bool IsMarker(FieldMergeField field, string prefix, string tableName)
        {
            return string.Equals(field.FieldName, prefix + tableName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The block elements of each region of the name: the children of the lowest body, cell or table
        /// that holds both markers, from the one holding the start to the one holding the end.
        /// </summary>
        private List<List<OpenXmlElement>> FindRegions(string tableName)
        {
            var regions = new List<List<OpenXmlElement>>();
            FieldMergeField start = null;
            foreach (var field in FieldMergeField.Scan(new[] { _document.Body }))
            {
                if (IsMarker(field, StartPrefix, tableName) && start == null)
                    start = field;
                else if (IsMarker(field, EndPrefix, tableName) && start != null)
                {
                    var startPath = start.First.Ancestors().Reverse().Concat(new[] { start.First }).ToList();
                    var endPath = field.First.Ancestors().Reverse().Concat(new[] { field.First }).ToList();
                    int depth = 0;
                    while (depth + 1 < startPath.Count && depth + 1 < endPath.Count && startPath[depth + 1] == endPath[depth + 1])
                        depth++;
                    while (!(startPath[depth] is Body || startPath[depth] is TableCell || startPath[depth] is Table))
                        depth--;
                    var first = startPath[depth + 1];
                    var last = endPath[depth + 1];
                    var blocks = new List<OpenXmlElement> { first };
                    for (var e = first; e != last && e.NextSibling() != null; )
                    {
                        e = e.NextSibling();
                        blocks.Add(e);
                    }
                    regions.Add(blocks);
                    start = null;
                }
            }
            return regions;
        }

        /// <summary>
        /// Puts the record's values into the merge fields of the elements whose names are its columns.
        /// Region markers are left alone; fields without a column stay as they are.
        /// </summary>
        private void MergeRecord(IEnumerable<OpenXmlElement> elements, DataRow row)
        {
            var merged = new List<FieldMergeField>();
            foreach (var field in FieldMergeField.Scan(elements))
            {
                string documentName = field.FieldName;
                if (documentName == null || documentName.StartsWith(StartPrefix, StringComparison.OrdinalIgnoreCase)
                    || documentName.StartsWith(EndPrefix, StringComparison.OrdinalIgnoreCase))
                    continue;
                bool isImage = documentName.StartsWith(ImagePrefix, StringComparison.OrdinalIgnoreCase);
                string name = isImage ? documentName.Substring(ImagePrefix.Length) : documentName;
                var column = row.Table.Columns.Cast<DataColumn>().FirstOrDefault(c => string.Equals(c.ColumnName, name, StringComparison.OrdinalIgnoreCase));
                if (column == null)
                    continue;
                object value = row[column] == DBNull.Value ? null : row[column];
                if (isImage)
                {
                    var args = new ImageFieldMergingArgs(_document, name, documentName, value);
                    if (FieldMergingCallback != null)
                        FieldMergingCallback.ImageFieldMerging(args);
                    var bytes = value as byte[];
                    var stream = args.ImageStream ?? (bytes != null ? new MemoryStream(bytes) : null);
                    field.ReplaceWith(stream != null ? new OpenXmlElement[] { MakePicture(stream, field.ResultFormat) } : new OpenXmlElement[0]);
                }
                else
                {
                    var args = new FieldMergingArgs(_document, name, documentName, value);
                    if (FieldMergingCallback != null)
                        FieldMergingCallback.FieldMerging(args);
                    field.ReplaceWith(FieldMergeField.MakeRun(field.ResultFormat, args.Text ?? Convert.ToString(value)));
                }
                merged.Add(field);
            }
            if ((CleanupOptions & MailMergeCleanupOptions.RemoveContainingFields) != 0)
            {
                foreach (var parent in merged.Select(f => f.Parent).Where(p => p != null).Distinct().Reverse())
                    parent.Unwrap();
            }
        }

        /// <summary>
        /// A run holding the picture, stored as a new image part of the document, at 96 dpi.
        /// </summary>
        private Run MakePicture(Stream stream, RunProperties format)
        {
            var main = _document.Package.MainDocumentPart;
            var data = new MemoryStream();
            stream.CopyTo(data);
            long cx, cy;
            string contentType;
            data.Position = 0;
            using (var image = Image.FromStream(data))
            {
                cx = (long)(image.Width * 914400L / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96));
                cy = (long)(image.Height * 914400L / (image.VerticalResolution > 0 ? image.VerticalResolution : 96));
                contentType = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders().First(c => c.FormatID == image.RawFormat.Guid).MimeType;
            }
            var part = main.AddImagePart(contentType);
            data.Position = 0;
            part.FeedData(data);
            string id = main.GetIdOfPart(part);
            uint docPr = (uint)(main.Document.Descendants().Count(e => e.LocalName == "docPr") + 1);
            var drawing = new Drawing(string.Format(
                "<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
                + "<wp:inline><wp:extent cx=\"{0}\" cy=\"{1}\"/><wp:docPr id=\"{2}\" name=\"Picture {2}\"/>"
                + "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:pic>"
                + "<pic:nvPicPr><pic:cNvPr id=\"{2}\" name=\"Picture {2}\"/><pic:cNvPicPr/></pic:nvPicPr>"
                + "<pic:blipFill><a:blip r:embed=\"{3}\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>"
                + "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{0}\" cy=\"{1}\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr>"
                + "</pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>", cx, cy, docPr, id));
            var run = new Run();
            if (format != null)
                run.Append(format.CloneNode(true));
            run.Append(drawing);
            return run;
        }
    }
}
