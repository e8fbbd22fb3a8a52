/*
 * Builds and reads small Word documents for the web tests. Write turns each line into one
 * paragraph and splits out every bracketed name as a MERGEFIELD simple field, whose visible text
 * is the name in guillemets. Text opens a file read-only and returns the concatenated text of its
 * body.
 */
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Enterprise.Tests.Web
{
    /// <summary>Writes a .docx with one paragraph per line: plain text, and a merge field for each [Name].</summary>
    public static class Docx
    {
        public static void Write(string path, params string[] lines)
        {
            using (var document = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
            {
                var body = new Body();
                foreach (var line in lines)
                {
                    var paragraph = new Paragraph();
                    // The pattern is a capturing group, so Regex.Split keeps each "[Name]" or
                    // "[Image:Photo]" match as its own part; "Dear [Name]," splits into "Dear ",
                    // "[Name]" and ",". Empty parts at a line's start or end are skipped below.
                    foreach (var part in Regex.Split(line, @"(\[[\w:]+\])"))
                    {
                        if (part.StartsWith("["))
                        {
                            var name = part.Trim('[', ']');
                            paragraph.Append(new SimpleField(new Run(new Text("«" + name + "»"))) { Instruction = " MERGEFIELD " + name + " " });
                        }
                        else if (part.Length > 0)
                        {
                            // Preserve writes xml:space="preserve", which keeps edge spaces such
                            // as the one ending "Dear ".
                            paragraph.Append(new Run(new Text(part) { Space = SpaceProcessingModeValues.Preserve }));
                        }
                    }
                    body.Append(paragraph);
                }
                document.AddMainDocumentPart().Document = new Document(body);
            }
        }

        public static string Text(string path)
        {
            using (var document = WordprocessingDocument.Open(path, false))
            {
                return document.MainDocumentPart.Document.Body.InnerText;
            }
        }
    }
}
