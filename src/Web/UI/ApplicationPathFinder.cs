/*
 * Works out the absolute base URL of the web application. GetApplicationPath first uses an
 * "Assembly.UrlPath" value stored in application state. If that value is missing, it joins the
 * host from GetApplicationHost with the request's application path, and it ends the result with a
 * slash. When there is no current request, both methods fall back to BaseUrl, whose backing field
 * is static and so shared by every instance.
 */
using System;
using System.Web;

namespace Groupdocs.Web.UI
{
    public class ApplicationPathFinder : IApplicationPathFinder
    {
        /// <summary>
        /// Static, so a value set through any instance is seen by all instances and used whenever
        /// HttpContext.Current is null.
        /// </summary>
        private static string _baseUrl;

        public string BaseUrl
        {
            get { return _baseUrl; }
            set { _baseUrl = value; }
        }

        /// <summary>
        ///   Returns Assembly application VirtualPath
        /// </summary>
        /// <returns> VirtualPath in format "http://MyUrl.com/{Your VirtualPath}/"</returns>
        public string GetApplicationPath()
        {
            String fullUrl = null;
            HttpContext httpContext = HttpContext.Current;
            if (httpContext == null)
            {
                // With no request running, only the configured base URL is available, so it has to
                // be set before this is called outside a request.
                fullUrl = _baseUrl;
            }
            else
            {
                HttpApplicationState application = httpContext.Application;

                fullUrl = (String)application["Assembly.UrlPath"];

                if (fullUrl == null)
                {
                    // try to calc from current context
                    HttpRequest request = httpContext.Request;
                    fullUrl = String.Format("{0}{1}", GetApplicationHost(), request.ApplicationPath);
                }
            }
            if (!fullUrl.EndsWith("/"))
            {
                fullUrl += "/";
            }
            return fullUrl;
        }
        /// <summary>
        ///   Get Application host + virtual directory (without trailing slash)
        /// </summary>
        /// <returns> url</returns>
        public string GetApplicationHost()
        {
            String fullUrl;
            HttpContext context = HttpContext.Current;
            if (context == null)
            {
                // Outside a request, the base URL is returned as it is, without stripping any path
                // from it.
                return _baseUrl;
            }
            else
            {
                HttpApplicationState application = HttpContext.Current.Application;
                fullUrl = (String)application["Assembly.UrlPath"];

                if (fullUrl == null)
                {
                    // try to calc from current context
                    HttpRequest request = HttpContext.Current.Request;
                    fullUrl = String.Format("{0}://{1}{2}", request.Url.Scheme, request.Url.Host,
                                            (request.Url.Port == 80 ? String.Empty : ":" + request.Url.Port));
                }
                else
                {
                    // Get base path without virtual directory name
                    Uri uri;
                    if (Uri.TryCreate(fullUrl, UriKind.Absolute, out uri))
                    {
                        fullUrl = String.Format("{0}://{1}{2}", uri.Scheme, uri.Host,
                                                (uri.Port == 80 ? String.Empty : ":" + uri.Port));
                    }
                }
            }
            return fullUrl;
        }
    }
}
