using System;
using System.IO;
using Aspose.Words;
using Aspose.Words.Reporting;
using Groupdocs.Engine.Documents;
using Field = Groupdocs.Engine.Documents.DocumentTemplateField;

namespace WelletraApp.Core.Common.Operations.Words.Template
{
    public partial class AsposeWordsDataSorceTemplateOperation
    {
        /// <summary>
        /// A parsed merge field as a template field. Regions are numbered from regionCounter in order:
        /// the start, the fields inside and the end of a region share its number. A field met again in
        /// the same region is not required, and is left out (null) when only required fields are asked for.
        /// </summary>
        static Field CreateField(ParsedField info, Document doc, DocumentBuilder builder, ref int regionCounter, bool onlyRequired)
        {
            if (onlyRequired && info.IsRepeated)
            {
                return null;
            }

            DocumentTemplateFieldType type = info.IsImage ? DocumentTemplateFieldType.Image : DocumentTemplateFieldType.Text;
            Field field = new Field();
            field.Name = info.Name;
            field.IsRequired = !info.IsRepeated;
            field.FieldTypeEnum = type;
            field.FieldType = type.ToString();
            field.PageNumber = info.PageNumber;
            field.SelectionPosition = info.Position;
            field.SelectionLength = info.Length;
            field.TableRowNumber = info.TableRowNumber;
            field.TableCellNumber = info.TableCellNumber;
            field.ParentTable = info.RegionName;
            field.IsTableStartField = info.IsRegionStart;
            field.IsTableEndField = info.IsRegionEnd;
            if (info.RegionName != null)
            {
                field.TableNumber = info.IsRegionEnd ? regionCounter++ : regionCounter;
            }

            return field;
        }

        private sealed partial class HandleMergeImageFieldFromBlob
        {
            /// <summary>
            /// Other values go in as text.
            /// </summary>
            void IFieldMergingCallback.FieldMerging(FieldMergingArgs args)
            {
                args.Text = Convert.ToString(args.FieldValue);
            }

            /// <summary>
            /// An image field takes its bytes (a blob column) as the picture.
            /// </summary>
            void IFieldMergingCallback.ImageFieldMerging(ImageFieldMergingArgs args)
            {
                byte[] bytes = args.FieldValue as byte[];
                if (bytes != null)
                {
                    args.ImageStream = new MemoryStream(bytes);
                }
            }
        }
    }
}
