/*
 * Bundles what a merge needs: the template path, the output path, the datasource field values and
 * any posted images. Both constructors only assign properties, and the four-argument one passes
 * each value through its setter without any checks.
 */
using Groupdocs.Api.Contract;
using Groupdocs.Security;

namespace Groupdocs.Web.UI.Assembly.Contracts
{
    public class QuestionnaireMergeOptions
    {
        private string _templatePath;
        private string _outputPath;
        /// <summary>
        /// Both arrays are kept by reference, not copied, so the caller's later edits to the arrays
        /// show through the properties.
        /// </summary>
        private DatasourceField[] _fields;
        private PostedImage[] _images;

        #region .ctors
        public QuestionnaireMergeOptions()
        {
        }

        /// <summary>
        /// Null arrays are accepted and stored as null.
        /// </summary>
        public QuestionnaireMergeOptions(string templatePath, string outputPath, DatasourceField[] fields,
                                         PostedImage[] images)
        {
            TemplatePath = templatePath;
            OutputPath = outputPath;
            Fields = fields;
            Images = images;
        }
        #endregion

        /// <summary>
        /// Template path property
        /// </summary>
        public string TemplatePath
        {
            get { return _templatePath; }
            set { _templatePath = value; }
        }


        /// <summary>
        /// Output path property
        /// </summary>
        public string OutputPath
        {
            get { return _outputPath; }
            set { _outputPath = value; }
        }

        /// <summary>
        /// Datasource fields property
        /// </summary>
        public DatasourceField[] Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// Posted images property
        /// </summary>
        public PostedImage[] Images
        {
            get { return _images; }
            set { _images = value; }
        }
    }
}
