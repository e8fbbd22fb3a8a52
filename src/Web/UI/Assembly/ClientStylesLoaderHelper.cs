/*
 * Builds the stylesheet markup for the widgets from three versioned CSS bundles and Open Sans web
 * font links, returned when the object is written as an IHtmlString. UseHttpHandlers sets the same
 * shared WidgetFactory flag, under the same lock, as the script loader does.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Optimization;

namespace Groupdocs.Web.UI.Assembly
{
    public class ClientStylesLoaderHelper : IHtmlString
    {
        public ClientStylesLoaderHelper() { }

        public ClientStylesLoaderHelper UseHttpHandlers(bool useHttpHandlers = true)
        {
            lock (WidgetFactory._lockObject)
            {
                WidgetFactory._useHttpHandlers = useHttpHandlers;
            }

            return this;
        }

        public override string ToString()
        {
            StringBuilder cssArr = new StringBuilder();

            // The version query string changes each bundle URL whenever Configuration.version
            // changes, so browsers request the new files instead of cached ones.
            cssArr.Append(Styles.Render(String.Format("~/bundle/css/chain.css?v={0}", Configuration.version)).ToString());
            cssArr.Append(Styles.Render(String.Format("~/bundle/css/base.css?v={0}", Configuration.version)).ToString());
            cssArr.AppendLine("<link href='https://fonts.googleapis.com/css?family=Open+Sans:400,300' rel='stylesheet'>");
            cssArr.Append(Styles.Render(String.Format("~/bundle/css/styles.css?v={0}", Configuration.version)).ToString());
            cssArr.AppendLine("<link href='https://fonts.googleapis.com/css?family=Open+Sans:400,300' rel='stylesheet'>");

            return cssArr.ToString();
        }

        string IHtmlString.ToHtmlString()
        {
            return ToString();
        }
    }
}
