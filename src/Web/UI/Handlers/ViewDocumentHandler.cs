/*
 * Answers everything the viewer needs to open a document in one reply: the path echoed back, its
 * page count and a URL for every page.
 */
using System.Web;
using Groupdocs.Web.UI.Assembly;

namespace Groupdocs.Web.UI.Handlers
{
    /// <summary>
    /// Opens a document in the viewer: answers its page count and the URLs of its page images.
    /// </summary>
    public class ViewDocumentHandler : IHttpHandler
    {
        private readonly UrlsCreator _urlsCreator;

        public ViewDocumentHandler(UrlsCreator urlsCreator)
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
            int? quality = ViewerRequest.GetInt(values, "quality");
            // The page count comes from the viewing service over the temp folder, working in the
            // preview folder; the URLs then cover pages 0 to pageCount - 1.
            int pageCount = ViewerRequest.CreateViewingService(WidgetFactory.GetPreviewTempPath()).GetPageCount(path);

            ViewerRequest.Write(context, new
            {
                path,
                pageCount,
                imageUrls = ViewerRequest.GetImageUrls(_urlsCreator, path, 0, pageCount, quality)
            });
        }
    }
}
