namespace Groupdocs.Web.UI.Assembly.Widgets
{
    /// <summary>
    /// Operations counted per user by RegistratorData.
    /// </summary>
    public enum RegisterOperation
    {
    }
}
