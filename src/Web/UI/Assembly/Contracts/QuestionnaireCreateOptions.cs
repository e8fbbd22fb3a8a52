/*
 * Carries the inputs for creating a questionnaire: template path, output XML path, name,
 * description, pages and status. The full constructor passes each argument through its property
 * setter. The parameterless one leaves the strings and pages null and the status at the enum's
 * default value.
 */
using System;
using Groupdocs.Api.Contract;
using Groupdocs.Common;

namespace Groupdocs.Web.UI.Assembly.Contracts
{
    public class QuestionnaireCreateOptions
    {
        private string _templatePath;
        private string _outputXmlPath;
        private string _questionnaireName;
        private string _questionnaireDescription;
        /// <summary>
        /// The array reference is stored as given, so later changes to the caller's array are
        /// visible through QuestionnairePages.
        /// </summary>
        private QuestionnairePageInfo[] _pages;
        private QuestionnaireStatus _status;

        public QuestionnaireCreateOptions(){}

        /// <summary>
        /// No argument is checked; nulls and empty strings are stored exactly as passed.
        /// </summary>
        public QuestionnaireCreateOptions(string templatePath, string outputXmlPath, String questionnaireName, String questionnaireDescription, QuestionnairePageInfo[] pages, QuestionnaireStatus status)
        {
            this.TemplatePath = templatePath;
            this.OutputXmlPath = outputXmlPath;
            this.QuestionnaireName = questionnaireName;
            this.QuestionnaireDescription = questionnaireDescription;
            this.QuestionnairePages = pages;
            this.QuestionnaireStatus = status;
        }

        /// <summary>
        /// Template path option
        /// </summary>
        public String TemplatePath { get { return _templatePath; } set { _templatePath = value; } }

        /// <summary>
        /// Optional path to datasource description file
        /// </summary>
        public String OutputXmlPath { get { return _outputXmlPath; } set { _outputXmlPath = value; } }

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
