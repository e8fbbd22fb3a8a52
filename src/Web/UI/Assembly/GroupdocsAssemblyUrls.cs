namespace Groupdocs.Web.UI.Assembly
{
    /// <summary>
    /// Path elements of the front-door handler's URLs: "/{HostPathElement}/{AssemblyPathElement}/...".
    /// </summary>
    public static class GroupdocsAssemblyUrls
    {
        public const string HostPathElement = "document-assembly";
        public const string AssemblyPathElement = "assembly";
        /// <summary>
        /// Marks viewer content answered from the resource cache.
        /// </summary>
        public const string ViewDocument = "document-viewer";
    }

    /// <summary>
    /// Route value names of the resource handler.
    /// </summary>
    public static class AssemblyRouteArguments
    {
        public const string FromHostArgumentName = "fromHost";
        public const string FromAssemblyArgumentName = "fromAssembly";
        public const string PathArgumentName = "path";
        public const string Assembly = GroupdocsAssemblyUrls.AssemblyPathElement + "/";
    }
}
