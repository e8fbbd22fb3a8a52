using System.Resources;

namespace Groupdocs.Web.UI.Assembly.Resources.Cache
{
    /// <summary>
    /// Cached viewer content served by file name (EmbeddedResourceCache.resx).
    /// </summary>
    internal static class EmbeddedResourceCache
    {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(EmbeddedResourceCache).FullName, typeof(EmbeddedResourceCache).Assembly);

        internal static ResourceManager ResourceManager
        {
            get { return resourceManager; }
        }
    }
}
