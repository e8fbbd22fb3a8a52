namespace Groupdocs.Web.UI.Assembly.Widgets
{
    /// <summary>
    /// Represents a widget interface that performs building Questionnaire template and its xml by .doc ,.docx,.mht,.html based template
    /// </summary>
    public interface IQuestionnaireBuilderWidget
    {
        /// <summary>
        /// Sets the template name.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The Widget
        /// </returns>
        IQuestionnaireBuilderWidget TemplateName(string filePath);

        /// <summary>
        /// Sets the output template name.
        /// </summary>
        /// <param name="name">
        /// The output name.
        /// </param>
        /// <returns>
        /// The Widget
        /// </returns>
        IQuestionnaireBuilderWidget OutputName(string name);

        /// <summary>
        /// Sets the output xml file path.
        /// </summary>
        /// <returns>
        /// The Widget
        /// </returns>
        /// <param name="filePath">
        /// The file path
        /// </param>
        IQuestionnaireBuilderWidget OutputXml(string filePath);

        /// <summary>
        /// Sets the host url.
        /// </summary>
        /// <param name="url">
        /// The url.
        /// </param>
        /// <returns>
        /// The Widget
        /// </returns>
        IQuestionnaireBuilderWidget HostUrl(string url);

        /// <summary>
        /// Sets the output images quality.
        /// </summary>
        /// <param name="quality">
        /// The image quality percent.
        /// </param>
        /// <returns>
        /// The Widget
        /// </returns>
        IQuestionnaireBuilderWidget Quality(byte quality);
    }
}
