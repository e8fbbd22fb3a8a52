/*
 * Carries file browser tree nodes and a count as settable properties for JSON; nodes starts as
 * null and count as zero.
 */
namespace Groupdocs.Web.Helpers.JSON
{
    public class FileBrowserTreeDataJS
    {
        private JsTreeNode[] _nodes;
        private int _count = 0;

        public FileBrowserTreeDataJS()
        {

        }

        public JsTreeNode[] nodes { get { return _nodes; } set { _nodes = value; } }
        public int count { get { return _count; } set { _count = value; } }
        
    }
}
