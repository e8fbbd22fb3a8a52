/*
 * Carries the outcome of saving a questionnaire: a numeric id, the page descriptions and the path
 * of an output XML file. Each is a plain get/set property with no validation, so any value, null
 * included, is stored as given.
 */
using Groupdocs.Api.Contract;

namespace Groupdocs.Web.UI.Assembly.Contracts
{
    public class QuestionnaireSaveResponse
    {
        private long m_id;
        private QuestionnairePageInfo[] m_pages;
        private string m_outputXmlPath;

        public QuestionnaireSaveResponse()
        {
        }

        public long Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        /// <summary>
        /// The array is kept and returned by reference, so a caller that changes its elements also
        /// changes what this response holds.
        /// </summary>
        public QuestionnairePageInfo[] Pages
        {
            get
            {
                return m_pages;
            }
            set
            {
                m_pages = value;
            }
        }

        public string OutputXmlPath
        {
            get
            {
                return m_outputXmlPath;
            }
            set
            {
                m_outputXmlPath = value;
            }
        }
    }
}
