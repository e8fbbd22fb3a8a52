/*
 * A composite control whose Render just defers to the base class, so it outputs only what
 * CompositeControl renders by default.
 */
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Groupdocs.Web.UI.Assembly.CompositeControls
{
    [ToolboxData("<{0}:QuestionnaireBuilder runat=\"server\"></{0}:QuestionnaireBuilder>")]
    [AspNetHostingPermission(SecurityAction.Demand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class QuestionnaireExecutorControl : CompositeControl
    {
        public QuestionnaireExecutorControl() {  }

        /// <summary>
        /// Writes no markup of its own before delegating to the base class.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }
}
