/*
 * Applies a license embedded in this assembly as a manifest resource by passing its stream to
 * LicenseSet.ApplyAll with true; when the resource is absent, the stream is null and no license is
 * applied.
 */
using System.Reflection;
using System.Web;

using Groupdocs.Engine.Licensing;

namespace Groupdocs.Web.UI.Assembly.License
{
    public class DownloadableAssemblyLicenseApplier : IAssemblyLicenseApplier
    {
        public DownloadableAssemblyLicenseApplier()
        {
        }

        public void Apply()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var licFileStream = assembly.GetManifestResourceStream("Groupdocs.Web.UI.Assembly.License.GroupDocs.lic");
            if (licFileStream != null)
            {
                LicenseSet.ApplyAll(
                    licFileStream,
                    true);
            }
        }
    }
}
