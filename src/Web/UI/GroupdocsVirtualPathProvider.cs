/*
 * Intercepts virtual paths under the widget asset root and answers them from this assembly's
 * manifest resources, so scripts and styles are served without being on disk. Every lookup first
 * maps the path to a resource name; a null name means the path is outside the asset root, and the
 * call goes to the previous provider in the chain, if one was given. File objects returned for
 * asset paths read the resource stream only when opened.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Web.Caching;
using System.Web.Hosting;
using Groupdocs.Web.UI.Assembly;

namespace Groupdocs.Web.UI
{
    /// <summary>
    /// Serves the widget assets (paths under WidgetFactory.GetAssetsPath) from the resources embedded in this
    /// assembly: "~/bundle/a/b.js" is the resource "{AssemblyName}.a.b.js". Other paths go to the previous provider.
    /// </summary>
    public class GroupdocsVirtualPathProvider : VirtualPathProvider
    {
        /// <summary>
        /// Resolved once; every lookup and stream read goes to the assembly that holds this type.
        /// </summary>
        private static readonly System.Reflection.Assembly ResourceAssembly = typeof(GroupdocsVirtualPathProvider).Assembly;
        /// <summary>
        /// May be null; each override then answers false or null for paths outside the asset root.
        /// </summary>
        private readonly VirtualPathProvider _previous;

        public GroupdocsVirtualPathProvider(VirtualPathProvider previous)
        {
            _previous = previous;
        }

        private static string ToResourceName(string virtualPath)
        {
            // The asset root itself, "~/bundle/", from GetAssetsPath with an empty relative path.
            string root = WidgetFactory.GetAssetsPath(string.Empty);
            if (!virtualPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Drops the root, trims the slashes and turns the rest into dots:
            // "~/bundle/css/app.css" becomes "{AssemblyName}.css.app.css".
            return ResourceAssembly.GetName().Name + "." + virtualPath.Substring(root.Length).Trim('/').Replace('/', '.');
        }

        private static string FindResource(string resourceName)
        {
            // Matches without regard to case and returns the name as stored, which
            // GetManifestResourceStream needs exactly.
            return ResourceAssembly.GetManifestResourceNames().FirstOrDefault(s => s.Equals(resourceName, StringComparison.InvariantCultureIgnoreCase));
        }

        public override bool FileExists(string virtualPath)
        {
            string resourceName = ToResourceName(virtualPath);
            if (resourceName != null)
            {
                // Asset paths never fall through to the previous provider, so a missing resource
                // reads as a missing file.
                return FindResource(resourceName) != null;
            }

            return _previous != null && _previous.FileExists(virtualPath);
        }

        public override VirtualFile GetFile(string virtualPath)
        {
            string resourceName = ToResourceName(virtualPath);
            if (resourceName != null)
            {
                string found = FindResource(resourceName);
                return found == null ? null : new EmbeddedFile(virtualPath, found);
            }

            return _previous == null ? null : _previous.GetFile(virtualPath);
        }

        public override bool DirectoryExists(string virtualDir)
        {
            string resourceName = ToResourceName(virtualDir);
            if (resourceName != null)
            {
                return ResourceAssembly.GetManifestResourceNames().Any(s => s.StartsWith(resourceName + ".", StringComparison.InvariantCultureIgnoreCase));
            }

            return _previous != null && _previous.DirectoryExists(virtualDir);
        }

        public override VirtualDirectory GetDirectory(string virtualDir)
        {
            string resourceName = ToResourceName(virtualDir);
            if (resourceName != null)
            {
                // Built even when no resource carries the prefix; such a directory lists no files.
                return new EmbeddedDirectory(virtualDir, resourceName + ".");
            }

            return _previous == null ? null : _previous.GetDirectory(virtualDir);
        }

        public override CacheDependency GetCacheDependency(string virtualPath, IEnumerable virtualPathDependencies, DateTime utcStart)
        {
            // Asset paths and a missing previous provider both give null, so no cache dependency
            // is tracked for embedded files.
            return _previous == null || ToResourceName(virtualPath) != null ? null : _previous.GetCacheDependency(virtualPath, virtualPathDependencies, utcStart);
        }

        private class EmbeddedFile : VirtualFile
        {
            private readonly string _resourceName;

            public EmbeddedFile(string virtualPath, string resourceName)
                : base(virtualPath)
            {
                _resourceName = resourceName;
            }

            public override Stream Open()
            {
                // Each call opens a new stream, which the caller owns and disposes.
                return ResourceAssembly.GetManifestResourceStream(_resourceName);
            }
        }

        /// <summary>
        /// The resources under a prefix, all as files of this directory (resource names keep no folders apart).
        /// </summary>
        private class EmbeddedDirectory : VirtualDirectory
        {
            private readonly string _prefix;

            public EmbeddedDirectory(string virtualDir, string prefix)
                : base(virtualDir)
            {
                _prefix = prefix;
            }

            public override IEnumerable Files
            {
                get
                {
                    // The part after the prefix becomes the file name in this directory: under
                    // "~/bundle/js/", the resource "{AssemblyName}.js.lib.core.js" is listed as
                    // "~/bundle/js/lib.core.js", since dots in the name can't be told apart from
                    // folder separators.
                    return ResourceAssembly.GetManifestResourceNames()
                        .Where(s => s.StartsWith(_prefix, StringComparison.InvariantCultureIgnoreCase))
                        .Select(s => new EmbeddedFile(VirtualPath.TrimEnd('/') + "/" + s.Substring(_prefix.Length), s)).ToList();
                }
            }

            public override IEnumerable Directories
            {
                // No subdirectories are reported; nested resources appear flattened among Files.
                get { return new VirtualDirectory[0]; }
            }

            public override IEnumerable Children
            {
                get { return Files; }
            }
        }
    }
}
