/*
 * Converts form fields among three shapes: the editor's TemplateEditorField, the engine's
 * DocumentTemplateField and the API's TemplateField. Toward the engine,
 * ConvertToDocumentTemplateField maps the type in its own switch and turns hex or named color
 * strings into Color values through colorParser. Back toward the editor,
 * ConvertFromDocumentTemplateField relies on the static delegates fieldTypeConverter,
 * styleConverter and optionsConverter, the last calling ConvertOption for each radio option.
 * ConvertToTemplateField flattens an engine field into the API shape with a coarser value kind. No
 * converter keeps data between calls, so the public methods can be called in any order.
 */
using System;
using System.Drawing;
using System.Linq;
using Groupdocs.Api.Contract;
using Groupdocs.Engine.Documents;
using Rectangle = Groupdocs.Api.Contract.Rectangle;

namespace Groupdocs.Web.UI.Assembly.Helpers
{
    public static class DocumentFieldFactory
    {
        /// <summary>
        /// Null or empty text gives null. Otherwise every '#' is removed and the rest is tried as a
        /// hex integer: on success the original text gets one leading '#' if it lacks one and is
        /// read by ColorTranslator.FromHtml, so "FF0000" becomes "#FF0000" and then red; on
        /// failure, as with "Red" or a value too large for an int, the text goes to Color.FromName.
        /// </summary>
        private static Func<string, Color?> colorParser = (colorString) =>
            {
                if (string.IsNullOrEmpty(colorString))
                {
                    return default(Color?);
                }

                int parsed;
                if (int.TryParse(colorString.Replace("#", string.Empty), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out parsed))
                {
                    if (!colorString.StartsWith("#"))
                    {
                        colorString = "#" + colorString;
                    }

                    return System.Drawing.ColorTranslator.FromHtml(colorString);
                }
                else
                {
                    return Color.FromName(colorString);
                }
            };

        /// <summary>
        /// Maps each of the eight engine field types one-to-one onto its editor counterpart; any
        /// other value throws an ArgumentException with no message, which
        /// ConvertFromDocumentTemplateField lets reach its caller.
        /// </summary>
        private static Func<DocumentTemplateFieldType, TemplateEditorFieldType> fieldTypeConverter = (documentFieldType) =>
            {
                switch (documentFieldType)
                {
                    case DocumentTemplateFieldType.Checkbox:
                        return TemplateEditorFieldType.CheckBox;
                    case DocumentTemplateFieldType.Combobox:
                        return TemplateEditorFieldType.ComboBox;
                    case DocumentTemplateFieldType.Image:
                        return TemplateEditorFieldType.Image;
                    case DocumentTemplateFieldType.Listbox:
                        return TemplateEditorFieldType.ListBox;
                    case DocumentTemplateFieldType.RadioButton:
                        return TemplateEditorFieldType.RadioButton;
                    case DocumentTemplateFieldType.Signature:
                        return TemplateEditorFieldType.Signature;
                    case DocumentTemplateFieldType.Text:
                        return TemplateEditorFieldType.TextBox;
                    case DocumentTemplateFieldType.Other:
                        return TemplateEditorFieldType.Other;
                    default:
                        throw new ArgumentException();
                }
            };

        /// <summary>
        /// Only radio-button fields carry options: a null field or a field of any other class
        /// yields null, not an empty array. For a radio button, each entry of Options becomes a
        /// name and a box through ConvertOption.
        /// </summary>
        private static Func<DocumentTemplateField, TemplateEditorFieldOption[]> optionsConverter = (documentField) =>
            {
                if (documentField == null)
                {
                    return null;
                }

                var radioButtonTemplateField = documentField as RadioButtonTemplateField;
                if (radioButtonTemplateField == null)
                {
                    return null;
                }

                var options = radioButtonTemplateField.Options;
                return options.Select(ConvertOption).ToArray();
            };

