/*
 * Checks the Words template operation on documents built by Docx: listing a template's fields and
 * words, and merging from a DataSet, XML streams or DataTables. Tests call Perform before
 * GetOperationResult and compare saved output as text. The last test covers input the operation
 * doesn't handle.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Groupdocs.Common;
using Groupdocs.Engine.Documents;
using WelletraApp.Core.Common.Operations.Words.Template;
using Xunit;

namespace Enterprise.Tests.Words
{
    public class WordsTemplateOperationTests
    {
        /// <summary>
        /// Serves as the Photo value merged into an image field and as a document opened as an
        /// image.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        static IDocument Template(params string[] lines)
        {
            return DocumentsFactory.CreateDocument(new MemoryStream(Docx.Make(lines)), DocumentType.Words, ".docx");
        }

        static string Text(IDocument document)
        {
            // Docx.Text rewinds this stream before reading; the cast fails for non-Words
            // documents.
            var ms = new MemoryStream();
            ((WordsDocument)document).GetDocument().Save(ms);
            return Docx.Text(ms);
        }

        static DataTable Table(string name, string[] columns, params object[][] rows)
        {
            var table = new DataTable(name);
            foreach (var c in columns)
                table.Columns.Add(c, c == "Photo" ? typeof(byte[]) : typeof(string));
            foreach (var r in rows)
                table.Rows.Add(r);
            return table;
        }

        [Fact]
        public void TemplateResultListsFieldsWithRegionsAndWords()
        {
            var template = Template("Dear {Name} hi", "{TableStart:Items}", "{Item} [Image:Photo]", "{TableEnd:Items}", "^Bye {Name}");

            var result = new AsposeWordsDataSorceTemplateOperation(template, new DataSet()).GetTemplateResult();

            // Region markers report the region name, and the image field only the part after
            // "Image:".
            Assert.Equal(new[] { "Name", "Items", "Item", "Photo", "Items" }, result.Fields.Select(f => f.Name));
            Assert.Equal(new[] { "Text", "Text", "Text", "Image", "Text" }, result.Fields.Select(f => f.FieldType));
            Assert.True(result.Fields[1].IsTableStartField && result.Fields[4].IsTableEndField && !result.Fields[2].IsTableStartField);
            // Region data runs from the start marker through the end marker; outside, it is null
            // and 0.
            Assert.Equal(new[] { null, "Items", "Items", "Items", "Items" }, result.Fields.Select(f => f.ParentTable));
            Assert.Equal(new[] { 0, 1, 1, 1, 1 }, result.Fields.Select(f => f.TableNumber));
            // Positions fit counting fields as their «…» text and one character per paragraph end
            // and page break: 15+19+21+17 puts the break at 72, Bye at 73.
            Assert.Equal(new[] { "Dear@0", "hi@12", "Bye@73" }, result.Words.Select(w => w.Value + "@" + w.Position));
            Assert.Equal(5, result.Fields[0].SelectionPosition);
            Assert.Equal(6, result.Fields[0].SelectionLength);
        }

        [Fact]
        public void DataSetMergesRegionsPerRowImagesAsFieldsAndDropsUnusedRegions()
        {
            var template = Template("To {Name} [Image:Photo]", "{TableStart:Items}", "- {Item}", "{TableEnd:Items}",
                "|{TableStart:Lines}{Code}|{Qty}{TableEnd:Lines}", "{TableStart:Notes}note {Text}{TableEnd:Notes}", "end");
            var data = new DataSet();
            data.Tables.Add(Table("Items", new[] { "Item" }, new object[] { "pen" }, new object[] { "ink" }));
            data.Tables.Add(Table("Lines", new[] { "Code", "Qty" }, new object[] { "A", "1" }, new object[] { "B", "2" }));
            // IMAGES feeds Name and Photo outside any region; the picture shows as #.
            data.Tables.Add(Table("IMAGES", new[] { "Name", "Photo" }, new object[] { "Ann", Png }));
            var operation = new AsposeWordsDataSorceTemplateOperation(template, data);

            operation.Perform();

            var result = operation.GetOperationResult();
            Assert.Single(result);
            // Marker paragraphs stay as empty lines repeated per Items row; each Lines row adds a
            // table row, one line per cell; Notes, having no data, vanishes without an empty line.
            Assert.Equal("To Ann #\n\n- pen\n\n\n- ink\n\nA\n1\nB\n2\nend", Text(result[0]));
            // The template itself stays unmerged.
            Assert.Equal("To «Name» «Image:Photo»", Text(template).Split('\n')[0]);
        }

        [Fact]
        public void XmlStreamsAreReadIntoOneDataSet()
        {
            // Repeated Items elements become rows of an Items table.
            var xml = new MemoryStream(global::System.Text.Encoding.UTF8.GetBytes("<Data><Items><Item>pen</Item></Items><Items><Item>ink</Item></Items></Data>"));
            var operation = new AsposeWordsDataSorceTemplateOperation(Template("|{TableStart:Items}{Item}{TableEnd:Items}"), new Stream[] { xml });

            operation.Perform();

            Assert.Equal("pen\nink", Text(operation.GetOperationResult().Single()));
        }

        [Fact]
        public void DataTablesGiveOneDocumentPerRowOfTheFirstTable()
        {
            var template = Template("Hi {Name} [City]^", "<Name=Ann?yes:no>{Other}");
            var operation = new AsposeWordsDataSorceTemplateOperation(template, new[]
            {
                Table("People", new[] { "Name", "City" }, new object[] { "Ann", "Oslo" }, new object[] { "Bob", DBNull.Value }),
                Table("Ignored", new[] { "Other" }, new object[] { "x" })
            });

            operation.Perform();

            var result = operation.GetOperationResult();
            // One document per People row; DBNull leaves City empty, hence "Hi Bob ". The second
            // table is unused, so «Other» stays a merge field.
            Assert.Equal(new[] { "Hi Ann Oslo\nyes«Other»", "Hi Bob \nno«Other»" }, result.Select(Text));
            Assert.Equal(new[] { "Other" }, ((WordsDocument)result[1]).GetDocument().MailMerge.GetFieldNames());
        }

        [Fact]
        public void BadInputKeepsEmptyResults()
        {
            var notWords = DocumentsFactory.CreateDocument(new MemoryStream(Png), DocumentType.Image, ".png");
            // A non-Words document gives no fields and null Words.
            var template = new AsposeWordsDataSorceTemplateOperation(notWords, new DataSet()).GetTemplateResult();
            Assert.Empty(template.Fields);
            Assert.Null(template.Words);

            var noTables = new AsposeWordsDataSorceTemplateOperation(Template("{Name}"), new DataTable[0]);
            noTables.Perform();
            Assert.Empty(noTables.GetOperationResult());

            var wrongKind = new AsposeWordsDataSorceTemplateOperation(notWords, new DataSet());
            wrongKind.Perform();
            Assert.Empty(wrongKind.GetOperationResult());
        }
    }
}
