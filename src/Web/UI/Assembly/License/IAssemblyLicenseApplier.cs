namespace Groupdocs.Web.UI.Assembly.License
{
    /// <summary>
    /// Provides Assembly license for the Assembly server.
    /// </summary>
    public interface IAssemblyLicenseApplier
    {
        /// <summary>
        /// Apply license.
        /// </summary>
        void Apply();
    }
}
