/*
 * Fills Word templates by mail merge and lists the merge fields and words that a template
 * contains. GetTemplateResult prepares and parses the template, then turns the parsed words and
 * fields into API objects. Perform picks one of two paths: with a DataSet it merges every table
 * into a single clone of the template, and otherwise it builds one clone for each row of the first
 * data table. Both paths publish through SetOperationResult and publish an empty array if anything
 * throws. Each clone gets its own image-merge callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Groupdocs.Engine.Documents;
using Aspose.Words;
using Aspose.Words.Fields;
using Field = Groupdocs.Engine.Documents.DocumentTemplateField;
using Word = Groupdocs.Engine.Documents.DocumentTemplateWord;
using System.Data;
using Aspose.Words.Reporting;

namespace WelletraApp.Core.Common.Operations.Words.Template
{
    partial class AsposeWordsDataSorceTemplateOperation : AsposeWordsDocumentTemplateOperation
    {

        public AsposeWordsDataSorceTemplateOperation(Groupdocs.Engine.Documents.IDocument doc, System.IO.Stream[] streams)
            : base(doc, streams)
        {
        }

        /// <summary>
        /// Perform takes the DataSet path whenever GetDataSet returns a non-null value.
        /// </summary>
        public AsposeWordsDataSorceTemplateOperation(Groupdocs.Engine.Documents.IDocument doc, System.Data.DataSet ds)
            : base(doc, ds)
        {
        }

        public AsposeWordsDataSorceTemplateOperation(Groupdocs.Engine.Documents.IDocument doc, System.Data.DataTable[] dt)
            : base(doc, dt)
        {
        }

        /// <summary>
        /// The cast fails for anything that is not a WordsDocument and lands in the catch. Any
        /// failure yields a result with an empty Fields array and no Words assigned.
        /// </summary>
        public override DocumentTemplateResult GetTemplateResult()
        {
            try
            {
                var document = ((Groupdocs.Engine.Documents.WordsDocument)GetDocument()).GetDocument();
                return GetAllRegisterFieldsAndWords(document, true);
            }
            catch (System.Exception e)
            {
                DocumentTemplateResult result = new DocumentTemplateResult();
                result.Fields = new Field[0];
                return result;
            }
        }

        static Field[] ToFields(IEnumerable<string> names)
        {
            return names.Select(ToField).ToArray();
        }

        /// <summary>
        /// Each name becomes a required field.
        /// </summary>
        static Field[] ToReaderFields(IEnumerable<string> names)
        {
            return names.Select(ToReaderField).ToArray();
        }
                
        /// <summary>
        /// Builds one required Field for each name that MailMerge.GetFieldNames returns, in that
        /// order.
        /// </summary>
        static DocumentTemplateResult GetAllRegisterFields(Document doc, bool onlyRequired)
        {
            DocumentBuilder existBuilder = new DocumentBuilder(doc);
            string[] fieldNames = doc.MailMerge.GetFieldNames();
            int regionCounter = 1;
            var fields = fieldNames.Select(name =>
            {
                Field field = new Field();
                field.Name = name;
                field.IsRequired = true;
                
                return field;
               
            }).Where(field => field != null).ToArray();

            DocumentTemplateResult result = new DocumentTemplateResult();
            result.Fields = fields;
            return result;
        }

        /// <summary>
        /// Prepare runs before Parse, so the parse sees the prepared document. One builder is
        /// shared by every CreateField call.
        /// </summary>
        static DocumentTemplateResult GetAllRegisterFieldsAndWords(Document doc, bool onlyRequired)
        {
            DocumentBuilder builder = new DocumentBuilder(doc);
            doc.MailMerge.GetFieldNames();
            WordsDocumentPreparer.Prepare(doc);
            ParsedWordsDocument parsed = WordsDocumentParser.Parse(doc);
            IList<ParsedField> fieldInfos = parsed.GetFields();

            DocumentTemplateResult result = new DocumentTemplateResult();
            result.Words = parsed.GetWords().Select(ToApi).ToArray();
            // Passed by ref so CreateField advances one shared counter across all fields. Any null
            // that CreateField returns is dropped by IsPresent.
            int regionCounter = 1;
            result.Fields = fieldInfos.Select(info => CreateField(info, doc, builder, ref regionCounter, onlyRequired)).Where(IsPresent).ToArray();

            return result;
        }

        public override void Perform()
        {
            if (GetDataSet() != null)
                PerformWithDataSet();
            else
                PerformWithDataTables();
        }

        /// <summary>
        /// Merges into a clone, so the template itself stays unchanged. RemoveUnusedRegions is set
        /// before any Execute, so regions that no table fills are dropped. Tables are merged in
        /// DataSet order.
        /// </summary>
        private void PerformWithDataSet()
        {
            try
            {
                var template = (Groupdocs.Engine.Documents.WordsDocument)GetDocument();

                var documentsResult = new List<Groupdocs.Engine.Documents.WordsDocument>();

                Groupdocs.Engine.Documents.WordsDocument cdoc = (Groupdocs.Engine.Documents.WordsDocument)template.Clone();
                cdoc.GetDocument().MailMerge.CleanupOptions = Aspose.Words.Reporting.MailMergeCleanupOptions.RemoveUnusedRegions;
                cdoc.GetDocument().MailMerge.FieldMergingCallback = new HandleMergeImageFieldFromBlob();
                foreach (var table in GetDataSet().Tables)
                {
                    // A table named "Images", in any letter case, is merged with Execute. Every
                    // other table goes through ExecuteWithRegions, which binds it to the region
                    // named after the table.
                    if (((System.Data.DataTable)table).TableName.Equals("Images", StringComparison.OrdinalIgnoreCase))
                    {
                        cdoc.GetDocument().MailMerge.Execute((System.Data.DataTable)table);
                    }
                    else
                    {
                        cdoc.GetDocument().MailMerge.ExecuteWithRegions((System.Data.DataTable)table);
                    }
                }
                // This path always produces a one-element array.
                documentsResult.Add(cdoc);
                SetOperationResult(documentsResult.ToArray());
            }
            catch (System.Exception e)
            {
                // A failure discards any partial merge and publishes an empty array.
                SetOperationResult(new Groupdocs.Engine.Documents.IDocument[0]);
                return;
            }
        }

        private void PerformWithDataTables()
        {
            try
            {
                var template = (Groupdocs.Engine.Documents.WordsDocument)GetDocument();

                var documentsResult = new List<Groupdocs.Engine.Documents.WordsDocument>();


                // Only the first table is used. A null or empty array throws and ends in the
                // catch.
                System.Data.DataTable[] tables = GetDataSourceValue();
                DataTable dt = tables[0];
                Groupdocs.Engine.Documents.WordsDocument clone;

                // Each row gets its own clone in row order, so 3 rows give 3 documents. An empty
                // table gives an empty array, which looks the same as a failure.
                foreach (DataRow dr in dt.Rows)
                {
                    clone = (Groupdocs.Engine.Documents.WordsDocument)template.Clone();
                    clone.GetDocument().MailMerge.FieldMergingCallback = new HandleMergeImageFieldFromBlob();
                    clone.GetDocument().MailMerge.CleanupOptions = Aspose.Words.Reporting.MailMergeCleanupOptions.RemoveContainingFields;
                    clone.GetDocument().MailMerge.Execute(dr);
                    // Runs after the merge, so fields that depend on merged values are recomputed.
                    clone.GetDocument().UpdateFields();
                    documentsResult.Add(clone);
                }


                SetOperationResult(documentsResult.ToArray());
            }
            catch (System.Exception e)
            {
                SetOperationResult(new Groupdocs.Engine.Documents.IDocument[0]);
                return;
            }
        }

         /// <summary>
         /// Sets only the name; every other property keeps its default.
         /// </summary>
         static Field ToField(String name)
         {
             Field field = new Field();
             field.Name = name;

             return field;
         }

         /// <summary>
         /// True for any non-null field, whatever its IsRequired value.
         /// </summary>
         static bool IsRequired(Field f)
         {
             return f != null;
         }


         static Field ToReaderField(String name)
         {
             Field field = new Field();
             field.Name = name;
             field.IsRequired = true;

             Groupdocs.Engine.Documents.DocumentTemplateFieldType type = DocumentTemplateFieldType.Text;

             // The prefix check is case-sensitive: "imageLogo" becomes Image, while "Image1" stays
             // Text.
             if (name.StartsWith("image"))
             {
                 type = DocumentTemplateFieldType.Image;
             }

             field.FieldTypeEnum = type;
             field.FieldType = type.ToString();

             return field;
         }

        /// <summary>
        /// Used as the filter that drops null results from CreateField.
        /// </summary>
        static bool IsPresent(Field f)
        {
            return f != null;
        }

        /// <summary>
        /// Copies only the position and the text of the parsed word.
        /// </summary>
        static Groupdocs.Engine.Documents.DocumentTemplateWord ToApi(ParsedWord word)
        {

            var apiWord = new Word();
            apiWord.Position = word.GetPosition();
            apiWord.Value = word.GetText();


            return apiWord;
        }

        private sealed partial class HandleMergeImageFieldFromBlob : IFieldMergingCallback
        {
            private DocumentBuilder builder;

            /// <summary>
            /// A new instance is created for every cloned document, so builder state is never
            /// shared between clones.
            /// </summary>
            public HandleMergeImageFieldFromBlob()
            {
            }
        }
    }
}
