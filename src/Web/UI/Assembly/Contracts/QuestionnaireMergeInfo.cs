using System;
using System.Xml.Serialization;
using Groupdocs.Api.Contract;
using Groupdocs.Security;

namespace Groupdocs.Web.UI.Assembly.Contracts
{
    /// <summary>
    /// Options for filling in a questionnaire. Every flag is false and QuestionnaireId is 0 until
    /// set.
    /// </summary>
    public class QuestionnaireMergeInfo
    {
        private string _title;
        private string _description;
        private QuestionnairePageInfo[] _pages;
        private DatasourceField[] _datasources;
        private decimal _questionnaireId;

        /// <summary>
        /// Each flag is a separate switch, and no combination is checked here.
        /// </summary>
        private bool _openOnCompletion;
        private bool _allowPrint;
        private bool _allowDownload;
        private bool _isExpired;
        private bool _isExecuted;
        private bool _isEmailCollector;
            private bool _lic;
    
        public QuestionnaireMergeInfo() { }

        /// <summary>
        /// Questionnaire Title
        /// </summary>
        public String Title { get { return _title; } set { _title = value; } }

        /// <summary>
        /// Questionnaire Description
        /// </summary>
        public String Description { get { return _description; } set { _description = value; } }

        /// <summary>
        /// QuestionnairePages
        /// </summary>
        public QuestionnairePageInfo[] Pages { get { return _pages; } set { _pages = value; } }

        /// <summary>
        /// DatasourceField array
        /// </summary>
        public DatasourceField[] DataSource { get { return _datasources; } set { _datasources = value; } }

        /// <summary>
        /// Questionnaire id
        /// </summary>
        public decimal QuestionnaireId { get { return _questionnaireId; } set { _questionnaireId = value; } }

        /// <summary>
        /// If true - download output document else - show thank you message
        /// </summary>
        public bool OpenOnCompletion { get { return _openOnCompletion; } set { _openOnCompletion = value; } }

        /// <summary>
        /// Is print output document allowed
        /// </summary>
        public bool AllowPrint { get { return _allowPrint; } set { _allowPrint = value; } }

        /// <summary>
        /// Is download output document allowed
        /// </summary>
        public bool AllowDownload { get { return _allowDownload; } set { _allowDownload = value; } }
        
        /// <summary>
        /// If true is expired else not
        /// </summary>
        public bool IsExpired { get { return _isExpired; } set { _isExpired = value; } }
        
        /// <summary>
        /// If true is executed else not
        /// </summary>
        public bool IsExecuted { get { return _isExecuted; } set { _isExecuted = value; } }

        /// <summary>
        /// ll my questionnaire - show auto corrected email
        /// </summary>
        public bool IsEmailCollector { get { return _isEmailCollector; } set { _isEmailCollector = value; } }

        /// <summary>
        /// Check if we're on trial
        /// </summary>
        public Boolean Lic { get { return _lic; } }


        /// <summary>
        /// Lic has no public setter. It can change only through the internal Req, so code outside
        /// this assembly can read it but not set it.
        /// </summary>
        private void SetLic(Boolean value) { _lic = value; }


        internal void Req(Boolean val)
        {
            this.SetLic(val);
        }
    }
}
