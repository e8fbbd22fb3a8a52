namespace Groupdocs.Web.Helpers.JSON
{
    /// <summary>
    /// A jsTree node of the file browser tree.
    /// </summary>
    public class JsTreeNode
    {
        public string id;
        public string text;
        public string state;
        public JsTreeNode[] children;
    }
}
