/*
 * Reads the module's message strings from this assembly's Internal resources through one shared
 * ResourceManager, using the culture set in Culture.
 */
using System.Globalization;
using System.Resources;

namespace Groupdocs.Web.UI.Assembly.Resources.Strings
{
    /// <summary>
    /// The module's message strings (Internal.resx).
    /// </summary>
    internal static class Internal
    {
        private static readonly ResourceManager resourceManager = new ResourceManager(typeof(Internal).FullName, typeof(Internal).Assembly);

        internal static ResourceManager ResourceManager
        {
            get { return resourceManager; }
        }

        /// <summary>
        /// While Culture is null, GetString looks strings up in the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string TrialQuottaExceeded
        {
            // GetString returns null if the resources have no entry with this key.
            get { return ResourceManager.GetString("TrialQuottaExceeded", Culture); }
        }
    }
}
