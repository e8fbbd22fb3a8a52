// Stands in for the document engine's Words template parser: finds the merge fields (with their
// TableStart/TableEnd regions) and the words of a Words document, over the Aspose.Words stand-in.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Aspose.Words.Fields;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using WordsDocumentModel = Aspose.Words.Document;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// Readies a template for parsing.
    /// </summary>
    public static class WordsDocumentPreparer
    {
        /// <summary>
        /// Drops the proofing marks, which split the words of a paragraph.
        /// </summary>
        public static void Prepare(WordsDocumentModel doc)
        {
            foreach (var mark in doc.Body.Descendants<ProofError>().ToList())
                mark.Remove();
        }
    }

    /// <summary>
    /// Reads the merge fields and words of a template. Positions count the characters of the document's
    /// text (field results included, field codes not, one character per paragraph end); pages start at 1.
    /// </summary>
    public static class WordsDocumentParser
    {
        private const string StartPrefix = "TableStart:";
        private const string EndPrefix = "TableEnd:";
        private const string ImagePrefix = "Image:";

        public static ParsedWordsDocument Parse(WordsDocumentModel doc)
        {
            var body = doc.Body;
            var mergeFields = FieldMergeField.Scan(new[] { body }).Where(f => f.FieldName != null).ToList();
            var starts = mergeFields.ToDictionary(f => f.First);
            var owned = new HashSet<OpenXmlElement>(mergeFields.SelectMany(f => f.Nodes));
            var result = new ParsedWordsDocument();
            var regions = new Stack<string>();
            var seen = new HashSet<string>();
            int position = 0, page = 1;
            var word = new StringBuilder();
            int wordStart = 0;
            bool firstParagraph = true;
            foreach (var paragraph in body.Descendants<Paragraph>())
            {
                var properties = paragraph.ParagraphProperties;
                // Pages advance only at explicit breaks: page-break-before, page breaks and
                // non-continuous section ends. Text that flows past the end of a page without a
                // break keeps the same page number, where a laid-out Words document would move on
                // to the next page.
                if (!firstParagraph && properties != null && properties.PageBreakBefore != null)
                    page++;
                firstParagraph = false;
                foreach (var e in paragraph.Descendants())
                {
                    FieldMergeField field;
                    if (starts.TryGetValue(e, out field))
                    {
                        Flush(result, word, wordStart);
                        var parsed = ToParsedField(field.FieldName, regions);
                        parsed.Position = position;
                        parsed.Length = field.ResultText.Length;
                        parsed.PageNumber = page;
                        parsed.IsRepeated = !seen.Add((parsed.RegionName + "|" + parsed.IsRegionStart + parsed.IsRegionEnd + "|" + parsed.Name).ToLowerInvariant());
                        var cell = field.First.Ancestors<TableCell>().FirstOrDefault();
                        if (cell != null)
                        {
                            var row = (TableRow)cell.Parent;
                            parsed.TableCellNumber = row.Elements<TableCell>().ToList().IndexOf(cell);
                            parsed.TableRowNumber = row.Parent.Elements<TableRow>().ToList().IndexOf(row);
                        }
                        result.Fields.Add(parsed);
                        position += parsed.Length;
                        continue;
                    }
                    var text = e as Text;
                    if (text != null && !owned.Contains(e.Parent) && !e.Ancestors<SimpleField>().Any())
                    {
                        foreach (char c in text.Text)
                        {
                            if (char.IsWhiteSpace(c))
                                Flush(result, word, wordStart);
                            else
                            {
                                if (word.Length == 0)
                                    wordStart = position;
                                word.Append(c);
                            }
                            position++;
                        }
                    }
                    else if (e is TabChar || e is Break)
                    {
                        Flush(result, word, wordStart);
                        position++;
                        var br = e as Break;
                        if (br != null && br.Type != null && br.Type.Value == BreakValues.Page)
                            page++;
                    }
                }
                Flush(result, word, wordStart);
                position++;
                var section = properties != null ? properties.GetFirstChild<SectionProperties>() : null;
                if (section != null && (section.GetFirstChild<SectionType>() == null || section.GetFirstChild<SectionType>().Val.Value != SectionMarkValues.Continuous))
                    page++;
            }
            return result;
        }

        private static ParsedField ToParsedField(string name, Stack<string> regions)
        {
            var field = new ParsedField();
            if (name.StartsWith(StartPrefix, System.StringComparison.OrdinalIgnoreCase))
            {
                field.Name = field.RegionName = name.Substring(StartPrefix.Length);
                field.IsRegionStart = true;
                regions.Push(field.Name);
            }
            else if (name.StartsWith(EndPrefix, System.StringComparison.OrdinalIgnoreCase))
            {
                field.Name = field.RegionName = name.Substring(EndPrefix.Length);
                field.IsRegionEnd = true;
                if (regions.Count > 0)
                    regions.Pop();
            }
            else
            {
                field.IsImage = name.StartsWith(ImagePrefix, System.StringComparison.OrdinalIgnoreCase);
                field.Name = field.IsImage ? name.Substring(ImagePrefix.Length) : name;
                field.RegionName = regions.Count > 0 ? regions.Peek() : null;
            }
            return field;
        }

        private static void Flush(ParsedWordsDocument result, StringBuilder word, int start)
        {
            if (word.Length == 0)
                return;
            result.Words.Add(new ParsedWord(word.ToString(), start));
            word.Length = 0;
        }
    }

    /// <summary>
    /// The merge fields and words of a template, in document order.
    /// </summary>
    public class ParsedWordsDocument
    {
        internal readonly List<ParsedField> Fields = new List<ParsedField>();
        internal readonly List<ParsedWord> Words = new List<ParsedWord>();

        public IList<ParsedField> GetFields()
        {
            return Fields;
        }

        public IEnumerable<ParsedWord> GetWords()
        {
            return Words;
        }
    }

    /// <summary>
    /// A merge field of a template. Name has no Image:/TableStart:/TableEnd: prefix; RegionName is the
    /// region the field starts, ends or lies in.
    /// </summary>
    public class ParsedField
    {
        public string Name { get; set; }
        public string RegionName { get; set; }
        public bool IsRegionStart { get; set; }
        public bool IsRegionEnd { get; set; }
        public bool IsImage { get; set; }
        /// <summary>True when the same field came earlier in the same region.</summary>
        public bool IsRepeated { get; set; }
        public int Position { get; set; }
        public int Length { get; set; }
        public int PageNumber { get; set; }
        public int TableRowNumber { get; set; }
        public int TableCellNumber { get; set; }
    }

    public class ParsedWord
    {
        private readonly string _text;
        private readonly int _position;

        public ParsedWord(string text, int position)
        {
            _text = text;
            _position = position;
        }

        public int GetPosition()
        {
            return _position;
        }

        public string GetText()
        {
            return _text;
        }
    }
}
