namespace Groupdocs.Web.UI.Assembly.Widgets
{
    /// <summary>
    /// Represents interface of Questionnaire Executor widget that accumulates fields with data fills template.
    /// </summary>
    public interface IQuestionnaireExecutorWidget
    {
        /// <summary>
        /// Sets the questionnaire identifier.
        /// </summary>
        /// <param name="id">The questionnaire identifier.</param>
        /// <returns>The QuestionnaireMergeWidget instance.</returns>
        IQuestionnaireExecutorWidget QuestionnaireId(long id);

        /// <summary>
        /// Sets the assembly XML file path for export and import.
        /// </summary>
        /// <param name="filePath">The assembly XML file path.</param>
        /// <returns>The QuestionnaireMergeWidget instance.</returns>
        IQuestionnaireExecutorWidget AssemblyXmlFilePath(string filePath);

        /// <summary>
        /// Sets the template file path to merge with data.
        /// </summary>
        /// <param name="filePath">The template file path.</param>
        /// <returns>The QuestionnaireMergeWidget instance.</returns>
        IQuestionnaireExecutorWidget TemplatePath(string filePath);

        /// <summary>
        /// Sets the output file path.
        /// </summary>
        /// <param name="outputPath"> The output path.</param>
        /// <returns>The QuestionnaireMergeWidget instance.</returns>
        IQuestionnaireExecutorWidget OutputPath(string outputPath);
    }
}
