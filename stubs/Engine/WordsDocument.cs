// Stand-in for the document rendering engine: the Words document kind, over the Aspose.Words stand-in (.docx files).
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// A .docx document: A4 pages, as many as the Words document tells
    /// </summary>
    public class WordsDocument : RenderedDocument
    {
        private Aspose.Words.Document _document;

        /// <summary>
        /// The Words document, open for editing
        /// </summary>
        public Aspose.Words.Document GetDocument()
        {
            return _document;
        }

        /// <summary>
        /// A deep copy of the document as it is now
        /// </summary>
        public WordsDocument Clone()
        {
            var copy = new WordsDocument();
            copy.Load(ToBytes(_document.Clone()), _extension, Type);
            return copy;
        }

        public override Stream DocumentContents
        {
            get { return new MemoryStream(ToBytes(_document), false); }
        }

        protected override IList<SizeF> ReadPageSizes()
        {
            _document = new Aspose.Words.Document(new MemoryStream(_contents));
            return Enumerable.Repeat(new SizeF(595, 842), _document.PageCount).ToList();
        }

        private static byte[] ToBytes(Aspose.Words.Document document)
        {
            using (var stream = new MemoryStream())
            {
                document.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
