using System.Data;
using System.IO;
using Groupdocs.Engine.Documents;

namespace WelletraApp.Core.Common.Operations.Words.Template
{
    /// <summary>
    /// An operation on a Words template: lists its fields and words, or merges data into it. The data is
    /// a data set, data tables, or XML streams read into one data set.
    /// </summary>
    public abstract class AsposeWordsDocumentTemplateOperation
    {
        private readonly IDocument _document;
        private readonly DataSet _dataSet;
        private readonly DataTable[] _dataTables;
        private IDocument[] _operationResult = new IDocument[0];

        protected AsposeWordsDocumentTemplateOperation(IDocument doc, Stream[] streams)
        {
            _document = doc;
            if (streams != null)
            {
                _dataSet = new DataSet();
                foreach (Stream stream in streams)
                {
                    _dataSet.ReadXml(stream);
                }
            }
        }

        protected AsposeWordsDocumentTemplateOperation(IDocument doc, DataSet ds)
        {
            _document = doc;
            _dataSet = ds;
        }

        protected AsposeWordsDocumentTemplateOperation(IDocument doc, DataTable[] dt)
        {
            _document = doc;
            _dataTables = dt;
        }

        /// <summary>
        /// The merge fields and the words of the template.
        /// </summary>
        public abstract DocumentTemplateResult GetTemplateResult();

        /// <summary>
        /// Merges the data into the template; the documents made are read with GetOperationResult.
        /// </summary>
        public abstract void Perform();

        /// <summary>
        /// The documents the last Perform made; empty before it runs or when it fails.
        /// </summary>
        public IDocument[] GetOperationResult()
        {
            return _operationResult;
        }

        protected IDocument GetDocument()
        {
            return _document;
        }

        protected DataSet GetDataSet()
        {
            return _dataSet;
        }

        protected DataTable[] GetDataSourceValue()
        {
            return _dataTables;
        }

        protected void SetOperationResult(IDocument[] result)
        {
            _operationResult = result;
        }
    }
}