        /// <summary>
        /// A null style gives null. Each set color becomes an HTML string through
        /// ColorTranslator.ToHtml, which colorParser can read back, while unset colors and
        /// alignment stay null; the alignment is cast between the two enums by numeric value.
        /// </summary>
        private static Func<DocumentTemplateField.DocumentTemplateFieldStyle, TemplateEditorFieldStyle> styleConverter = (style) =>
            {
                if (style == null)
                {
                    return null;
                }

                return new TemplateEditorFieldStyle
                {
                    FontName = style.FontName,
                    FontSize = style.FontSize,
                    BackgroundColor = style.BackgroundColor.HasValue ? ColorTranslator.ToHtml(style.BackgroundColor.Value) : null,
                    BorderColor = style.BorderColor.HasValue ? ColorTranslator.ToHtml(style.BorderColor.Value) : null,
                    Color = style.Color.HasValue ? ColorTranslator.ToHtml(style.Color.Value) : null,
                    BorderWidth = style.BorderWidth,
                    TextAlignment = style.TextAlignment.HasValue ? (TemplateEditorFieldAlignment?)style.TextAlignment.Value : null,
                };
            };

        /// <summary>
        /// Builds an engine field from an editor field: the rectangle becomes the Box, the type is
        /// mapped by the switch below, and the style is copied with colors parsed from strings.
        /// Unlike the reverse conversion, it reads neither the editor field's Options nor its
        /// IsTableMarker.
        /// </summary>
        public static DocumentTemplateField ConvertToDocumentTemplateField(TemplateEditorField field)
        {
            // A null Rect falls back to a default-constructed Rectangle, so building the Box below
            // never dereferences null.
            var parsedRect = field.Rect ?? new Rectangle();
            DocumentTemplateFieldType fieldType;
            switch (field.FieldType)
            {
                case TemplateEditorFieldType.CheckBox:
                    fieldType = DocumentTemplateFieldType.Checkbox;
                    break;
                case TemplateEditorFieldType.ComboBox:
                    fieldType = DocumentTemplateFieldType.Combobox;
                    break;
                case TemplateEditorFieldType.Image:
                    fieldType = DocumentTemplateFieldType.Image;
                    break;
                case TemplateEditorFieldType.ListBox:
                    fieldType = DocumentTemplateFieldType.Listbox;
                    break;
                case TemplateEditorFieldType.RadioButton:
                    fieldType = DocumentTemplateFieldType.RadioButton;
                    break;
                case TemplateEditorFieldType.Signature:
                    fieldType = DocumentTemplateFieldType.Signature;
                    break;
                case TemplateEditorFieldType.TextBox:
                    fieldType = DocumentTemplateFieldType.Text;
                    break;
                case TemplateEditorFieldType.Other:
                    fieldType = DocumentTemplateFieldType.Other;
                    break;
                // Every listed editor type maps one-to-one; any other value stops the conversion
                // with an ArgumentException before an engine field is built.
                default:
                    throw new ArgumentException("Unknown TemplateEditorFieldType");
            }

            // Created even when the editor field has no style, so the engine field's Style is
            // never null; its members then keep whatever the style's constructor gives them.
            var fieldStyle = new DocumentTemplateField.DocumentTemplateFieldStyle();
            if (field.Style != null)
            {
                fieldStyle.FontName = field.Style.FontName;
                fieldStyle.FontSize = field.Style.FontSize;
                fieldStyle.BorderWidth = field.Style.BorderWidth;
                // Each color goes through colorParser, so "#00FF00", "00FF00" and "Lime" all yield
                // a color, while null or empty text leaves the color unset.
                fieldStyle.BackgroundColor = colorParser(field.Style.BackgroundColor);
                fieldStyle.BorderColor = colorParser(field.Style.BorderColor);
                fieldStyle.Color = colorParser(field.Style.Color);
                // The alignment is cast by numeric value, so the editor and engine alignment enums
                // must keep matching values for each member.
                fieldStyle.TextAlignment = field.Style.TextAlignment.HasValue ? (DocumentTemplateFieldAlignment?)field.Style.TextAlignment.Value : null;
            }

            // IsRequired is fixed at true and MaxLength at 0 for every field built here, whatever
            // the source held; the Box takes the rectangle's X, Y, Width and Height in that order.
            var documentTemplateField = new DocumentTemplateField
                                            {
                                                AcceptableValues = field.AcceptableValues,
                                                Box = new System.Drawing.RectangleF(parsedRect.X, parsedRect.Y, parsedRect.Width, parsedRect.Height),
                                                FieldTypeEnum = fieldType,
                                                IsRequired = true,
                                                MaxLength = 0,
                                                Name = field.Name,
                                                PageNumber = field.PageNumber,
                                                SelectionLength = field.SelectionLength,
                                                SelectionPosition = field.SelectionPosition,
                                                Style = fieldStyle,
                                                TableNumber = field.TableNumber,
                                                TableRowNumber = field.TableRowNumber,
                                                TableCellNumber = field.TableCellNumber,
                                            };
            return documentTemplateField;
        }

