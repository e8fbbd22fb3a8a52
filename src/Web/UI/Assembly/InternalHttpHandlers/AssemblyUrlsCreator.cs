using System.Web;

namespace Groupdocs.Web.UI.Assembly.InternalHttpHandlers
{
    internal class AssemblyUrlsCreator : UrlsCreator
    {
        public AssemblyUrlsCreator()
        {
        }

        /// <summary>
        /// Application base URL and UrlPrefix joined by a slash: "http://host/app/" and "gd" give "http://host/app/gd".
        /// </summary>
        protected override string EndpointPrefix
        {
            get
            {
                return string.Format(
                    "{0}/{1}",
                    new ApplicationPathFinder().GetApplicationPath().TrimEnd('/'),
                    WidgetFactory.UrlPrefix);
            }
        }
    }
}
