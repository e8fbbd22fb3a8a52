namespace Groupdocs.Web.Helpers.Common
{
    /// <summary>
    /// Names of self-hosted widget instances.
    /// </summary>
    public static class Self
    {
        public const string SELF_BUILDER_PREFIX = "self_builder_";
    }
}
