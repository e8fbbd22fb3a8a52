/*
 * Names eight template field kinds, with fixed numeric values 0 to 7.
 */
namespace Groupdocs.Api.Contract
{
    public enum TemplateEditorFieldType
	{
		TextBox = 0,
		CheckBox = 1,
		ComboBox = 2,
		ListBox = 3,
		RadioButton = 4,
		Signature = 5,
		Image = 6,
		Other = 7
	}
}
