// Stands in for the viewer's and the document engine's licensing (Groupdocs.EmbeddedViewer.Viewer.IsLicensed,
// Groupdocs.Engine.Licensing.LicenseSet): no licence can be had here, so none ever applies and the viewer is
// always unlicensed.
using System.IO;

namespace Groupdocs.EmbeddedViewer
{
    public static class Viewer
    {
        public static bool IsLicensed
        {
            get { return false; }
        }
    }
}

namespace Groupdocs.Engine.Licensing
{
    public static class LicenseSet
    {
        /// <summary>No licence is ever accepted: the stream is not read and nothing becomes licensed.</summary>
        public static void ApplyAll(Stream licenseStream, bool applyToAll)
        {
        }
    }
}
