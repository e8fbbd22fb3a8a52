/*
 * Serves static files and a generated startup script from resources compiled into this assembly.
 * ProcessRequest first derives a resource path, either from route values when built with RouteData
 * or by cutting the host and assembly prefix off the request path. Document-view paths and host
 * requests are answered by file name from the EmbeddedResourceCache resource table,
 * "js/init.req.js" is generated by InitAppVariables, and every other file is looked up among the
 * manifest resources by a dotted name and copied to the response. Unknown extensions and missing
 * resources end in exceptions, not in a 404 status.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Routing;

namespace Groupdocs.Web.UI.Assembly.InternalHttpHandlers
{
    internal class EmbeddedResourceHttpHandler : IHttpHandler
    {
        /// <summary>
        /// Null when the parameterless constructor is used; ProcessRequest then parses the request
        /// path instead of route values.
        /// </summary>
        private readonly RouteData _routeData;

        public EmbeddedResourceHttpHandler()
        {
        }

        public EmbeddedResourceHttpHandler(RouteData routeData)
            : this()
        {
            _routeData = routeData;
        }

        /// <summary>
        /// Always throws; the calls below rely on that to stop before a missing resource would be
        /// used.
        /// </summary>
        private static void ThrowResourceNotFoundException(string resource)
        {
            throw new Exception("Resource " + resource + " not found or does not exist.");
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            string resourceFilePath;
            bool fromHost = false;
            bool fromAssembly = true;
            string embeddedHostPath;
            if (_routeData != null)
            {
                embeddedHostPath = string.Format("/{0}", GroupdocsAssemblyUrls.HostPathElement);
                var routeValues = _routeData.Values;
                // A missing route value counts as false, so with route data both flags start
                // false, while without route data fromAssembly stays true.
                fromHost = routeValues[AssemblyRouteArguments.FromHostArgumentName] != null && (bool)routeValues[AssemblyRouteArguments.FromHostArgumentName];
                fromAssembly = routeValues[AssemblyRouteArguments.FromAssemblyArgumentName] != null && (bool)routeValues[AssemblyRouteArguments.FromAssemblyArgumentName];
                resourceFilePath = routeValues[AssemblyRouteArguments.PathArgumentName].ToString();
                // When the route is not marked as from the assembly, every occurrence of
                // AssemblyRouteArguments.Assembly in the path is removed, not only a leading one.
                if (!fromAssembly && resourceFilePath.Contains(AssemblyRouteArguments.Assembly))
                {
                    resourceFilePath = resourceFilePath.Replace(AssemblyRouteArguments.Assembly, string.Empty);
                }
            }
            else
            {
                embeddedHostPath = string.Format("/{0}/{1}", GroupdocsAssemblyUrls.HostPathElement, GroupdocsAssemblyUrls.AssemblyPathElement);
                // Replace removes each occurrence of the prefix and leading slashes are then
                // trimmed, so "/{host}/{assembly}/css/site.css" yields "css/site.css".
                resourceFilePath = context.Request.Path.Replace(embeddedHostPath, string.Empty).TrimStart('/');
            }
            
            // These requests skip the extension check and the manifest lookup: only the file part
            // of the request path names the resource, so "/x/y/viewer.js" looks up "viewer.js",
            // and no content type is set.
            if (resourceFilePath.ToLower().Contains(GroupdocsAssemblyUrls.ViewDocument) || fromHost)
            {
                var scriptPath = Path.GetFileName(context.Request.Path);

                var content = Resources.Cache.EmbeddedResourceCache.ResourceManager.GetObject(scriptPath);
                context.Response.Write(content);
                context.Response.Flush();

                return;
            }

            string contentType = string.Empty;
            var extension = string.Empty;

            // The extension after the last dot is matched case-sensitively below, so "app.JS" or
            // "photo.jpg" reach the default case and throw NotSupportedException.
            var dotPos = resourceFilePath.LastIndexOf('.');
            if (dotPos != -1)
            {
                extension = resourceFilePath.Substring(dotPos + 1);
            }

            context.Response.Clear();
            switch (extension)
            {
                case "css":
                    context.Response.ContentType = "text/css";
                    break;
                case "js":
                case "html":
                    context.Response.ContentType = "text/javascript";
                    break;
                case "png":
                    context.Response.ContentType = "image/png";
                    break;
                case "jpeg":
                    context.Response.ContentType = "image/jpeg";
                    break;
                case "gif":
                    context.Response.ContentType = "image/gif";
                    break;
                default:
                    throw new NotSupportedException("Resource cannot be served.");
            }

            // This script is not read from resources; its body is generated on each request, and
            // the name comparison ignores case.
            if (string.Compare(resourceFilePath, "js/init.req.js", StringComparison.OrdinalIgnoreCase) == 0)
            {
                context.Response.Write(this.InitAppVariables());
                context.Response.Write(this.InitModalScripts());
                context.Response.Flush();
                return;
            }

            var assemblyName = typeof(EmbeddedResourceHttpHandler).Assembly.GetName().Name;
            // The manifest name is the assembly name plus the path with slashes turned into dots,
            // so assembly "Lib" and "css/site.css" give "Lib.css.site.css"; the match against the
            // available names ignores case.
            var manifestResourceName = string.Format("{0}.{1}", assemblyName, resourceFilePath.Replace('/', '.'));

            var availableResources = typeof(EmbeddedResourceHttpHandler).Assembly.GetManifestResourceNames();
            var resourceName = availableResources.FirstOrDefault(s => s.Equals(manifestResourceName, StringComparison.InvariantCultureIgnoreCase));
            if (string.IsNullOrEmpty(resourceName))
            {
                ThrowResourceNotFoundException(manifestResourceName);
            }

            var embeddedStream = typeof(EmbeddedResourceHttpHandler).Assembly.GetManifestResourceStream(resourceName);
            if (embeddedStream != null)
            {
                using (embeddedStream)
                {
                    embeddedStream.CopyTo(context.Response.OutputStream);
                }
            }
            else
            {
                ThrowResourceNotFoundException(manifestResourceName);
            }
        }
        
        /// <summary>
        /// Builds the startup script as JavaScript variable declarations: paths from
        /// GroupdocsAssemblyUrls and WidgetFactory, comment-link regular expressions, and URL
        /// suffix templates whose {p}, {r}, {c} and {ref} placeholders are sent unfilled.
        /// </summary>
        private string InitAppVariables()
        {
            var content = new StringBuilder();
            // AppendFormat adds no newline, so these declarations run together on one line; their
            // closing semicolons keep the script valid.
            content.AppendFormat("var GroupDocsAssemblyAppPath = '{0}';", GroupdocsAssemblyUrls.HostPathElement);
            // bool.ToString gives "True" or "False"; lowercasing turns it into a JavaScript
            // literal.
            content.AppendFormat("var IsWidget = {0};", WidgetFactory.IsWidget.ToString().ToLower());
            // Each doubled backslash reaches the script as one, so it receives /\w{12}/, which
            // matches any run of twelve word characters.
            content.AppendLine("var GroupDocsCommentIdPattern = /\\w{12}/;");
            content.AppendLine("var GroupDocsCommentAnchorPattern = /m=\\w{12}/;");
            content.AppendLine("var GroupDocsCommentRepliesPattern = /r=\\w{12}/;");
            content.AppendLine("var GroupDocsCommentModesPattern = /(mode=c&m=\\w{12})|(mode=c&r=\\w{12})|(mode=(huds|c)(&[a-zA-Z#]\\w+=\\w+)*$)/;");
            content.AppendLine("var GroupDocsCommentModeHudsPattern = /mode=huds(&[a-zA-Z#]\\w+=\\w+)*$/;");
            content.AppendLine("var GroupDocsCommentModeAnchorPattern = /mode=c(&[a-zA-Z#]\\w+=\\w+)*&m=\\w{12}/;");
            content.AppendLine("var GroupDocsCommentModeRepliesPattern = /mode=c(&[a-zA-Z#]\\w+=\\w+)*&r=\\w{12}/;");
            content.AppendFormat("var GroupDocsDocInfoPath = '{0}';", WidgetFactory.UrlPrefix);
            content.AppendFormat("var GroupDocsAssemblyPath = '{0}';", WidgetFactory.UrlPrefix);
            try
            {
                // Any exception from GetUnformattedDateTime is swallowed, and the script then
                // simply lacks this variable.
                content.AppendFormat("var GroupDocsUnformattedDateTime = '{0}';", WidgetFactory.GetUnformattedDateTime());
            }
            catch
            {
            }

            content.AppendLine("var CsPattern = '{type}';");
            content.AppendLine("var SuffixPattern = '?LPF={p}&RType={r}';");

            content.AppendLine("var CSTypeSuffixPattern = '?LPF={p}&RType={r}&LPC={c}';");
            content.AppendLine("var BlockingTypeSuffixPattern = '?LPF={p}&RType={r}&RFBR={ref}';");

            content.AppendLine("var BlockingCSTypeSuffixPattern = '?LPF={p}&RType={r}&RFBR={ref}&LPC={c}';");
            // Written with AppendLine, not AppendFormat, so the doubled braces reach the client
            // unchanged, for example "{{p}}".
            content.AppendLine("var HandlerSuffixPattern = '{0}?id={1}&LPF={{p}}&RType={{r}}&LPC={{c}}&RFBR={{ref}}';");

            // hostPath comes from the first entry of WidgetFactory.Widgets, or is empty when there
            // are none; the emitted script calls require.config only when require is defined.
            content.AppendLine("if(typeof require != 'undefined') require.config({hostPath: '"
                + (WidgetFactory.Widgets.Any() ? WidgetFactory.Widgets.First().Value.GetHostUrl() : string.Empty)
                + "'});");

            return content.ToString();
        }

        private string InitModalScripts()
        {
            return string.Empty;
        }
    }
}
