/*
 * Document-view handler whose base class is given an AssemblyUrlsCreator to build its URLs.
 */
using Groupdocs.Web.UI.Handlers;

namespace Groupdocs.Web.UI.Assembly.InternalHttpHandlers
{
    internal class AssemblyViewDocumentHandler : ViewDocumentHandler
    {
        public AssemblyViewDocumentHandler()
            : base(new AssemblyUrlsCreator())
        {
        }
    }
}
