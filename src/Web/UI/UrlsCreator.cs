using System.Web;
using Groupdocs.Web.UI.Assembly.Module;

namespace Groupdocs.Web.UI
{
    /// <summary>
    /// Builds the viewer's URLs under an endpoint prefix.
    /// </summary>
    public abstract class UrlsCreator
    {
        protected abstract string EndpointPrefix { get; }

        /// <summary>
        /// URL of one page image of a document: "{prefix}/GetDocumentPage?path=..&amp;page=..&amp;quality=..".
        /// </summary>
        public virtual string GetPageImageUrl(string path, int page, int? quality)
        {
            return string.Format("{0}/{1}?path={2}&page={3}&quality={4}",
                EndpointPrefix, AssemblyConstants.GetDocumentPage, HttpUtility.UrlEncode(path), page, quality);
        }
    }
}
