/*
 * Builds the HTML script tags the widgets need, returned when the object is written as an
 * IHtmlString. Fluent setters choose whether jQuery and jQuery UI are included, and both start
 * switched on. UseHttpHandlers writes a static flag kept in WidgetFactory, so the setting reaches
 * beyond this one loader. ToString emits the tags in a fixed order: optional jQuery, optional
 * jQuery UI, the class script, the common bundle, the webwidget script and finally the scripts
 * bundle.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Optimization;

namespace Groupdocs.Web.UI.Assembly
{
    public class ClientScriptLoaderHelper : IHtmlString
    {
        private readonly IApplicationPathFinder _pathFinder;
        private bool _loadJquery = true;
        private bool _loadUi = true;

        public ClientScriptLoaderHelper()
        {
            _pathFinder = new ApplicationPathFinder();
        }

        public ClientScriptLoaderHelper LoadJquery(bool loadJquery = true)
        {
            _loadJquery = loadJquery;
            return this;
        }

        public ClientScriptLoaderHelper LoadJqueryUi(bool loadJqueryUi = true)
        {
            _loadUi = loadJqueryUi;
            return this;
        }

        public ClientScriptLoaderHelper UseHttpHandlers(bool useHttpHandlers = true)
        {
            // The lock serialises writes to the shared static flag across concurrent requests.
            lock (WidgetFactory._lockObject)
            {
                WidgetFactory._useHttpHandlers = useHttpHandlers;
            }

            return this;
        }

        internal Boolean useCustomFeatureScript;
        internal String customFeatureScriptTemplate;

        /// <summary>
        /// A null or whitespace template is ignored, which leaves any earlier custom script setting
        /// in place.
        /// </summary>
        internal ClientScriptLoaderHelper LoadFeatureScript(String srcTamplate)
        {
            if (!String.IsNullOrWhiteSpace(srcTamplate))
            {
                useCustomFeatureScript = true;
                customFeatureScriptTemplate = srcTamplate;
            }

            return this;
        }

        public override string ToString()
        {
            String baseUrl = _pathFinder.GetApplicationPath();

            StringBuilder jsArr = new StringBuilder();
            // The doubled braces survive this first Format as {0}, so each later AppendFormat
            // fills in a script name; "class" becomes {base URL}{handler path}Scripts/class.js.
            var javascriptTemplate = String.Format("<script src=\"{0}{1}Scripts/{{0}}.js\"></script>\n",
                                                   baseUrl,
                                                   WidgetFactory.GetServiceHandlerPath());

            if (_loadJquery)
            {
                jsArr.AppendFormat(javascriptTemplate, "jquery-2.0.3.min");
            }
            if (_loadUi)
            {
                jsArr.AppendFormat(javascriptTemplate, "jqueryui");
            }
            jsArr.AppendFormat(javascriptTemplate, "class");

            // The rendered bundle markup is passed to AppendFormat as the format string, so it
            // must not contain braces.
            jsArr.AppendFormat(Scripts.Render(String.Format("~/bundle/js/common.js?v={0}", Configuration.version)).ToString());

            jsArr.AppendFormat(javascriptTemplate, "webwidget");
            jsArr.AppendFormat(Scripts.Render(String.Format("~/bundle/js/scripts.js?v={0}", Configuration.version)).ToString());

            return jsArr.ToString();
        }

        string IHtmlString.ToHtmlString()
        {
            return ToString();
        }
    }
}
