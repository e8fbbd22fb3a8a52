/*
 * Builds small Word documents in memory from lines of markup and reads saved documents back as
 * plain text, so tests can state templates and expected output as strings. Para parses one line
 * into runs, page breaks and merge fields. Field and Mark assemble complex fields, nesting one
 * inside another for IF. Text keeps only visible text and field results.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Enterprise.Tests.Words
{
    /// <summary>
    /// Makes small .docx templates: each line is a paragraph, or a table row when it starts with '|'
    /// (cells split by '|'). {Name} is a complex MERGEFIELD, [Name] a simple one, &lt;Name=v?yes:no&gt; an IF
    /// around a MERGEFIELD, ^ a page break.
    /// </summary>
    static class Docx
    {
        public static byte[] Make(params string[] lines)
        {
            using (var ms = new MemoryStream())
            {
                using (var doc = WordprocessingDocument.Create(ms, WordprocessingDocumentType.Document))
                {
                    var body = new Body();
                    // Consecutive '|' lines add rows to this table; a plain line resets it, so '|'
                    // lines with text between them make two tables.
                    Table table = null;
                    foreach (var line in lines)
                    {
                        if (!line.StartsWith("|"))
                        {
                            table = null;
                            body.Append(Para(line));
                            continue;
                        }
                        if (table == null)
                            body.Append(table = new Table());
                        // The leading '|' is dropped and the rest split on '|', so "|a|b" gives
                        // cells a and b; a trailing '|' adds an empty cell.
                        table.Append(new TableRow(line.Substring(1).Split('|').Select(c => new TableCell(Para(c)))));
                    }
                    doc.AddMainDocumentPart().Document = new Document(body);
                }
                // The package writes its parts when disposed, so the bytes are read only after the
                // inner using has closed.
                return ms.ToArray();
            }
        }

        static Run Mark(FieldCharValues type) => new Run(new FieldChar { FieldCharType = type });

        /// <summary>
        /// Order: begin mark, instruction, any inner runs (a nested field, for IF), separate mark,
        /// result text, end mark.
        /// </summary>
        static Run[] Field(string code, Run[] inner, string result) => new[] { Mark(FieldCharValues.Begin), new Run(new FieldCode(code)) }
            .Concat(inner).Concat(new[] { Mark(FieldCharValues.Separate), new Run(new Text(result)), Mark(FieldCharValues.End) }).ToArray();

        static Paragraph Para(string text)
        {
            var p = new Paragraph();
            // A bracket that doesn't complete its pattern matches no alternative and is dropped;
            // "Dear {Name} hi" gives text "Dear ", a field shown as «Name», then " hi".
            foreach (Match m in Regex.Matches(text, @"\{([^}]+)\}|\[([^\]]+)\]|<(\w+)=(\w+)\?(\w+):(\w+)>|\^|[^{\[<^]+"))
            {
                if (m.Groups[1].Success)
                    p.Append(Field(" MERGEFIELD " + m.Groups[1].Value + " \\* MERGEFORMAT ", new Run[0], "«" + m.Groups[1].Value + "»"));
                else if (m.Groups[2].Success)
                    p.Append(new SimpleField(new Run(new Text("«" + m.Groups[2].Value + "»"))) { Instruction = " MERGEFIELD " + m.Groups[2].Value + " " });
                else if (m.Groups[3].Success)
                    p.Append(Field(" IF ", Field(" MERGEFIELD " + m.Groups[3].Value + " ", new Run[0], "«" + m.Groups[3].Value + "»")
                        .Concat(new[] { new Run(new FieldCode(string.Format(" = \"{0}\" \"{1}\" \"{2}\" ", m.Groups[4], m.Groups[5], m.Groups[6]))) }).ToArray(), "?"));
                else if (m.Value == "^")
                    p.Append(new Run(new Break { Type = BreakValues.Page }));
                else
                    p.Append(new Run(new Text(m.Value) { Space = SpaceProcessingModeValues.Preserve }));
            }
            return p;
        }

        /// <summary>The text of a saved document, one line per paragraph; pictures show as #.</summary>
        public static string Text(Stream docx)
        {
            docx.Position = 0;
            // Cell paragraphs are included, one line each; instructions sit in FieldCode, not
            // Text, so only field results show.
            using (var doc = WordprocessingDocument.Open(docx, false))
                return string.Join("\n", doc.MainDocumentPart.Document.Body.Descendants<Paragraph>()
                    .Select(p => string.Concat(p.Descendants().Select(e => e is Text ? ((Text)e).Text : e is Drawing ? "#" : ""))));
        }
    }
}
