// Stands in for System.Web.Optimization (bundling; neither served nor in Mono): bundles concatenate their
// included files, read through BundleTable.VirtualPathProvider, and are served under their own path through a
// route; Scripts.Render and Styles.Render write the tags.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Routing;

namespace System.Web.Optimization
{
    public enum OptimizationMode
    {
        Always,
        WhenEnabled,
        WhenDisabled
    }

    public interface IBundleTransform
    {
        void Process(BundleContext context, BundleResponse response);
    }

    public class BundleContext
    {
        public BundleContext(HttpContextBase context, BundleCollection collection, string bundleVirtualPath)
        {
            HttpContext = context;
            BundleCollection = collection;
            BundleVirtualPath = bundleVirtualPath;
        }

        public HttpContextBase HttpContext { get; private set; }
        public BundleCollection BundleCollection { get; private set; }
        public string BundleVirtualPath { get; private set; }
    }

    public class BundleResponse
    {
        public string Content { get; set; }
        public string ContentType { get; set; }
    }

    public class IgnoreList
    {
        private readonly List<string> _patterns = new List<string>();

        public void Clear()
        {
            _patterns.Clear();
        }

        public void Ignore(string pattern, OptimizationMode mode)
        {
            if (mode == OptimizationMode.Always || (mode == OptimizationMode.WhenEnabled) == BundleTable.EnableOptimizations)
            {
                _patterns.Add(pattern);
            }
        }

