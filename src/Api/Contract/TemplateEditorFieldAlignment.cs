namespace Groupdocs.Api.Contract
{
    /// <summary>
    /// Cast by number to and from the engine's DocumentTemplateFieldAlignment, so both keep the
    /// same values.
    /// </summary>
    public enum TemplateEditorFieldAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }
}
