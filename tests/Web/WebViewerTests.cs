/*
 * Tests the handler's viewer methods on blank PDFs made with PdfSharp in the temp folder.
 * ViewDocument returns the page count and one page-image URL per page, GetImageUrls lists URLs
 * from a first page onwards, and GetDocumentPage renders a page as JPEG. A path that leaves the
 * temp folder and a non-PDF document without a license are both refused with status 500.
 */
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using Xunit;

namespace Enterprise.Tests.Web
{
    public class WebViewerTests
    {
        private static void Pdf(string name, int pages)
        {
            Directory.CreateDirectory(WebSite.Temp);
            using (var document = new PdfDocument())
            {
                // The pages are blank; only their number matters to the assertions.
                for (int i = 0; i < pages; i++)
                {
                    document.AddPage();
                }
                document.Save(Path.Combine(WebSite.Temp, name));
            }
        }

        [Fact]
        public void PdfIsViewedThroughTheViewerHandlers()
        {
            Pdf("view.pdf", 2);
            const string page = "http://127.0.0.1:8080/document-assembly/assembly/GetDocumentPage?path=view.pdf&page=";

            var view = WebSite.Parse(WebSite.Post("ViewDocument", "{\"path\":\"view.pdf\",\"quality\":80}").Text);
            Assert.Equal(2, view["pageCount"]);
            // Pages are numbered from 0 and carry the requested quality, so two pages give page=0
            // and page=1 with quality=80.
            Assert.Equal(new object[] { page + "0&quality=80", page + "1&quality=80" }, view["imageUrls"]);

            var urls = WebSite.Parse(WebSite.Get("GetImageUrls", "{\"path\":\"view.pdf\",\"firstPage\":1}").Json);
            // firstPage 1 of two pages yields only page 1, and with no quality given the parameter
            // is left empty.
            Assert.Equal(new object[] { page + "1&quality=" }, urls["imageUrls"]);

            var image = TestRequest.Run(new Groupdocs.Web.UI.Assembly.GroupdocsAssemblyHttpHandler(), WebSite.Root, "GET", WebSite.Prefix + "GetDocumentPage", "path=view.pdf&page=1&quality=80");
            Assert.Equal("image/jpeg", image.ContentType);
            // JPEG data always begins with 0xFF 0xD8.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, image.Bytes.Take(2));
        }

        [Fact]
        public void APathThatLeavesTheTempFolderIsRefused()
        {
            // Combined with Temp, "../outside.pdf" lands in Root itself, so the file exists and
            // the refusal can only come from the path check.
            Pdf("../outside.pdf", 1);
            var view = WebSite.Post("ViewDocument", "{\"path\":\"../outside.pdf\"}");
            Assert.Equal(500, view.Status);
            Assert.Equal("Invalid file path.", WebSite.Parse(view.Text)["message"]);
            var image = TestRequest.Run(new Groupdocs.Web.UI.Assembly.GroupdocsAssemblyHttpHandler(), WebSite.Root, "GET", WebSite.Prefix + "GetDocumentPage", "path=../outside.pdf&page=0");
            Assert.Equal(500, image.Status);
            Assert.Contains("Invalid file path.", image.Text);
        }

        [Fact]
        public void UnlicensedViewerRendersNoPagesOfOtherDocuments()
        {
            Directory.CreateDirectory(WebSite.Temp);
            Docx.Write(Path.Combine(WebSite.Temp, "view.docx"), "Text");
            // The document is a .docx, not a PDF.
            var reply = TestRequest.Run(new Groupdocs.Web.UI.Assembly.GroupdocsAssemblyHttpHandler(), WebSite.Root, "GET", WebSite.Prefix + "GetDocumentPage", "path=view.docx&page=0");
            Assert.Equal(500, reply.Status);
            Assert.Contains("Only PDF documents can be viewed without a license", reply.Text);
        }
    }
}
