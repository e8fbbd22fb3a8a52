// Stand-in for the document rendering engine (document kinds of Groupdocs.Engine.Documents): a plain renderer.
// Page images are drawn with System.Drawing at the page's size and show the page number; HTML is one file per page;
// PDFs are written through PDFsharp; the page description script lists the page sizes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Groupdocs.Auxiliary;
using Groupdocs.Common;
using Groupdocs.Engine.Documents.Savers;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using SharpPdfDocument = PdfSharp.Pdf.PdfDocument;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// Base of the stand-in document kinds: a document is its file and the sizes of its pages (in points = pixels)
    /// </summary>
    public abstract class RenderedDocument : IDocument
    {
        protected byte[] _contents;
        protected string _extension;
        private DocumentType _type;
        private IList<SizeF> _pageSizes;

        public event ProgressDelegate Progress;

        public virtual int PageCount
        {
            get { return _pageSizes.Count; }
        }

        public DocumentType Type
        {
            get { return _type; }
        }

        public virtual Stream DocumentContents
        {
            get { return new MemoryStream(_contents, false); }
        }

        public virtual void Open(string path)
        {
            var extension = Path.GetExtension(path);
            Load(File.ReadAllBytes(path), extension, TypesMapper.GetDocumentTypes(extension)[0]);
        }

        internal void Load(byte[] contents, string extension, DocumentType type)
        {
            _contents = contents;
            _extension = extension;
            _type = type;
            _pageSizes = ReadPageSizes();
        }

        /// <summary>
        /// Reads the page sizes from the document file
        /// </summary>
        protected abstract IList<SizeF> ReadPageSizes();

        public bool SaveAs(string path, FileType fileType, SaverOptions options)
        {
            foreach (var item in Write(fileType, options, path, false))
            {
                string localPath = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, item.Key);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localPath)));
                File.WriteAllBytes(localPath, item.Value);
            }

            return true;
        }

        public bool SaveAs(DocumentStreamsBundle bundle, FileType fileType, SaverOptions options)
        {
            string template = options == null ? null : options.SupposedOutPathForStream;
            foreach (var item in Write(fileType, options, template, true))
            {
                bundle.StreamItems.Add(new DocumentStreamItem { Stream = new MemoryStream(item.Value), SupposedFileName = item.Key });
            }

            return true;
        }

        public IDocument MergeWith(IDocument[] documents)
        {
            using (var merged = new SharpPdfDocument())
            {
                foreach (var document in new IDocument[] { this }.Concat(documents))
                {
                    using (var source = PdfReader.Open(new MemoryStream(ToPdf(document)), PdfDocumentOpenMode.Import))
                    {
                        foreach (PdfPage page in source.Pages)
                        {
                            merged.AddPage(page);
                        }
                    }
                }

                var result = new PdfDocument();
                result.Load(SavePdf(merged), ".pdf", DocumentType.Pdf);
                return result;
            }
        }

        public void Print(string outputPdfPath)
        {
            using (var pdf = PdfReader.Open(new MemoryStream(ToPdfBytes()), PdfDocumentOpenMode.Modify))
            {
                var action = new PdfDictionary(pdf);
                action.Elements["/S"] = new PdfName("/JavaScript");
                action.Elements["/JS"] = new PdfString("this.print({bUI:true,bSilent:false,bShrinkToFit:true});");
                pdf.Internals.AddObject(action);
                pdf.Internals.Catalog.Elements["/OpenAction"] = action.Reference;

                Directory.CreateDirectory(Path.GetDirectoryName(outputPdfPath));
                pdf.Save(outputPdfPath);
            }
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// The document as a PDF
        /// </summary>
        protected virtual byte[] ToPdfBytes()
        {
            // Each page of this PDF holds only a gray frame at the page's size, so none of the
            // document's text or images reach the PDF, unlike a real conversion of the document.
            // Merging and printing both go through these framed pages.
            using (var pdf = new SharpPdfDocument())
            {
                foreach (var size in _pageSizes)
                {
                    var page = pdf.AddPage();
                    page.Width = XUnit.FromPoint(size.Width);
                    page.Height = XUnit.FromPoint(size.Height);
                    using (var graphics = XGraphics.FromPdfPage(page))
                    {
                        graphics.DrawRectangle(XPens.Gray, 10, 10, size.Width - 20, size.Height - 20);
                    }
                }

                return SavePdf(pdf);
            }
        }

        /// <summary>
        /// The lit segments of the digits 0-9 (bits: top, top right, bottom right, bottom, bottom left, top left, middle)
        /// </summary>
        private static readonly int[] DigitSegments = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F };

        /// <summary>
        /// Draws the page picture at the page's size (or fitted into the asked width and height). The page number is
        /// drawn in seven-segment digits made of lines: text in libgdiplus goes through pango and fontconfig, whose
        /// worker threads crash the process when pages are drawn at the same time.
        /// </summary>
        protected virtual Bitmap RenderPage(int pageIndex, SaverOptions options)
        {
            var size = _pageSizes[pageIndex];
            var bitmap = new Bitmap(Math.Max(1, (int)Math.Round(size.Width)), Math.Max(1, (int)Math.Round(size.Height)), PixelFormat.Format24bppRgb);
            string number = (pageIndex + 1).ToString();
            float height = Math.Max(8, Math.Min(bitmap.Width, bitmap.Height) / 6f), width = height / 2, gap = height / 4;
            float x = (bitmap.Width - number.Length * (width + gap) + gap) / 2, y = (bitmap.Height - height) / 2;
            using (var graphics = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.Black, Math.Max(1, height / 10)))
            {
                graphics.Clear(Color.White);
                graphics.DrawRectangle(Pens.Gray, 4, 4, bitmap.Width - 9, bitmap.Height - 9);
                foreach (char digit in number)
                {
                    var ends = new[] { new PointF(x, y), new PointF(x + width, y), new PointF(x + width, y + height / 2), new PointF(x + width, y + height),
                        new PointF(x, y + height), new PointF(x, y + height / 2) };
                    var segments = new[] { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2, 3 }, new[] { 3, 4 }, new[] { 4, 5 }, new[] { 5, 0 }, new[] { 5, 2 } };
                    for (int segment = 0; segment < segments.Length; segment++)
                    {
                        if ((DigitSegments[digit - '0'] & (1 << segment)) != 0)
                        {
                            graphics.DrawLine(pen, ends[segments[segment][0]], ends[segments[segment][1]]);
                        }
                    }

                    x += width + gap;
                }
            }

            return bitmap;
        }

        private List<KeyValuePair<string, byte[]>> Write(FileType fileType, SaverOptions options, string path, bool toStreams)
        {
            var items = new List<KeyValuePair<string, byte[]>>();
            var pages = PageIndexes(options);
            string fileName = Path.GetFileName(path ?? string.Empty);

            if (fileType == FileType.Pdf)
            {
                bool description = options != null && (options.PageInfoOnly || toStreams
                    || string.Equals(Path.GetExtension(fileName), ".js", StringComparison.OrdinalIgnoreCase));
                items.Add(new KeyValuePair<string, byte[]>(toStreams ? path : fileName,
                    description ? Encoding.UTF8.GetBytes(PageDescription()) : ToPdfBytes()));
            }
            else if (fileType == FileType.Html || fileType == FileType.Htm)
            {
                WriteHtml(items, pages, options ?? new SaverOptions(), fileName);
            }
            else
            {
                for (int i = 0; i < pages.Count; i++)
                {
                    int page = pages[i];
                    string name = toStreams || fileName.Contains("{0}") || Type == DocumentType.Image || Type == DocumentType.Html
                        ? string.Format(toStreams ? path : fileName, page)
                        : Path.GetFileNameWithoutExtension(fileName) + page + Path.GetExtension(fileName);
                    items.Add(new KeyValuePair<string, byte[]>(name, Picture(page, options, ImageFormat.Jpeg)));
                    OnProgress((i + 1) * 100 / pages.Count);
                }
            }

            return items;
        }

        private byte[] Picture(int page, SaverOptions options, ImageFormat format)
        {
            using (var bitmap = RenderPage(page, options))
            using (var output = new MemoryStream())
            {
                if (options != null && (options.Width.HasValue || options.Height.HasValue))
                {
                    using (var source = new MemoryStream())
                    {
                        bitmap.Save(source, ImageFormat.Png);
                        source.Position = 0;
                        using (var resized = JpegHelper.ResizeImage(source, options.Width, options.Height, true, true, null, null))
                        {
                            Save(resized, output, format, options);
                        }
                    }
                }
                else
                {
                    Save(bitmap, output, format, options);
                }

                return output.ToArray();
            }
        }

        private static void Save(System.Drawing.Image image, Stream output, ImageFormat format, SaverOptions options)
        {
            if (format.Equals(ImageFormat.Jpeg))
            {
                JpegHelper.SaveJpeg(output, image, options == null ? 90 : options.Quality ?? 90);
            }
            else
            {
                image.Save(output, format);
            }
        }

        private void WriteHtml(List<KeyValuePair<string, byte[]>> items, List<int> pages, SaverOptions options, string fileName)
        {
            Action<string, string> add = (name, contents) => items.Add(new KeyValuePair<string, byte[]>(name, Encoding.UTF8.GetBytes(contents)));

            if (Type == DocumentType.Slides)
            {
                // Slides become one HTML file with an empty "Slide N" box per slide at the slide's
                // size, in place of the slides' content. It covers every slide, whatever page
                // ranges were asked for.
                var slides = new StringBuilder("<html><head></head><body>");
                for (int page = 0; page < PageCount; page++)
                {
                    var size = _pageSizes[page];
                    slides.AppendFormat("<!-- page-break --><div class=\"slide\" style=\"width:{0}px;height:{1}px\">Slide {2}</div>", (int)size.Width, (int)size.Height, page + 1);
                }

                add(fileName, slides.Append("</body></html>").ToString());
                return;
            }

            if (Type == DocumentType.Cells)
            {
                // Sheets are written as a selector page plus one "Sheet N" table per asked sheet,
                // with no cell data from the workbook.
                var sheets = new StringBuilder("<html><head><style type=\"text/css\"><!-- <img_id:.sheet{border-collapse:collapse}> --></style></head><body><select>");
                for (int page = 0; page < PageCount; page++)
                {
                    sheets.AppendFormat("<option value=\"sheet{0}.html\">Sheet{0}</option>", page + 1);
                }

                add("p.html", sheets.Append("</select></body></html>").ToString());
                add(Path.Combine("html", "stylesheet.css"), ".sheet{border-collapse:collapse}\r\n");
                foreach (int page in pages)
                {
                    add(Path.Combine("html", string.Format("sheet{0}.html", page + 1)),
                        string.Format("<html><head></head><body><table class=\"sheet\"><tr><td>Sheet {0}</td></tr></table></body></html>", page + 1));
                }

                return;
            }

            foreach (int page in pages)
            {
                var size = _pageSizes[page];
                string resourceFolder = "r" + page;

                if (Type == DocumentType.Words)
                {
                    // A Words page becomes one "Page N" paragraph sized by its CSS, in place of
                    // the page's text.
                    add(string.Format("p{0}.html", page), string.Format("<html><head></head><body class=\"page\"><p class=\"text\">Page {0}</p></body></html>", page + 1));
                    add(Path.Combine(resourceFolder, "shared.css"), string.Format(".page {{ width: {0}px; height: {1}px; }}\r\n.text {{ margin: 0; }}\r\n", (int)size.Width, (int)size.Height));
                    continue;
                }

                // The page image written here is the page-number picture from RenderPage, not a
                // picture of the page's content.
                string imageName = string.Format(options.UsePngImages ? "page_{0}.png" : "page_{0}.jpg", page);
                items.Add(new KeyValuePair<string, byte[]>(Path.Combine(resourceFolder, imageName),
                    Picture(page, null, options.UsePngImages ? ImageFormat.Png : ImageFormat.Jpeg)));
                add(Path.Combine(resourceFolder, "style.css"), string.Format(".page {{ position: relative; width: {0}px; height: {1}px; }}\r\n", (int)size.Width, (int)size.Height));
                add(string.Format("p{0}.html", page), string.Format("<html><head></head><body><div class=\"page\"><img src=\"{0}\" /></div></body></html>",
                    WebUtility.HtmlEncode(ResourceUrl(options.ResourcePrefix, resourceFolder + "/" + imageName))));
            }
        }

        /// <summary>
        /// Puts the resource path at the placeholder of the prefix: its last "x", else after its last "/"
        /// </summary>
        private static string ResourceUrl(string prefix, string resourcePath)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                return resourcePath;
            }

            int position = prefix.LastIndexOf('x');
            return position == -1 ? prefix.Insert(prefix.LastIndexOf('/') + 1, resourcePath) : prefix.Remove(position, 1).Insert(position, resourcePath);
        }

        private string PageDescription()
        {
            var pages = new StringBuilder();
            for (int i = 0; i < PageCount; i++)
            {
                if (i != 0) pages.Append(',');
                pages.AppendFormat("{{\"id\":\"pg_{0}\",\"width\":{1},\"height\":{2}, \"uri\": \"\", \"zoomWidth\": 0, \"zoomHeight\": 0}}",
                    i, (int)Math.Round(_pageSizes[i].Width), (int)Math.Round(_pageSizes[i].Height));
            }

            int width = PageCount == 0 ? 0 : (int)Math.Round(_pageSizes[0].Width);
            int height = PageCount == 0 ? 0 : (int)Math.Round(_pageSizes[0].Height);
            return string.Format("if(typeof pageListDef == 'undefined')  var pageListDef={{'pageList':[{0}], 'defaultHeight': {1}, 'defaultWidth': {2}}}; " +
                "else pageListDef.defaultHeight = pageListDef['defaultHeight'] = {1}, pageListDef.defaultWidth = pageListDef['defaultWidth'] = {2}; ViewerEmbedHandler.addDefinedScripts();",
                pages, height, width);
        }

        private List<int> PageIndexes(SaverOptions options)
        {
            if (options == null || options.PagesRanges == null)
            {
                return Enumerable.Range(0, PageCount).ToList();
            }

            return options.PagesRanges
                .SelectMany(range => Enumerable.Range(range.Min ?? 0, Math.Max(0, Math.Min(range.Max ?? PageCount - 1, PageCount - 1) - (range.Min ?? 0) + 1)))
                .Distinct()
                .ToList();
        }

        private void OnProgress(int percent)
        {
            var progress = Progress;
            if (progress != null)
            {
                progress(this, percent);
            }
        }

        private static byte[] ToPdf(IDocument document)
        {
            var rendered = document as RenderedDocument;
            if (rendered != null)
            {
                return rendered.ToPdfBytes();
            }

            using (var stream = document.DocumentContents)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        protected static byte[] SavePdf(SharpPdfDocument pdf)
        {
            using (var output = new MemoryStream())
            {
                pdf.Save(output, false);
                return output.ToArray();
            }
        }
    }
}
