/*
 * Sets up one shared application instance for all web tests. The static constructor creates a
 * unique web root under the temp path, sets the AppDomain's virtual and physical app paths to it,
 * registers the database and the assembly service with StructureMap, and gives WidgetFactory its
 * storage, cache and preview folders before calling Initialize. Get and Post send a request to a
 * named handler method under Prefix, and Parse turns the reply JSON into dictionaries and arrays.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using Groupdocs.Data;
using Groupdocs.Data.MsSql;
using Groupdocs.Web.UI.Assembly;
using Groupdocs.Web.UI.Assembly.Services;

namespace Enterprise.Tests.Web
{
    /// <summary>The application as Global.asax starts it, over a web root in a temp folder.</summary>
    public static class WebSite
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "web-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string Temp = Path.Combine(Root, "gd-temp");
        public const string Prefix = "/document-assembly/assembly/";

        static WebSite()
        {
            Directory.CreateDirectory(Root);
            // These values give a virtual root of "/" and a physical root ending in a separator,
            // the same values TestRequest returns from GetAppPath and GetAppPathTranslated.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", Root + Path.DirectorySeparatorChar);
            new JavaScriptSerializer();
            StructureMap.ObjectFactory.Configure(x =>
            {
                // Each resolution creates a new WelletraDb on the same data source the service
                // tests open directly.
                x.For<IWelletraDb>().Use(() => new WelletraDb("Data Source=web-tests"));
                x.For<IGroupdocsAssemblyService>().Use<GroupdocsAssemblyService>();
            });
            WidgetFactory.SetRootStoragePath(Root);
            WidgetFactory.SetCachedFilesTempPath(Temp);
            WidgetFactory.SetPreviewTempPath(Path.Combine(Root, "preview"));
            // Initialize runs only after all three folders have been set.
            WidgetFactory.Initialize();
        }

        public static TestRequest Get(string method, string data = null)
        {
            return TestRequest.Get(new GroupdocsAssemblyHttpHandler(), Root, Prefix + method, data);
        }

        public static TestRequest Post(string method, string json)
        {
            return TestRequest.Run(new GroupdocsAssemblyHttpHandler(), Root, "POST", Prefix + method, "", Encoding.UTF8.GetBytes(json), "application/json");
        }

        public static dynamic Parse(string json)
        {
            return new JavaScriptSerializer().DeserializeObject(json);
        }
    }
}
