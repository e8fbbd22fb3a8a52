/*
 * Tests ViewingService over the fixture's storage and working folders. It checks page images and
 * their cache, HTML pages with CSS and resources, the JavaScript page description, and PDF
 * conversion, merging and page counts. Most calls use a new service, so reads by a later instance
 * rely on state left by earlier ones, such as the images folder under Working. The sample PDFs
 * have two 200 x 300 pt pages and the image is 120 x 80 px, and the expected sizes below derive
 * from these.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Groupdocs.Engine.Documents;
using Groupdocs.Engine.Viewing;
using PdfSharp.Pdf.IO;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Enterprise.Tests.Engine
{
    public class ViewingServiceTests : IClassFixture<EngineTestFiles>
    {
        private readonly EngineTestFiles _files;

        public ViewingServiceTests(EngineTestFiles files)
        {
            _files = files;
        }

        private ViewingService Service() => new ViewingService(_files.Storage, _files.Working);

        /// <summary>
        /// Decodes image bytes only to read their pixel size.
        /// </summary>
        private static Size SizeOf(byte[] jpeg)
        {
            using (var image = Image.FromStream(new MemoryStream(jpeg)))
                return image.Size;
        }

        [Fact]
        public void GeneratePageImagesRendersResizedPagesIntoTheCache()
        {
            var options = new ViewingOptions { Quality = 80, Width = 100, FirstPage = 0, PageCount = 2, UsePdf = true, CheckFileDateTime = true };

            Assert.Equal(2, Service().GeneratePageImages("doc.pdf", options));

            var service = Service();
            // Width 100 keeps the aspect ratio: 300 x 100 / 200 = 150, so the cached image and the
            // page size are both 100 x 150. The full-path image, read without a width, keeps the
            // native 200 x 300.
            Assert.Equal(new Size(100, 150), SizeOf(service.GetCachedImage("doc.pdf", 1, 100, 80, null, true)));
            Assert.Equal(new Size(100, 150), service.GetPageSize("doc.pdf", true, 100, 80));
            Assert.Equal(new Size(200, 300), SizeOf(File.ReadAllBytes(service.GetCachedImageFullPath("doc.pdf", 1, true, null, 80))));
        }

        [Fact]
        public void GeneratePageImagesOfAnImageAndATextFile()
        {
            Assert.Equal(1, Service().GeneratePageImages("picture.png", new ViewingOptions { Quality = 85, Width = 60, CheckFileDateTime = true }));
            // A width of 60 on the 120 x 80 image gives 60 x 40. The text file becomes one page
            // with a fixed size of 595 x 842.
            Assert.Equal(new Size(60, 40), SizeOf(Service().GetCachedImage("picture.png", 0, 60, 85)));

            Assert.Equal(1, Service().GeneratePageImages("notes.txt", new ViewingOptions { Quality = 85, CheckFileDateTime = true }));
            Assert.Equal(new Size(595, 842), Service().GetPageSize("notes.txt", false, null, 85));
        }

        [Fact]
        public void GeneratePageImagesRendersThroughASplitPdf()
        {
            // With SplitPdf and no width, each page renders at its native size.
            var options = new ViewingOptions { Quality = 90, FirstPage = 0, PageCount = 2, UsePdf = true, SplitPdf = true, CheckFileDateTime = true };

            Assert.Equal(2, Service().GeneratePageImages("split.pdf", options));

            var service = Service();
            Assert.Equal(new Size(200, 300), SizeOf(service.GetCachedImage("split.pdf", 0, null, 90, null, true)));
            Assert.Equal(new Size(200, 300), SizeOf(service.GetCachedImage("split.pdf", 1, null, 90, null, true)));
        }

        [Fact]
        public void CachedPageRangeGivesThePageCountWithoutRendering()
        {
            Func<ViewingOptions> options = () => new ViewingOptions { Quality = 70, FirstPage = 1, PageCount = 1, UsePdf = true, CheckFileDateTime = true };

            // Asking for page 1 alone still returns 2, the page count of the whole document.
            Assert.Equal(2, Service().GeneratePageImages("range.pdf", options()));
            var folder = Path.Combine(_files.Working, "r", Service().GetImagesFolder("range.pdf", 70, null, null, true));
            Directory.Delete(folder, true);

            // After the images folder is deleted, the same options still return 2 but write no
            // files. GetCachedImage still yields page 1, and a missing file returns 0.
            Assert.Equal(2, Service().GeneratePageImages("range.pdf", options()));
            Assert.Empty(Directory.GetFiles(folder));
            Assert.NotNull(Service().GetCachedImage("range.pdf", 1, null, 70, null, true));
            Assert.Equal(0, Service().GeneratePageImages("missing.pdf", options()));
        }

        [Fact]
        public void OnePageImageThroughPdfNeedsALicenceForOtherThanPdf()
        {
            var service = Service();
            service.GenerateOnePageImageFromPdf("one.pdf", 1, 60, false);

            Assert.Equal(new Size(200, 300), SizeOf(service.GetCachedImage("one.pdf", 1, null, 60, null, true)));
            // The PDF rendered above with the last argument false. A text file needs that argument
            // true, and without it a ViewingException mentioning a license is thrown.
            var error = Assert.Throws<ViewingException>(() => Service().GenerateOnePageImageFromPdf("notes.txt", 0, 60, false));
            Assert.Contains("license", error.Message);

            Service().GenerateOnePageImageFromPdf("notes.txt", 0, 60, true);
            Assert.NotNull(Service().GetCachedImage("notes.txt", 0, null, 60, null, true));
        }

        [Fact]
        public void HtmlPagesOfAPdfCarryTheirCssAndResources()
        {
            Assert.Equal(2, Service().GenerateHtmlViaPdf("html.pdf", null, "/cache/x", "/orig/x", 0, 2, false, false, false));

            var service = Service();
            // Image links drop the last segment of the cache base, so the page at index 1 links
            // /cache/r1/page_1.jpg. A resource path climbing out with ../ gives null, and a PDF
            // has no document CSS.
            var html = service.GetPageHtml("html.pdf", 1);
            Assert.StartsWith(".page", html);
            Assert.Contains("<img src=\"/cache/r1/page_1.jpg\"", html);
            Assert.Equal(new Size(200, 300), SizeOf(service.GetResourceForHtml("html.pdf", "r1/page_1.jpg", false)));
            Assert.Null(service.GetResourceForHtml("html.pdf", "../../doc.pdf/r1/page_1.jpg", false));
            Assert.Null(service.GetDocumentCss("html.pdf"));
        }

        [Fact]
        public void HtmlDocumentLinksPointToItsParsedCssAndOriginalFiles()
        {
            // The page links one stylesheet beside it and one outside the storage folder, plus an
            // image beside it.
            File.WriteAllText(Path.Combine(_files.Storage, "sub", "page.html"),
                "<html><head><link rel=\"stylesheet\" href=\"style.css\"><link rel=\"stylesheet\" href=\"../../x.css\"></head><body><img src=\"a.png\"></body></html>");
            File.WriteAllText(Path.Combine(_files.Storage, "sub", "style.css"), "body { background: url('img/bg.png'); }");
            File.WriteAllText(Path.Combine(_files.Storage, "sub", "a.png"), "png");

            Assert.Equal(1, Service().GenerateHtmlViaPdf("sub/page.html", null, "/cache/x", "/orig/x", null, null, false, false, false));

            var service = Service();
            var html = service.GetPageHtml("sub/page.html", 0);
            // The local stylesheet is rewritten to /cache/r/, and the image and the CSS url() to
            // /orig/; ../../x.css stays as written. The raw a.png is its 3 bytes, and a path
            // leaving the folder gives null.
            Assert.Contains("href=\"/cache/r/style.css\"", html);
            Assert.Contains("href=\"../../x.css\"", html);
            Assert.Contains("src=\"/orig/a.png\"", html);
            Assert.Equal("body { background: url('/orig/img/bg.png'); }", service.GetDocumentCss("sub/page.html"));
            Assert.Equal(3, service.GetResourceForHtml("sub/page.html", "a.png", true).Length);
            Assert.Null(service.GetResourceForHtml("sub/page.html", "../../notes.txt", true));
        }

        [Fact]
        public void HtmlPagesOfAWordsDocumentAreScopedToTheirPage()
        {
            // Two paragraphs split by a page break make a two-page document.
            using (var docx = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Create(Path.Combine(_files.Storage, "letter.docx"), DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                docx.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("one"))),
                    new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page }, new W.Text("two")))));
            }

            Assert.Equal(2, Service().GenerateHtmlViaPdf("letter.docx", null, "/cache/x", "/orig/x", 0, 2, false, false, false));

            var html = Service().GetPageHtml("letter.docx", 1);
            // Page index 1 is page 2, so its CSS is scoped under #pg_2 and its text ends with a
            // Page 2 marker.
            Assert.StartsWith("#pg_2 .page {", html);
            Assert.EndsWith("<p class=\"text\">Page 2</p>", html);
        }

        [Fact]
        public void SlidesHtmlAndTheConvertedPdfKeepApart()
        {
            // A zip holding only two empty slide entries counts as two slides, in the HTML and in
            // the converted PDF alike.
            using (var deck = new ZipArchive(File.Create(Path.Combine(_files.Storage, "deck.pptx")), ZipArchiveMode.Create))
            {
                deck.CreateEntry("ppt/slides/slide1.xml");
                deck.CreateEntry("ppt/slides/slide2.xml");
            }

            Assert.Equal(2, Service().GenerateHtmlViaPdf("deck.pptx", null, "/cache/x", "/orig/x", 0, 2, false, false, false));
            Assert.Contains("Slide 2</div>", Service().GetPageHtml("deck.pptx", 1));
            Assert.Equal(2, PdfReader.Open(Service().GetPathToPdfFile("deck.pptx"), PdfDocumentOpenMode.Import).PageCount);
        }

        [Fact]
        public void HtmlOfTextAndImageDocuments()
        {
            Assert.Equal(1, Service().GenerateHtmlViaPdf("notes.txt", null, "/cache/x", "/orig/x", null, null, false, false, false));
            Assert.Equal(1, Service().GenerateHtmlViaPdf("picture.png", path => "<img src=\"" + path + "\" />", "/cache/x", "/orig/x", null, null, false, false, false));

            // The text HTML escapes markup and turns the line break into <br />. The image's HTML
            // comes from the callback, which receives the relative path picture.png.
            Assert.Equal("first &lt;b&gt;line&lt;/b&gt;<br />second line", Service().GetPageHtml("notes.txt", 0));
            Assert.Equal("<img src=\"picture.png\" />", Service().GetPageHtml("picture.png", 0));
        }

        [Fact]
        public void JavaScriptDescriptionListsThePages()
        {
            var pdf = Service().GenerateJavaScriptDescription("doc.pdf", returnConttents: true);
            // pg_1 is the first page of doc.pdf at 200 x 300. The image and text files each give a
            // single fixed call, the text one with the second argument true.
            Assert.Contains("{\"id\":\"pg_1\",\"width\":200,\"height\":300", pdf);
            Assert.EndsWith("ViewerEmbedHandler.addDefinedScripts();", pdf);

            Assert.Equal("ViewerEmbedHandler.addEmbedded('120','80', '80', '120','');",
                Service().GenerateJavaScriptDescription("picture.png", returnConttents: true));
            Assert.Equal("ViewerEmbedHandler.addEmbeddWithoutTextSelectionOption();",
                Service().GenerateJavaScriptDescription("notes.txt", true, returnConttents: true));
        }

        [Fact]
        public void JavaScriptDescriptionOfAProjectReadsItsPageCountWhenNoDocumentIsOpen()
        {
            // The .mpp file holds three bytes. Once its images exist at quality 90, the
            // description at that quality lists one page, pg_0, and no pg_1.
            File.WriteAllBytes(Path.Combine(_files.Storage, "plan.mpp"), new byte[] { 1, 2, 3 });
            Assert.Equal(1, Service().GeneratePageImages("plan.mpp", new ViewingOptions { Quality = 90, CheckFileDateTime = true }));

            var description = Service().GenerateJavaScriptDescription("plan.mpp", false, true, returnConttents: true, quality: 90);
            Assert.Contains("{\"id\":\"pg_0\"", description);
            Assert.DoesNotContain("pg_1", description);
        }

        [Fact]
        public void PdfJobs()
        {
            var service = Service();
            var textPdf = Path.Combine(_files.Root, "notes-result.pdf");
            using (var stream = new MemoryStream(File.ReadAllBytes(Path.Combine(_files.Storage, "notes.txt"))))
            using (var converted = service.GetPdf(stream, ".txt", textPdf))
            using (var pdf = new PdfDocument())
            {
                // The text stream converts to one page, and merging it with the two-page PDF gives
                // 3.
                Assert.Equal(1, converted.PageCount);
                pdf.Open(Path.Combine(_files.Storage, "doc.pdf"));

                using (var merged = PdfReader.Open(service.MergePdfDocuments(new IDocument[] { pdf, converted }), PdfDocumentOpenMode.Import))
                    Assert.Equal(3, merged.PageCount);
            }

            // The print copy is named after the source with _print added and opens with a
            // JavaScript print action.
            var print = service.GetPdfWithPrintDialog("notes.txt");
            Assert.EndsWith("notes_print.pdf", print);
            Assert.Contains("/OpenAction", File.ReadAllText(print));
            Assert.Contains("/S/JavaScript/JS(this.print", File.ReadAllText(print));

            // The counts are 2 for the PDF and 1 for the text file. The text file's PDF path ends
            // in document.pdf and holds one page, and an image has no PDF path.
            Assert.Equal(2, Service().GetPageCount("doc.pdf"));
            Assert.Equal(1, Service().GetPageCount("notes.txt", true));
            Assert.Equal(2, Service().GetPageCount("doc.pdf", true));
            var converted2 = Service().GetPathToPdfFile("notes.txt");
            Assert.Equal("document.pdf", Path.GetFileName(converted2));
            Assert.Equal(1, PdfReader.Open(converted2, PdfDocumentOpenMode.Import).PageCount);
            Assert.Null(Service().GetPathToPdfFile("picture.png"));
        }
    }
}
