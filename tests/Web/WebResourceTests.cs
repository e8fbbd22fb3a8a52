/*
 * Tests the assembly web layer's embedded assets, generated init script, bundles, controls,
 * cross-domain filter, JSON key casing and base URL, all driven through TestRequest without a
 * server. Asset sends a GET for a path under the handler prefix. InRequest runs a callback inside
 * a request for /default.aspx, so code that reads HttpContext.Current sees a live context, and
 * returns what the callback produced. Handler adapts a lambda to IHttpHandler for both helpers.
 * Reading WebSite.Root first runs WebSite's static setup.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.UI;
using Groupdocs.Web.UI;
using Groupdocs.Web.UI.ActionFilters;
using Groupdocs.Web.UI.Assembly;
using Groupdocs.Web.UI.Assembly.CompositeControls;
using Xunit;

namespace Enterprise.Tests.Web
{
    public class WebResourceTests
    {
        private static TestRequest Asset(string path)
        {
            return TestRequest.Run(new GroupdocsAssemblyHttpHandler(), WebSite.Root, "GET", WebSite.Prefix + path);
        }

        /// <summary>Runs the action inside a request to the site's root, as a page would.</summary>
        private static string InRequest(Func<string> action, string method = "GET")
        {
            // The lambda assigns result while ProcessRequest runs, and Run returns only
            // afterwards, so the value is set by the time it is returned.
            string result = null;
            var handler = new Handler(context => result = action());
            TestRequest.Run(handler, WebSite.Root, method, "/default.aspx");
            return result;
        }

        private class Handler : IHttpHandler
        {
            private readonly Action<HttpContext> _action;
            public Handler(Action<HttpContext> action) { _action = action; }
            public bool IsReusable { get { return false; } }
            public void ProcessRequest(HttpContext context) { _action(context); }
        }

        [Fact]
        public void EmbeddedScriptsStylesAndImagesAreServedWithTheirContentTypes()
        {
            var script = Asset("Scripts/jqueryui.js");
            Assert.Equal("text/javascript", script.ContentType);
            Assert.Contains("jQuery UI", script.Text);

            var style = Asset("jquery.ui.theme.css");
            Assert.Equal("text/css", style.ContentType);
            Assert.Contains(".ui-widget", style.Text);

            var image = Asset("images/ui-icons_444444_256x240.png");
            Assert.Equal("image/png", image.ContentType);
            // Every PNG file begins with 0x89 followed by "PNG", so this checks that the image
            // bytes arrived without being text-encoded.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, image.Bytes.Take(4));
        }

        [Fact]
        public void InitScriptIsGenerated()
        {
            var init = Asset("js/init.req.js");
            Assert.Equal("text/javascript", init.ContentType);
            Assert.Contains("var GroupDocsAssemblyAppPath = 'document-assembly';", init.Text);
            Assert.Contains("var GroupDocsAssemblyPath = 'document-assembly/assembly';", init.Text);
        }

        [Fact]
        public void UnknownResourceTypeIsRefused()
        {
            // Run has no catch, so the exception the handler throws for an unsupported extension
            // reaches the test instead of becoming a status code.
            Assert.Throws<NotSupportedException>(() => Asset("x.exe"));
        }

        [Fact]
        public void LoadersRenderTheirTags()
        {
            // With handlers switched on, the jQuery tag uses an absolute URL built from the host
            // TestRequest reports. The bundle tags are compared only up to "?v=".
            string scripts = InRequest(() => WidgetFactory.CreateScriptsLoadBlock().UseHttpHandlers(true).ToString());
            Assert.Contains("<script src=\"http://127.0.0.1:8080/document-assembly/assembly/Scripts/jquery-2.0.3.min.js\"></script>", scripts);
            Assert.Contains("<script src=\"/bundle/js/common.js?v=", scripts);
            Assert.Contains("<script src=\"/bundle/js/scripts.js?v=", scripts);

            string styles = InRequest(() => WidgetFactory.CreateStylesLoadBlock().ToString());
            Assert.Contains("<link href=\"/bundle/css/chain.css?v=", styles);
            Assert.Contains("<link href=\"/bundle/css/styles.css?v=", styles);
        }

        [Fact]
        public void BundlesServeTheConcatenatedFiles()
        {
            string Bundle(string path)
            {
                return InRequest(() =>
                {
                    // The bundle's route is found in the global RouteTable by matching its Url,
                    // which has no leading slash, and its handler is then run in a nested
                    // TestRequest. Single throws if no route or several routes match.
                    var route = RouteTable.Routes.OfType<Route>().Single(r => "/" + r.Url == path);
                    var request = TestRequest.Run(route.RouteHandler.GetHttpHandler(null), WebSite.Root, "GET", path);
                    // The content type and the body are joined by a newline, so one string carries
                    // both back through InRequest.
                    return request.ContentType + "\n" + request.Text;
                });
            }

            string common = Bundle("/bundle/js/common.js");
            Assert.StartsWith("text/javascript", common);
            // Checks the order of concatenation: the jQuery banner must come before DataTables.
            Assert.True(common.IndexOf("jQuery v2.1.0") < common.IndexOf("DataTables"));
            Assert.Contains("fileupload", common);

            string theme = Bundle("/bundle/css/base.css");
            Assert.StartsWith("text/css", theme);
            Assert.Contains(".ui-widget", theme);
            // Relative image URLs in the theme CSS must come out as absolute paths, and the next
            // assertion checks that no "images/" prefix is left in front of a url(.
            Assert.Contains("url(/gd/content/gd-resources/css/groupdocs-theme/base/images/", theme);
            Assert.DoesNotContain("images/url(", theme);
        }

        [Fact]
        public void BuilderControlRendersItsWidget()
        {
            string html = InRequest(() =>
            {
                var control = new QuestionnaireBuilderControl { TemplatePath = "forms/contract.docx", QuestionnaireName = "Contract" };
                var writer = new StringWriter();
                control.RenderControl(new HtmlTextWriter(writer));
                return writer.ToString();
            });

            Assert.Contains("/bundle/css/chain.css", html);
            Assert.Contains("Scripts/webwidget.js", html);
            // Expects the widget options as JSON: hostUrl is the request host plus Prefix, and
            // outputXml is "contract.assembly" for the template "forms/contract.docx".
            Assert.Contains(".questionnaireBuilder({\"hostUrl\":\"http://127.0.0.1:8080/document-assembly/assembly/\",\"templateName\":\"forms/contract.docx\",\"outputName\":\"Contract\",\"outputXml\":\"contract.assembly\",\"quality\":90}", html);
            Assert.Contains("</script></div><span>", html);
        }

        private class InitializedBuilder : QuestionnaireBuilderControl
        {
            /// <summary>
            /// OnInit is protected, so this subclass exposes it to be called outside a page
            /// lifecycle.
            /// </summary>
            public void Init() { OnInit(EventArgs.Empty); }
        }

        [Fact]
        public void SelfHostedBuilderRegistersItsInstanceOnInit()
        {
            InRequest(() =>
            {
                new InitializedBuilder { ID = "init-builder", StoragePath = WebSite.Root }.Init();
                return null;
            });
            // Widgets is static on WidgetFactory, so the registration is still there after the
            // request ends and can be checked outside InRequest.
            Assert.True(WidgetFactory.Widgets.ContainsKey(Groupdocs.Web.Helpers.Common.Self.SELF_BUILDER_PREFIX + "init-builder"));
        }

        [Fact]
        public void AllowCrossDomainAnswersOptionsWithItsHeaders()
        {
            var request = TestRequest.Run(new Handler(context =>
            {
                // The filter gets a wrapper over the test request's own HttpContext, so the
                // headers it sets end up in request.Headers once Run flushes.
                var filterContext = new ActionExecutingContext { HttpContext = new HttpContextWrapper(context) };
                new AllowCrossDomain("http://a.test", "GET", "POST").OnActionExecuting(filterContext);
                Assert.IsType<EmptyResult>(filterContext.Result);
            }), WebSite.Root, "OPTIONS", "/api/x");

            Assert.Equal("http://a.test", request.Headers["Access-Control-Allow-Origin"]);
            // The methods, passed as separate arguments, come back joined by commas with no
            // spaces.
            Assert.Equal("GET,POST", request.Headers["Access-Control-Allow-Methods"]);
            Assert.Equal("Content-Type, Accept", request.Headers["Access-Control-Allow-Headers"]);
        }

        [Fact]
        public void LowercaseKeysAreTheSameUnderEveryCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Under Turkish culture, a culture-sensitive lowercasing turns "I" into a dotless ı,
            // so "IsInitialized" would not become "isinitialized". The culture is restored in
            // finally so later code on this thread is unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                var settings = new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new Groupdocs.Web.UI.Assembly.InternalHttpHandlers.LowercaseContractResolver() };
                Assert.Equal("{\"isinitialized\":true}", Newtonsoft.Json.JsonConvert.SerializeObject(new { IsInitialized = true }, settings));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ApplicationPathFinderGivesTheBaseUrl()
        {
            Assert.Equal("http://127.0.0.1:8080/", InRequest(() => new ApplicationPathFinder().GetApplicationPath()));
            Assert.Equal("http://127.0.0.1:8080", InRequest(() => new ApplicationPathFinder().GetApplicationHost()));
        }
    }
}
