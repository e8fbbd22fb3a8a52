namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// Same values as the template editor's alignment, which is cast to and from this one by number.
    /// </summary>
    public enum DocumentTemplateFieldAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}
