namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// A word of a template and the position of its first character in the document's text.
    /// </summary>
    public class DocumentTemplateWord
    {
        public int Position { get; set; }

        public string Value { get; set; }
    }
}
