/*
 * Tests the Upload method and the handler's error replies. Upload builds a multipart/form-data
 * body by hand with boundary "b", one part per file, each named a.png, posts it through the
 * handler and returns the parsed JSON reply. The tests check the upload URL, that an image is
 * stored under the temp cache, that an uploaded image is merged into an image field, rejections by
 * type, count and size, the 404 page for an unknown method, and the error JSON for a missing
 * template and for a path outside the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Groupdocs.Web.UI.Assembly;
using Xunit;

namespace Enterprise.Tests.Web
{
    public class WebUploadTests
    {
        private static dynamic Upload(string contentType, byte[] content, int files = 1)
        {
            var body = new StringBuilder();
            for (int i = 0; i < files; i++)
            {
                body.Append("--b\r\nContent-Disposition: form-data; name=\"file" + i + "\"; filename=\"a.png\"\r\nContent-Type: " + contentType + "\r\n\r\n");
                // Code page 28591 is ISO-8859-1, which maps each byte 0–255 to one character and
                // back, so binary content survives being placed in a string and encoded again.
                body.Append(Encoding.GetEncoding(28591).GetString(content)).Append("\r\n");
            }
            // The closing boundary; with files set to 0 the body is this line alone.
            body.Append("--b--\r\n");
            var request = TestRequest.Run(new GroupdocsAssemblyHttpHandler(), WebSite.Root, "POST", WebSite.Prefix + "Upload", "",
                Encoding.GetEncoding(28591).GetBytes(body.ToString()), "multipart/form-data; boundary=b");
            return WebSite.Parse(request.Text);
        }

        [Fact]
        public void UploadUrlPointsAtTheUploadMethod()
        {
            Assert.Equal("http://127.0.0.1:8080/document-assembly/assembly/Upload", WebSite.Get("GetUploadFileUrl").Text);
        }

        [Fact]
        public void ImageIsStoredUnderTheTempFolder()
        {
            // The stored file is compared byte for byte, so the content must be saved unchanged.
            var png = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            var reply = Upload("image/png", png);

            Assert.Null(reply["message"]);
            Assert.Equal("image/png", reply["type"]);
            string url = reply["result"];
            Assert.StartsWith("/gd-temp/DocumentCache/", url);
            Assert.Equal(png, File.ReadAllBytes(Path.Combine(WebSite.Root, url.TrimStart('/'))));
        }

        [Fact]
        public void UploadedImageIsMergedIntoItsImageField()
        {
            var png = new MemoryStream();
            // A real 4 by 3 bitmap is encoded as PNG for the merge.
            using (var bitmap = new global::System.Drawing.Bitmap(4, 3))
            {
                bitmap.Save(png, global::System.Drawing.Imaging.ImageFormat.Png);
            }
            // The Docx pattern accepts a colon, so "[Image:Photo]" becomes a single field, and the
            // posted image names it by "Photo".
            Docx.Write(Path.Combine(WebSite.Temp, "photo.docx"), "Photo: [Image:Photo]");
            string url = Upload("image/png", png.ToArray())["result"];

            var reply = WebSite.Parse(WebSite.Post("MergeQuestionnaire", "{\"sourceGuid\":\"photo.docx\",\"outputFilename\":\"photo-out.docx\"," +
                "\"postedImages\":[{\"action\":\"Upload\",\"field\":\"Photo\",\"url\":\"" + url + "\",\"contentType\":\"image/png\"}]}").Text);

            Assert.Equal("done", reply["type"]);
            using (var merged = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(Path.Combine(WebSite.Temp, "photo-out.docx"), false))
            {
                Assert.Single(merged.MainDocumentPart.ImageParts);
                // The merge replaces the field with the one image, leaving only "Photo: " as text.
                Assert.Equal("Photo: ", merged.MainDocumentPart.Document.Body.InnerText);
            }
        }

        [Fact]
        public void NonImageEmptyManyAndOverSizeUploadsAreRefused()
        {
            Assert.Equal("PICTURE_EXTENSION_ERROR", Upload("text/plain", new byte[] { 65 })["message"]);
            // With 0 files the body has no parts, and with 2 files it has two parts.
            Assert.Equal("INVALID UPLOADED DATA", Upload("image/png", new byte[1], 0)["message"]);
            Assert.Equal("TOO MANY UPLOADED DATA", Upload("image/png", new byte[1], 2)["message"]);
            // 2 << 20 is 2,097,152 bytes, so one byte more goes just past the 2-megabyte limit in
            // the message.
            Assert.Equal("Too large file size. Could not be greater than 2 Mbytes", Upload("image/png", new byte[(2 << 20) + 1])["message"]);
        }

        [Fact]
        public void UnknownMethodAnswers404()
        {
            var reply = WebSite.Get("NoSuchMethod");
            Assert.Equal(404, reply.Status);
            Assert.Equal("<h1>404 Not Found</h1>", reply.Text);
        }

        [Fact]
        public void FailureAnswersTheErrorJson()
        {
            var reply = WebSite.Get("GetDocumentFields", "{\"guid\":\"missing.docx\"}");
            Assert.Equal(500, reply.Status);
            var error = WebSite.Parse(reply.Json);
            Assert.Equal("exception", error["type"]);
            Assert.Contains("The template is not found.", (string)error["message"]);
            Assert.False(error["isTrialQuottaExceededException"]);

            // A guid that climbs out of the temp folder with "../" is answered with "Invalid file
            // path.".
            var escape = WebSite.Parse(WebSite.Post("GetDocumentFields", "{\"guid\":\"../../etc/passwd\"}").Text);
            Assert.Equal("Invalid file path.", escape["message"]);
        }
    }
}
