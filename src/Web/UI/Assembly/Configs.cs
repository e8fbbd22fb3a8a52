namespace Groupdocs.Web.UI.Assembly
{
    /// <summary>
    /// Bundle paths under the asset root (WidgetFactory.GetAssetsPath); they are the names the loaders render.
    /// </summary>
    public static class Configs
    {
        public const string BasicScriptPath = "js/common.js";
        public const string BasicJqueryUIPath = "js/scripts.js";
        public const string BasicStylePath = "css/styles.css";
        public const string BasicLocalizationScriptPath = "localization";
    }

    /// <summary>
    /// Asset version, added to the bundle URLs.
    /// </summary>
    public static class Configuration
    {
        public static readonly string version = typeof(Configuration).Assembly.GetName().Version.ToString();
    }
}
