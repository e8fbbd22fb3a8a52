/*
 * Bundles what a template save needs: an input path, an output path and the editor fields to
 * write. The constructor fills all three, and the setters let a caller replace any of them later.
 */
using Groupdocs.Api.Contract;

namespace Groupdocs.Web.UI.Assembly.Contracts
{
    public class TemplateSaveOptions
    {
        private string m_inputPath;
        private string m_outputPath;
        private TemplateEditorField[] m_fields;

        /// <summary>
        /// No argument is checked, so null paths or a null field array are stored exactly as
        /// passed.
        /// </summary>
        public TemplateSaveOptions(string inputPath, string outputPath, TemplateEditorField[] fields)
        {
            Fields = fields;
            InputPath = inputPath;
            OutputPath = outputPath;
        }

        public string InputPath
        {
            get
            {
                return m_inputPath;
            }
            set
            {
                m_inputPath = value;
            }
        }

        public string OutputPath
        {
            get
            {
                return m_outputPath;
            }
            set
            {
                m_outputPath = value;
            }
        }

        public TemplateEditorField[] Fields
        {
            get
            {
                return m_fields;
            }
            set
            {
                m_fields = value;
            }
        }
    }
}
