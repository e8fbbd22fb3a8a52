/*
 * Shared steps of the viewer handlers: Read parses and checks the request, the helpers read
 * numbers and build page URLs, and Write answers in the style the request came in, as a
 * callback-wrapped reply for GET and as bare JSON otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Groupdocs.Engine.Viewing;
using Groupdocs.Web.UI.Assembly;
using Groupdocs.Web.UI.Assembly.InternalHttpHandlers;

namespace Groupdocs.Web.UI.Handlers
{
    /// <summary>
    /// Request and reply of the viewer handlers: JSON in the body (POST) or in "data" (GET, answered as JSONP
    /// wrapped in "callback"); documents are paths under the temp folder, and a path that leaves it is refused.
    /// </summary>
    internal static class ViewerRequest
    {
        internal static Dictionary<string, object> Read(HttpContext context)
        {
            // Any method other than GET is read from the body; a missing data parameter or a null
            // deserialization leaves an empty dictionary, which then fails the path check.
            string data = context.Request.HttpMethod == "GET"
                ? context.Request.Params["data"]
                : new StreamReader(context.Request.InputStream).ReadToEnd();
            var values = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(data ?? "{}") ?? new Dictionary<string, object>();
            if (!values.ContainsKey("path") || string.IsNullOrWhiteSpace(values["path"] as string))
            {
                throw new ArgumentException("The document path is missing.");
            }
            // Runs the path through the temp-folder lookup, so a request fails here before any
            // handler uses it; the dictionary keeps the path as it was sent.
            ServiceHttpHandler.GetTempFilePath(WidgetFactory.GetCachedFilesTempPath(), (string)values["path"]);

            return values;
        }

        internal static int? GetInt(Dictionary<string, object> values, string name)
        {
            object value;
            // Absent keys and JSON null give null; numbers and numeric strings go through
            // Convert.ToInt32.
            return values.TryGetValue(name, out value) && value != null ? Convert.ToInt32(value) : (int?)null;
        }

        internal static ViewingService CreateViewingService(string workingFolder)
        {
            return new ViewingService(WidgetFactory.GetCachedFilesTempPath(), workingFolder);
        }

        internal static string[] GetImageUrls(UrlsCreator urlsCreator, string path, int firstPage, int count, int? quality)
        {
            // Math.Max turns a negative count into an empty list: firstPage 3 with count 2 gives
            // pages 3 and 4, and with count -1 gives none.
            return Enumerable.Range(firstPage, Math.Max(count, 0)).Select(page => urlsCreator.GetPageImageUrl(path, page, quality)).ToArray();
        }

        internal static void Write(HttpContext context, object reply)
        {
            string json = new JavaScriptSerializer().Serialize(reply);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.Write(context.Request.HttpMethod == "GET" ? string.Format("{0}({1});", ServiceHttpHandler.GetCallback(context), json) : json);
        }
    }
}
