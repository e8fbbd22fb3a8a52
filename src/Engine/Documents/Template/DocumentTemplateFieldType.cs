/*
 * Kinds of template fields, with Other for any kind not listed.
 */
namespace Groupdocs.Engine.Documents
{
    public enum DocumentTemplateFieldType
    {
        Text,
        Image,
        Checkbox,
        Combobox,
        Listbox,
        RadioButton,
        Signature,
        Other
    }
}
