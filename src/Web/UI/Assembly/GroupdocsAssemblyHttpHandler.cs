/*
 * Entry handler that sends each request to one of two inner handlers by its path. A path with no
 * extension that does not contain the document-view URL goes to ServiceHttpHandler; every other
 * path goes to EmbeddedResourceHttpHandler.
 */
using System;
using System.Web;
using Groupdocs.Web.UI.Assembly.InternalHttpHandlers;

namespace Groupdocs.Web.UI.Assembly
{
    public class GroupdocsAssemblyHttpHandler : IHttpHandler
    {
        public GroupdocsAssemblyHttpHandler()
        {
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
            var extension = string.Empty;
            var path = context.Request.Path;
            // The extension is taken after the last dot of the whole path, so "/a.b/c" yields
            // "b/c" and is still treated as a resource request.
            var dotPos = path.LastIndexOf('.');
            if (dotPos != -1)
            {
                extension = path.Substring(dotPos + 1);
            }

            if (extension == string.Empty && !path.ToLower().Contains(GroupdocsAssemblyUrls.ViewDocument))
            {
                var httpHandler = new ServiceHttpHandler();
                httpHandler.ProcessRequest(context);
            }
            else
            {
                var httpHandler = new EmbeddedResourceHttpHandler();
                httpHandler.ProcessRequest(context);
            }
        }
    }
}