        /// <summary>
        /// Builds an editor field from an engine field through the three delegates. IsTableMarker
        /// is true when the field starts or ends a table, Options is filled only for radio buttons,
        /// and an engine type outside the mapped eight makes fieldTypeConverter throw
        /// ArgumentException.
        /// </summary>
        public static TemplateEditorField ConvertFromDocumentTemplateField(DocumentTemplateField field)
        {
            var templateEditorField = new TemplateEditorField
                                          {
                                              Name = field.Name,
                                              PageNumber = field.PageNumber,
                                              Rect = new Rectangle(field.Box.X, field.Box.Y, field.Box.Width, field.Box.Height),
                                              FieldType = fieldTypeConverter(field.FieldTypeEnum),
                                              AcceptableValues = field.AcceptableValues,
                                              SelectionPosition = field.SelectionPosition,
                                              SelectionLength = field.SelectionLength,
                                              Style = styleConverter(field.Style),
                                              IsTableMarker = field.IsTableStartField || field.IsTableEndField,
                                              Options = optionsConverter(field),
                                              TableNumber = field.TableNumber,
                                              TableRowNumber = field.TableRowNumber,
                                              TableCellNumber = field.TableCellNumber
                                          };
            return templateEditorField;
        }

        /// <summary>
        /// Flattens an engine field into the API TemplateField: Type keeps the engine field's own
        /// FieldType value, FieldType gets a coarse value kind from the local switch, ParentTable
        /// is carried over as RegionName, and IsRequired and MaxLength are copied as stored.
        /// </summary>
        public static TemplateField ConvertToTemplateField(DocumentTemplateField field)
        {
            // Checkbox becomes Boolean, the three choice types Integer, Image Binary, and every
            // other type, including Text, Signature and Other, Text; unlike fieldTypeConverter
            // this switch never throws.
            Func<DocumentTemplateFieldType, TemplateFieldType> convertFuncion = (fieldType) =>
                {
                    switch (fieldType)
                    {
                        case DocumentTemplateFieldType.Checkbox:
                            return TemplateFieldType.Boolean;
                        case DocumentTemplateFieldType.Combobox:
                        case DocumentTemplateFieldType.Listbox:
                        case DocumentTemplateFieldType.RadioButton:
                            return TemplateFieldType.Integer;
                        case DocumentTemplateFieldType.Image:
                            return TemplateFieldType.Binary;
                        default:
                            return TemplateFieldType.Text;
                    }
                };

            var parsedRect = field.Box;
            var newTemplateField = new TemplateField
            {
                Name = field.Name,
                PageNumber = field.PageNumber,
                Rect = new Rectangle(parsedRect.X, parsedRect.Y, parsedRect.Width, parsedRect.Height),
                IsRequired = field.IsRequired,
                MaxLength = field.MaxLength,
                Type = field.FieldType,
                FieldType = convertFuncion(field.FieldTypeEnum),
                AcceptableValues = field.AcceptableValues,
                SelectionPosition = field.SelectionPosition,
                SelectionLength = field.SelectionLength,
                IsTableStartField = field.IsTableStartField,
                IsTableEndField = field.IsTableEndField,
                RegionName = field.ParentTable,
            };

            return newTemplateField;
        }

        /// <summary>
        /// Keeps only the option field's name and its box, copied into a Rectangle as X, Y, Width
        /// and Height.
        /// </summary>
        private static TemplateEditorFieldOption ConvertOption(DocumentTemplateField documentField)
        {
            var convertedField = new TemplateEditorFieldOption
                                     {
                                         Name = documentField.Name,
                                         Rect = new Rectangle(documentField.Box.X, documentField.Box.Y, documentField.Box.Width, documentField.Box.Height)
                                     };
            return convertedField;
        }
    }
}
