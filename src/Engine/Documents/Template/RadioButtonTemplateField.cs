using System.Collections.Generic;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// A radio-button group; each option is a field of its own with its box.
    /// </summary>
    public class RadioButtonTemplateField : DocumentTemplateField
    {
        public IEnumerable<DocumentTemplateField> Options { get; set; }
    }
}
