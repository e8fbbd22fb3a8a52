// Stands in for Aspose.Words (paid, not served): Document and DocumentBuilder over .docx files,
// read and written with DocumentFormat.OpenXml.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Words.Fields;
using MailMerge = Aspose.Words.Reporting.MailMerge;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    /// <summary>
    /// A .docx document held in memory, open for editing.
    /// </summary>
    public class Document
    {
        private readonly MemoryStream _stream = new MemoryStream();
        private readonly WordprocessingDocument _package;

        public Document(string path)
            : this(File.ReadAllBytes(path))
        {
        }

        public Document(Stream stream)
        {
            stream.CopyTo(_stream);
            _package = WordprocessingDocument.Open(_stream, true);
            MailMerge = new MailMerge(this);
        }

        private Document(byte[] bytes)
            : this(new MemoryStream(bytes))
        {
        }

        public MailMerge MailMerge { get; private set; }

        /// <summary>
        /// One page plus one for every explicit page break and every section break that starts a new page.
        /// </summary>
        public int PageCount
        {
            get
            {
                MailMerge.ApplyPendingCleanup();
                var body = Body;
                return 1 + body.Descendants<Break>().Count(b => b.Type != null && b.Type.Value == BreakValues.Page)
                    + body.Descendants<PageBreakBefore>().Count(p => p.Val == null || p.Val.Value)
                    + body.Descendants<ParagraphProperties>().Select(p => p.GetFirstChild<SectionProperties>())
                          .Count(s => s != null && (s.GetFirstChild<SectionType>() == null || s.GetFirstChild<SectionType>().Val.Value != SectionMarkValues.Continuous));
            }
        }

        internal WordprocessingDocument Package
        {
            get { return _package; }
        }

        internal Body Body
        {
            get { return _package.MainDocumentPart.Document.Body; }
        }

        /// <summary>
        /// The body, then the headers and footers: every story that can hold fields.
        /// </summary>
        internal IEnumerable<OpenXmlElement> Stories
        {
            get
            {
                var main = _package.MainDocumentPart;
                return new OpenXmlElement[] { Body }
                    .Concat(main.HeaderParts.Select(h => (OpenXmlElement)h.Header))
                    .Concat(main.FooterParts.Select(f => (OpenXmlElement)f.Footer))
                    .Where(s => s != null);
            }
        }

        /// <summary>
        /// A deep copy: the copy shares nothing with this document.
        /// </summary>
        public Document Clone()
        {
            return new Document(ToBytes());
        }

        public void Save(string path)
        {
            File.WriteAllBytes(path, ToBytes());
        }

        public void Save(Stream stream)
        {
            var bytes = ToBytes();
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Recomputes the fields this stand-in can evaluate: NUMPAGES gets the page count.
        /// </summary>
        public void UpdateFields()
        {
            string pages = PageCount.ToString();
            foreach (var field in FieldMergeField.Scan(Stories).Where(f => f.Code.Trim().Split(' ')[0].ToUpperInvariant() == "NUMPAGES"))
            {
                field.SetResult(pages);
            }
        }

        private byte[] ToBytes()
        {
            MailMerge.ApplyPendingCleanup();
            using (var copy = new MemoryStream())
            {
                _package.Clone(copy).Dispose();
                return copy.ToArray();
            }
        }
    }

    /// <summary>
    /// Edits a document; the operations keep one at hand.
    /// </summary>
    public class DocumentBuilder
    {
        private readonly Document _document;

        public DocumentBuilder(Document doc)
        {
            _document = doc;
        }
    }
}
