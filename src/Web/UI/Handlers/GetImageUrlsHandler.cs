/*
 * Answers the image URLs for a slice of a document's pages, clamping the requested range to the
 * page count the viewing service reports.
 */
using System;
using System.Web;
using Groupdocs.Web.UI.Assembly;

namespace Groupdocs.Web.UI.Handlers
{
    /// <summary>
    /// Answers the page-image URLs of a range of a document's pages (firstPage, pageCount; all pages by default).
    /// </summary>
    public class GetImageUrlsHandler : IHttpHandler
    {
        private readonly UrlsCreator _urlsCreator;

        public GetImageUrlsHandler(UrlsCreator urlsCreator)
        {
            _urlsCreator = urlsCreator;
        }

        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            var values = ViewerRequest.Read(context);
            string path = (string)values["path"];
            int total = ViewerRequest.CreateViewingService(WidgetFactory.GetPreviewTempPath()).GetPageCount(path);
            // Both bounds are clamped to the page count: with 10 pages, firstPage 8 and pageCount
            // 5 give count min(5, 10 - 8) = 2, so pages 8 and 9; without pageCount, the request
            // covers every page from firstPage on.
            int firstPage = Math.Min(ViewerRequest.GetInt(values, "firstPage") ?? 0, total);
            int count = Math.Min(ViewerRequest.GetInt(values, "pageCount") ?? total, total - firstPage);

            ViewerRequest.Write(context, new
            {
                imageUrls = ViewerRequest.GetImageUrls(_urlsCreator, path, firstPage, count, ViewerRequest.GetInt(values, "quality"))
            });
        }
    }
}
