/*
 * Builds a string from the widget host in WidgetFactory followed directly by the digits 10, with
 * no separator.
 */
using Groupdocs.Web.UI.Assembly;

namespace Groupdocs.Web.UI
{
    internal sealed class WidgetUrlHelper
    {
        public static string GetUrl()
        {
            return string.Format("{0}{1}", WidgetFactory.GetWidgetHost(), 10);
        }
    }
}
