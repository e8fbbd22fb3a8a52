// Stand-in for the document rendering engine: the document kinds its factories hand out.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp.Pdf.IO;
using SharpPdfDocument = PdfSharp.Pdf.PdfDocument;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// A PDF document: its own pages, read and written through PDFsharp
    /// </summary>
    public class PdfDocument : RenderedDocument
    {
        protected override IList<SizeF> ReadPageSizes()
        {
            using (var pdf = PdfReader.Open(new MemoryStream(_contents), PdfDocumentOpenMode.Import))
            {
                return pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>()
                    .Select(page => new SizeF((float)page.Width.Point, (float)page.Height.Point))
                    .ToList();
            }
        }

        protected override byte[] ToPdfBytes()
        {
            return _contents;
        }
    }

    /// <summary>
    /// A picture: one page at the picture's size, rendered as the picture itself
    /// </summary>
    public class ImageDocument : RenderedDocument
    {
        protected override IList<SizeF> ReadPageSizes()
        {
            var size = Groupdocs.Auxiliary.Image.GetSize(new MemoryStream(_contents));
            return new List<SizeF> { new SizeF(size.Width, size.Height) };
        }

        protected override Bitmap RenderPage(int pageIndex, Savers.SaverOptions options)
        {
            using (var image = System.Drawing.Image.FromStream(new MemoryStream(_contents)))
            {
                var bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                }

                return bitmap;
            }
        }
    }

    /// <summary>
    /// A text or HTML file: A4 pages of 50 lines each (an HTML file is one page)
    /// </summary>
    public class TextDocument : RenderedDocument
    {
        private const int LinesPerPage = 50;

        protected override IList<SizeF> ReadPageSizes()
        {
            int pages = 1;
            if (!Regex.IsMatch(_extension ?? string.Empty, @"^\.?html?$", RegexOptions.IgnoreCase))
            {
                int lines = Encoding.UTF8.GetString(_contents).Split('\n').Length;
                pages = Math.Max(1, (lines + LinesPerPage - 1) / LinesPerPage);
            }

            return Enumerable.Repeat(new SizeF(595, 842), pages).ToList();
        }
    }

    /// <summary>
    /// An Office package (spreadsheet, presentation, drawing...): a page per sheet, slide or drawing page it holds
    /// </summary>
    public class PackageDocument : RenderedDocument
    {
        private static readonly Regex _pagePartRegex = new Regex(@"^(xl/worksheets/sheet|ppt/slides/slide|visio/pages/page)\d+\.xml$", RegexOptions.IgnoreCase);

        protected override IList<SizeF> ReadPageSizes()
        {
            int pages = 1;
            try
            {
                using (var package = new ZipArchive(new MemoryStream(_contents), ZipArchiveMode.Read))
                {
                    pages = Math.Max(1, package.Entries.Count(entry => _pagePartRegex.IsMatch(entry.FullName)));
                }
            }
            catch (InvalidDataException)
            {
            }

            var size = Type == Common.DocumentType.Slides ? new SizeF(720, 540) : new SizeF(595, 842);
            return Enumerable.Repeat(size, pages).ToList();
        }
    }
}
