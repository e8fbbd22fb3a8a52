<%@ Application Language="C#" %>
<%@ Import Namespace="System.IO" %>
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
    }
</script>
