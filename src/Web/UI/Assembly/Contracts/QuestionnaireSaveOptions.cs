/*
 * Carries the inputs for saving a questionnaire, where the id decides between create and edit, as
 * the property comment describes. The seven-argument constructor sets every property through its
 * setter. The six-argument constructor chains to it with an id of 0, so options built without an
 * id describe a new questionnaire. The parameterless constructor also leaves the id at 0, and
 * leaves the strings and pages null.
 */
using System;
using Groupdocs.Api.Contract;
using Groupdocs.Common;


namespace Groupdocs.Web.UI.Assembly.Contracts
{
    public class QuestionnaireSaveOptions
    {
        /// <summary>
        /// Defaults to 0, which per the property comment means a new questionnaire is created.
        /// </summary>
        private long _questionnaireId;

        private string _templatePath;
        private string _outputXmlPath;

        private string _questionnaireName;
        private string _questionnaireDescription;

        /// <summary>
        /// Stored by reference; the caller's array is not copied.
        /// </summary>
        private QuestionnairePageInfo[] _pages;

        private QuestionnaireStatus _status;

        public QuestionnaireSaveOptions() { }

        /// <summary>
        /// Arguments are not validated, so a negative id or null strings are stored as given.
        /// </summary>
        public QuestionnaireSaveOptions(long questionnaireId, string templatePath, string outputXmlPath, String questionnaireName, 
            String questionnaireDescription, QuestionnairePageInfo[] pages, QuestionnaireStatus status)
        {
            this.QuestionnaireId = questionnaireId;

            this.TemplatePath = templatePath;
            this.OutputXmlPath = outputXmlPath;

            this.QuestionnaireName = questionnaireName;
            this.QuestionnaireDescription = questionnaireDescription;

            this.QuestionnairePages = pages;

            this.QuestionnaireStatus = status;
        }

        /// <summary>
        /// Calling new QuestionnaireSaveOptions(path, xml, name, description, pages, status) yields
        /// QuestionnaireId 0, with the other values set by the chained constructor.
        /// </summary>
        public QuestionnaireSaveOptions(string templatePath, string outputXmlPath, String questionnaireName, 
            String questionnaireDescription, QuestionnairePageInfo[] pages, QuestionnaireStatus status)
            : this(0, templatePath, outputXmlPath, questionnaireName, questionnaireDescription, pages, status) { }

        /// <summary>
        /// If this value == 0 - create new questionnaire, else - edit existing
        /// </summary>
        public long QuestionnaireId { get { return _questionnaireId; } set { _questionnaireId = value; } }

        /// <summary>
        /// Template path option
        /// </summary>
        public string TemplatePath { get { return _templatePath; } set { _templatePath = value; } }

        /// <summary>
        /// Optional path to datasource description file
        /// </summary>
        public string OutputXmlPath { get { return _outputXmlPath; } set { _outputXmlPath = value; } }

        /// <summary>
        /// Questionnaire name (Title)
        /// </summary>
        public String QuestionnaireName { get { return _questionnaireName; } set { _questionnaireName = value; } }

        /// <summary>
        /// Questionnnaire description
        /// </summary>
        public String QuestionnaireDescription { get { return _questionnaireDescription; } set { _questionnaireDescription = value; } }

        /// <summary>
        /// QuestionnairePageInfo array
        /// </summary>
        public QuestionnairePageInfo[] QuestionnairePages { get { return _pages; } set { _pages = value; } }

        /// <summary>
        /// GroupDocs.Common.QuestionnaireStatus value
        /// </summary>
        public QuestionnaireStatus QuestionnaireStatus { get { return _status; } set { _status = value; } }
    }
}
