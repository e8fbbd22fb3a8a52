namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// The fields and words found in a template.
    /// </summary>
    public class DocumentTemplateResult
    {
        public DocumentTemplateField[] Fields { get; set; }

        public DocumentTemplateWord[] Words { get; set; }
    }
}
