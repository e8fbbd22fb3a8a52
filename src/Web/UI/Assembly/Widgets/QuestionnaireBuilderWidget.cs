/*
 * Renders one named builder widget as an empty element plus a script that, once the page is ready,
 * calls the jQuery questionnaireBuilder plugin on it with the settings gathered by the chained
 * setters. Each setter stores one value and returns the same widget, so calls can be chained; the
 * values are read only when the widget is written to the page through ToHtmlString.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;

namespace Groupdocs.Web.UI.Assembly.Widgets
{
    /// <summary>
    /// Builder widget: renders the element and the script that starts the client-side questionnaire builder.
    /// </summary>
    public class QuestionnaireBuilderWidget : IQuestionnaireBuilderWidget, IHtmlString
    {
        private readonly string _name;
        private string _templateName;
        private string _outputName;
        private string _outputXml;
        private string _hostUrl;
        /// <summary>
        /// Left at 0 when Quality is never called, and then sent to the client as 0.
        /// </summary>
        private byte _quality;

        public QuestionnaireBuilderWidget(string name)
        {
            _name = name;
        }

        public IQuestionnaireBuilderWidget TemplateName(string filePath)
        {
            _templateName = filePath;
            return this;
        }

        public IQuestionnaireBuilderWidget OutputName(string name)
        {
            _outputName = name;
            return this;
        }

        public IQuestionnaireBuilderWidget OutputXml(string filePath)
        {
            _outputXml = filePath;
            return this;
        }

        public IQuestionnaireBuilderWidget HostUrl(string url)
        {
            _hostUrl = url;
            return this;
        }

        public IQuestionnaireBuilderWidget Quality(byte quality)
        {
            _quality = quality;
            return this;
        }

        /// <summary>
        /// The URL the widget's service is reached under; the widget host when none is set.
        /// </summary>
        public string GetHostUrl()
        {
            // The ?? binds looser than +, so a set URL is used as is; otherwise the result is the
            // widget host with the service handler path appended.
            return _hostUrl ?? WidgetFactory.GetWidgetHost() + WidgetFactory.GetServiceHandlerPath();
        }

        public string ToHtmlString()
        {
            var options = new JavaScriptSerializer().Serialize(new Dictionary<string, object>
            {
                { "hostUrl", GetHostUrl() },
                { "templateName", _templateName },
                { "outputName", _outputName },
                { "outputXml", _outputXml },
                { "quality", _quality }
            });

            // The encoded name serves both as the element id and in the '#' selector; the braces
            // are doubled because string.Format reads single ones as placeholders.
            return string.Format("<div id='{0}'></div><script type='text/javascript'>$(function () {{ $('#{0}').questionnaireBuilder({1}); }});</script>",
                HttpUtility.HtmlAttributeEncode(_name), options);
        }
    }
}
