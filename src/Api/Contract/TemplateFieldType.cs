/*
 * Value kinds of a template field, numbered 0 to 3, with Text as the default.
 */
namespace Groupdocs.Api.Contract
{
    public enum TemplateFieldType
    {
        Text = 0,
        Boolean = 1,
        Integer = 2,
        Binary = 3
    }
}
