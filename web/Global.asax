<%@ Application Language="C#" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Web.Routing" %>
<%@ Import Namespace="Groupdocs.Data" %>
<%@ Import Namespace="Groupdocs.Data.MsSql" %>
<%@ Import Namespace="Groupdocs.Web.UI.Assembly" %>
<%@ Import Namespace="Groupdocs.Web.UI.Assembly.License" %>
<%@ Import Namespace="Groupdocs.Web.UI.Assembly.Services" %>
<script runat="server">
    void Application_Start(object sender, EventArgs e)
    {
        StructureMap.ObjectFactory.Configure(x =>
        {
            x.For<IWelletraDb>().Use(() => new WelletraDb(WelletraDb.ConnectionStringName));
            x.For<IGroupdocsAssemblyService>().Use<GroupdocsAssemblyService>();
            x.For<IAssemblyLicenseApplier>().Use<DownloadableAssemblyLicenseApplier>();
        });
        StructureMap.ObjectFactory.GetInstance<IAssemblyLicenseApplier>().Apply();

        WidgetFactory.SetRootStoragePath(Server.MapPath("~/App_Data"));
        WidgetFactory.SetCachedFilesTempPath(Server.MapPath("~/gd-temp"));
        WidgetFactory.SetPreviewTempPath(Server.MapPath("~/App_Data/preview"));
        WidgetFactory.Initialize();

        // The front door takes every path under /document-assembly/ through a route: Mono parses a
        // <location>-scoped httpHandlers section once per path, and first requests that arrive together
        // can break that section for the whole run.
        RouteTable.Routes.Add(new Route("document-assembly/{*path}", new FrontDoor()));
    }

    /// <summary>Hands every request of the route to the front-door handler.</summary>
    class FrontDoor : IRouteHandler
    {
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return new GroupdocsAssemblyHttpHandler();
        }
    }
</script>
