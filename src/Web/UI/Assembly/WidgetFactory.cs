using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using Groupdocs.Web.Helpers.Common;
using Groupdocs.Web.UI.Assembly.Widgets;

namespace Groupdocs.Web.UI.Assembly
{
    /// <summary>
    /// Holds the widget settings (storage, temp and preview folders, URL prefix, asset paths), the
    /// widgets by name and the loader helpers.
    /// </summary>
    public static class WidgetFactory
    {
        internal static readonly object _lockObject = new object();
        internal static bool _useHttpHandlers;

        private static readonly Dictionary<string, QuestionnaireBuilderWidget> _widgets = new Dictionary<string, QuestionnaireBuilderWidget>();
        private static string _rootStoragePath;
        private static string _cachedFilesTempPath;
        private static string _previewTempPath;
        private static bool _initialized;

        /// <summary>
        /// The path the front-door handler is registered under, without slashes at the ends.
        /// </summary>
        public static string UrlPrefix
        {
            get { return GroupdocsAssemblyUrls.HostPathElement + "/" + GroupdocsAssemblyUrls.AssemblyPathElement; }
        }

        /// <summary>
        /// True when builder widgets are registered.
        /// </summary>
        public static bool IsWidget
        {
            get { return _widgets.Count > 0; }
        }

        public static IDictionary<string, QuestionnaireBuilderWidget> Widgets
        {
            get { return _widgets; }
        }

        public static void SetRootStoragePath(string path)
        {
            _rootStoragePath = path;
        }

        public static string GetRootStoragePath()
        {
            return _rootStoragePath;
        }

        public static void SetCachedFilesTempPath(string path)
        {
            _cachedFilesTempPath = path;
        }

        /// <summary>
        /// Folder of the uploaded and generated files; it must lie under the web root.
        /// </summary>
        public static string GetCachedFilesTempPath()
        {
            return _cachedFilesTempPath;
        }

        public static void SetPreviewTempPath(string path)
        {
            _previewTempPath = path;
        }

        /// <summary>
        /// Working folder of the page previews, or null when none is set.
        /// </summary>
        public static string GetPreviewTempPath()
        {
            return _previewTempPath;
        }

        /// <summary>
        /// Creates the temp folder and registers the bundles, once.
        /// </summary>
        public static void Initialize()
        {
            lock (_lockObject)
            {
                if (_initialized)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(_cachedFilesTempPath))
                {
                    Directory.CreateDirectory(_cachedFilesTempPath);
                }

                BundleConfig.RegisterBundles();
                _initialized = true;
            }
        }

        public static void RegisterSelfHostInstance(string id)
        {
            AssemblyBuilder(Self.SELF_BUILDER_PREFIX + id);
        }

        /// <summary>
        /// Gives the builder widget registered under the name, creating it on first use.
        /// </summary>
        public static IQuestionnaireBuilderWidget AssemblyBuilder(string name)
        {
            lock (_lockObject)
            {
                QuestionnaireBuilderWidget widget;
                if (!_widgets.TryGetValue(name, out widget))
                {
                    widget = new QuestionnaireBuilderWidget(name);
                    _widgets.Add(name, widget);
                }

                return widget;
            }
        }

        public static ClientStylesLoaderHelper CreateStylesLoadBlock()
        {
            return new ClientStylesLoaderHelper();
        }

        public static ClientScriptLoaderHelper CreateScriptsLoadBlock()
        {
            return new ClientScriptLoaderHelper();
        }

        /// <summary>
        /// App-relative path of a widget asset: "x.js" gives "~/bundle/x.js".
        /// </summary>
        public static string GetAssetsPath(string relativePath)
        {
            return "~/bundle/" + relativePath;
        }

        public static string GetJQueryUIThemeName()
        {
            return "base";
        }

        /// <summary>
        /// The base URL the widgets are served from.
        /// </summary>
        public static string GetWidgetHost()
        {
            return new ApplicationPathFinder().GetApplicationPath();
        }

        /// <summary>
        /// The front-door handler's path with a trailing slash.
        /// </summary>
        public static string GetServiceHandlerPath()
        {
            return UrlPrefix + "/";
        }

        /// <summary>
        /// Host and port of the current request.
        /// </summary>
        public static string GetRootHost()
        {
            return HttpContext.Current.Request.Url.Authority;
        }

        /// <summary>
        /// The application's virtual path joined with the service handler path: "/app/document-assembly/assembly/".
        /// </summary>
        public static string GetApplicationPath()
        {
            return VirtualPathUtility.AppendTrailingSlash(HttpRuntime.AppDomainAppVirtualPath ?? "/") + GetServiceHandlerPath();
        }

        public static string GetUnformattedDateTime()
        {
            return DateTime.UtcNow.ToString("s");
        }
    }
}
