namespace Groupdocs.Web.UI
{
    /// <summary>
    /// Finds the base URL of the application.
    /// </summary>
    public interface IApplicationPathFinder
    {
        string BaseUrl { get; set; }

        string GetApplicationPath();

        string GetApplicationHost();
    }
}
