namespace Groupdocs.Web.UI.Assembly.Services
{
    using Api.Contract;
    using Web.UI.Assembly.Contracts;

    /// <summary> 
    /// Represents a business logic interface for Groupdocs.Assembly services
    /// </summary>
    public interface IGroupdocsAssemblyService
    {
        /// <summary>
        /// Gets the templates fields.
        /// </summary>
        /// <param name="templatePath">The template path.</param>
        /// <returns>The set of template fields information</returns>
        TemplateField[] GetTemplatesFields(string templatePath);

        /// <summary>
        /// Creates the questionnaire.
        /// </summary>
        /// <param name="options">The QuestionnaireSaveOptions instance.</param>
        /// <returns>The save result</returns>
        QuestionnaireSaveResponse CreateQuestionnaire(QuestionnaireSaveOptions options);

        /// <summary>
        /// Gets the questionnaire.
        /// </summary>
        /// <param name="id">The questionnaire template identifier</param>
        /// <returns>The questionnaire merge options</returns>
        QuestionnaireMergeInfo GetQuestionnaire(long id);

        /// <summary>
        /// Gets the questionnaire.
        /// </summary>
        /// <param name="guid">The questionnaire template guid.</param>
        /// <returns>The merge options</returns>
        QuestionnaireMergeInfo GetQuestionnaire(string guid);

        /// <summary>
        /// Gets the questionnaire from XML.
        /// </summary>
        /// <param name="questionnaireXmlPath">The questionnaire XML path.</param>
        /// <returns>The questionnaire merge options</returns>
        QuestionnaireMergeInfo GetQuestionnaireFromXml(string questionnaireXmlPath);

        /// <summary>
        /// Merges the questionnaire.
        /// </summary>
        /// <param name="options">The merge options</param>
        /// <returns>The merge result output file path</returns>
        string MergeQuestionnaire(QuestionnaireMergeOptions options);

        /// <summary>
        /// Gets the template editor fields.
        /// </summary>
        /// <param name="templatePath">The template file path.</param>
        /// <returns>The set of template fields</returns>
        TemplateEditorField[] GetTemplateEditorFields(string templatePath);

        /// <summary>
        /// Saves the template.
        /// </summary>
        /// <param name="options">The TemplateSaveOptions instance.</param>
        /// <returns>The set of template fields</returns>
        TemplateEditorField[] SaveTemplate(TemplateSaveOptions options);
    }
}
