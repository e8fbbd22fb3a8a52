namespace Groupdocs.Web.UI.Assembly.Contracts
{
    /// <summary>
    /// The posted image action.
    /// </summary>
    public enum PostedImageAction
    {
        /// <summary>
        /// The upload.
        /// </summary>
        Upload,

        /// <summary>
        /// The remove.
        /// </summary>
        Remove,

        /// <summary>
        /// The edit.
        /// </summary>
        Edit,
    }
}
