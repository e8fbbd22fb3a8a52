/*
 * Answers a GET request with one page of a document as a JPEG. It reads path, page and quality
 * from the query string, has a viewing service built on the temp path render that page through
 * PDF, and then writes the cached image bytes to the response.
 */
using System;
using System.Web;
using Groupdocs.EmbeddedViewer;
using Groupdocs.Web.UI.Assembly.InternalHttpHandlers;
using Groupdocs.Web.UI.Handlers;

namespace Groupdocs.Web.UI.Assembly.Handlers.Preview
{
    /// <summary>
    /// Serves one page image (JPEG) of a document, rendered through PDF into the preview folder:
    /// GET ?path=..&amp;page=..&amp;quality=..
    /// </summary>
    public class GetDocumentPageImageHandler : IHttpHandler
    {
        private readonly string _tempPath;

        public GetDocumentPageImageHandler(string tempPath)
        {
            _tempPath = tempPath;
        }

        /// <summary>
        /// A false value means ASP.NET does not reuse this handler instance for another request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string path = context.Request.QueryString["path"];
            // A missing or blank path stops the request before any rendering starts.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("The document path is missing.");
            }
            ServiceHttpHandler.GetTempFilePath(WidgetFactory.GetCachedFilesTempPath(), path);

            // When the page parameter is absent, the first page (index 0) is used. A non-numeric
            // value makes int.Parse throw a FormatException.
            int page = int.Parse(context.Request.QueryString["page"] ?? "0");
            string qualityValue = context.Request.QueryString["quality"];
            // An empty or missing quality becomes null, and null is passed to both the generate
            // call and the read call.
            int? quality = string.IsNullOrEmpty(qualityValue) ? (int?)null : int.Parse(qualityValue);

            var service = ViewerRequest.CreateViewingService(_tempPath);
            // Rendering must come first. GetCachedImage on the next line reads the image that this
            // call leaves in the cache for the same page and quality.
            service.GenerateOnePageImageFromPdf(path, page, quality, Viewer.IsLicensed);
            byte[] image = service.GetCachedImage(path, page, null, quality, null, true);

            context.Response.ContentType = "image/jpeg";
            context.Response.BinaryWrite(image);
        }
    }
}