        /// <summary>"*x" matches names ending in x, "x*" names starting with x, anything else the whole name.</summary>
        public bool IsIgnored(string virtualPath)
        {
            string name = VirtualPathUtility.GetFileName(virtualPath);
            return _patterns.Any(p => p.StartsWith("*") ? name.EndsWith(p.Substring(1), StringComparison.OrdinalIgnoreCase)
                : p.EndsWith("*") ? name.StartsWith(p.Substring(0, p.Length - 1), StringComparison.OrdinalIgnoreCase)
                : string.Equals(name, p, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class Bundle
    {
        private readonly List<string> _files = new List<string>();
        private readonly List<Tuple<string, string, bool>> _directories = new List<Tuple<string, string, bool>>();

        public Bundle(string virtualPath, params IBundleTransform[] transforms)
        {
            Path = virtualPath;
            Transforms = new List<IBundleTransform>(transforms);
        }

        public string Path { get; private set; }
        public IList<IBundleTransform> Transforms { get; private set; }
        protected virtual string ConcatenationToken { get { return Environment.NewLine; } }
        protected virtual string DefaultContentType { get { return null; } }

        public Bundle Include(params string[] virtualPaths)
        {
            _files.AddRange(virtualPaths);
            return this;
        }

        public Bundle IncludeDirectory(string directoryVirtualPath, string searchPattern, bool searchSubdirectories)
        {
            _directories.Add(Tuple.Create(directoryVirtualPath, searchPattern, searchSubdirectories));
            return this;
        }

        /// <summary>The included files that exist and are not ignored, in order, then those of the directories.</summary>
        public IEnumerable<VirtualFile> EnumerateFiles(BundleCollection collection)
        {
            var provider = BundleTable.VirtualPathProvider;
            var files = _files.Where(provider.FileExists).Select(provider.GetFile).ToList();
            foreach (var directory in _directories.Where(d => provider.DirectoryExists(d.Item1)))
            {
                var ignore = new IgnoreList();
                ignore.Ignore(directory.Item2, OptimizationMode.Always);
                files.AddRange(Flatten(provider.GetDirectory(directory.Item1), directory.Item3)
                    .Where(f => ignore.IsIgnored(f.VirtualPath)).OrderBy(f => f.VirtualPath, StringComparer.OrdinalIgnoreCase));
            }

            return files.Where(f => !collection.IgnoreList.IsIgnored(f.VirtualPath));
        }

        private static IEnumerable<VirtualFile> Flatten(VirtualDirectory directory, bool deep)
        {
            var files = directory.Files.Cast<VirtualFile>();
            return deep ? files.Concat(directory.Directories.Cast<VirtualDirectory>().SelectMany(d => Flatten(d, true))) : files;
        }

        public BundleResponse GenerateBundleResponse(BundleContext context)
        {
            var content = new StringBuilder();
            foreach (var file in EnumerateFiles(context.BundleCollection))
            {
                using (var reader = new StreamReader(file.Open()))
                {
                    content.Append(reader.ReadToEnd()).Append(ConcatenationToken);
                }
            }

            var response = new BundleResponse { Content = content.ToString(), ContentType = DefaultContentType };
            foreach (var transform in Transforms)
            {
                transform.Process(context, response);
            }

            return response;
        }
    }

    /// <summary>
    /// The library's ScriptBundle constructor adds a JsMinify transform. This stub adds none, so
    /// scripts are served as concatenated, not minified.
    /// </summary>
    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath)
            : base(virtualPath)
        {
        }

        protected override string ConcatenationToken { get { return ";" + Environment.NewLine; } }
        protected override string DefaultContentType { get { return "text/javascript"; } }
    }

    public class BundleCollection : IEnumerable<Bundle>
    {
        private readonly List<Bundle> _bundles = new List<Bundle>();

        public BundleCollection()
        {
            IgnoreList = new IgnoreList();
        }

        public IgnoreList IgnoreList { get; private set; }

        /// <summary>Adds the bundle and a route that serves it under its path.</summary>
        public void Add(Bundle bundle)
        {
            _bundles.RemoveAll(b => b.Path == bundle.Path);
            _bundles.Add(bundle);
            // The library serves bundles through its own HTTP module and adds no route. Here each
            // Add inserts a route at index 0, ahead of every route already in RouteTable.Routes.
            RouteTable.Routes.Insert(0, new Route(bundle.Path.TrimStart('~', '/'), new BundleHandler(this, bundle)));
        }

        public Bundle GetBundleFor(string virtualPath)
        {
            return _bundles.FirstOrDefault(b => string.Equals(b.Path, virtualPath, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<Bundle> GetEnumerator()
        {
            return _bundles.GetEnumerator();
        }

        Collections.IEnumerator Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class BundleTable
    {
        private static readonly BundleCollection _bundles = new BundleCollection();
        private static VirtualPathProvider _virtualPathProvider;

        public static BundleCollection Bundles
        {
            get { return _bundles; }
        }

        public static bool EnableOptimizations { get; set; }

        public static VirtualPathProvider VirtualPathProvider
        {
            get { return _virtualPathProvider ?? HostingEnvironment.VirtualPathProvider; }
            set { _virtualPathProvider = value; }
        }
    }

    /// <summary>Serves one bundle: the concatenated, transformed files.</summary>
    public class BundleHandler : IHttpHandler, IRouteHandler
    {
        private readonly BundleCollection _collection;
        private readonly Bundle _bundle;

        public BundleHandler(BundleCollection collection, Bundle bundle)
        {
            _collection = collection;
            _bundle = bundle;
        }

        public bool IsReusable
        {
            get { return true; }
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        public void ProcessRequest(HttpContext context)
        {
            var response = _bundle.GenerateBundleResponse(new BundleContext(new HttpContextWrapper(context), _collection, _bundle.Path));
            if (response.ContentType != null)
            {
                context.Response.ContentType = response.ContentType;
            }

            context.Response.Write(response.Content);
        }
    }

    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            return Tags.Render("<script src=\"{0}\"></script>", paths);
        }
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            return Tags.Render("<link href=\"{0}\" rel=\"stylesheet\"/>", paths);
        }
    }

    /// <summary>
    /// Each path becomes one tag exactly as given. The library's Render instead expands a bundle
    /// path into tags for its files when optimizations are off, or adds a version query string when
    /// they are on.
    /// </summary>
    internal static class Tags
    {
        /// <summary>One tag per path, "~/" resolved against the application's virtual path.</summary>
        internal static IHtmlString Render(string tagFormat, string[] paths)
        {
            var tags = new StringBuilder();
            string root = VirtualPathUtility.AppendTrailingSlash(HttpRuntime.AppDomainAppVirtualPath ?? "/");
            foreach (var path in paths)
            {
                tags.AppendFormat(tagFormat, path.StartsWith("~/") ? root + path.Substring(2) : path).AppendLine();
            }

            return new HtmlString(tags.ToString());
        }
    }
}
