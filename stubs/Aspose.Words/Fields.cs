// Stands in for Aspose.Words (paid, not served): the fields of a .docx story, simple (w:fldSimple)
// and complex (w:fldChar begin, w:instrText, separate, end), found with DocumentFormat.OpenXml.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words.Fields
{
    /// <summary>
    /// One field of a document; a merge field when its code is MERGEFIELD.
    /// </summary>
    public class FieldMergeField
    {
        private static readonly Regex MergeFieldCode = new Regex(@"^\s*MERGEFIELD\s+(?:""(?<n>[^""]*)""|(?<n>[^\s\\]+))", RegexOptions.IgnoreCase);

        internal string Code = "";
        internal SimpleField Simple;
        internal Run Separate;
        internal Run End;
        /// <summary>The simple field, or every run from the begin mark to the end mark.</summary>
        internal readonly List<OpenXmlElement> Nodes = new List<OpenXmlElement>();
        /// <summary>The field whose code holds this one (an IF around a MERGEFIELD), or null.</summary>
        internal FieldMergeField Parent;

        /// <summary>The merge field name as written (with a prefix such as Image: or TableStart:), or null.</summary>
        public string FieldName
        {
            get
            {
                var m = MergeFieldCode.Match(Code);
                return m.Success ? m.Groups["n"].Value : null;
            }
        }

        internal OpenXmlElement First
        {
            get { return Nodes[0]; }
        }

        /// <summary>The text the field shows (its last result).</summary>
        internal string ResultText
        {
            get { return string.Concat(ResultRuns.SelectMany(r => r.Descendants<Text>()).Select(t => t.Text)); }
        }

        private IEnumerable<Run> ResultRuns
        {
            get
            {
                if (Simple != null)
                    return Simple.Descendants<Run>();
                int sep = Nodes.IndexOf(Separate);
                return sep < 0 ? Enumerable.Empty<Run>() : Nodes.Skip(sep + 1).OfType<Run>().Where(r => r != End);
            }
        }

        /// <summary>The formatting of the shown result, which merged values take.</summary>
        internal RunProperties ResultFormat
        {
            get
            {
                var run = ResultRuns.FirstOrDefault() ?? First as Run;
                return run == null ? null : run.RunProperties;
            }
        }

        /// <summary>
        /// Every field of the stories in document order (a field before the fields nested in it).
        /// </summary>
        internal static List<FieldMergeField> Scan(IEnumerable<OpenXmlElement> stories)
        {
            var found = new List<FieldMergeField>();
            foreach (var story in stories)
            {
                var open = new Stack<FieldMergeField>();
                foreach (var e in story.Descendants())
                {
                    var simple = e as SimpleField;
                    if (simple != null)
                    {
                        var f = new FieldMergeField { Simple = simple, Code = simple.Instruction != null ? simple.Instruction.Value : "" };
                        f.Nodes.Add(simple);
                        f.Parent = open.Count > 0 ? open.Peek() : null;
                        found.Add(f);
                        continue;
                    }
                    var run = e as Run;
                    if (run == null || run.Ancestors<SimpleField>().Any())
                        continue;
                    foreach (var f in open)
                        f.Nodes.Add(run);
                    foreach (var child in run.ChildElements)
                    {
                        var mark = child as FieldChar;
                        if (child is FieldCode && open.Count > 0 && open.Peek().Separate == null)
                            open.Peek().Code += ((FieldCode)child).Text;
                        if (mark == null || mark.FieldCharType == null)
                            continue;
                        if (mark.FieldCharType.Value == FieldCharValues.Begin)
                        {
                            var f = new FieldMergeField { Parent = open.Count > 0 ? open.Peek() : null };
                            f.Nodes.Add(run);
                            found.Add(f);
                            open.Push(f);
                        }
                        else if (open.Count > 0 && mark.FieldCharType.Value == FieldCharValues.Separate)
                            open.Peek().Separate = run;
                        else if (open.Count > 0 && mark.FieldCharType.Value == FieldCharValues.End)
                            open.Pop().End = run;
                    }
                }
            }
            return found;
        }

        internal static Run MakeRun(RunProperties format, string text)
        {
            var run = new Run();
            if (format != null)
                run.Append(format.CloneNode(true));
            var lines = (text ?? "").Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                    run.Append(new Break());
                run.Append(new Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return run;
        }

        /// <summary>
        /// Puts the content where the field was and removes the field.
        /// </summary>
        internal void ReplaceWith(params OpenXmlElement[] content)
        {
            foreach (var c in content)
                First.InsertBeforeSelf(c);
            foreach (var n in Nodes.Where(n => n.Parent != null))
                n.Remove();
        }

        /// <summary>
        /// Replaces the field's result by the text; the field stays.
        /// </summary>
        internal void SetResult(string text)
        {
            var run = MakeRun(ResultFormat, text);
            foreach (var r in ResultRuns.ToList())
                r.Remove();
            if (Simple != null)
                Simple.Append(run);
            else if (Separate != null)
                Separate.InsertAfterSelf(run);
            else if (End != null)
            {
                End.InsertBeforeSelf(new Run(new FieldChar { FieldCharType = FieldCharValues.Separate }));
                End.InsertBeforeSelf(run);
            }
        }

        /// <summary>
        /// Removes the field but keeps its shown result as plain content; an IF field gets its result
        /// worked out first from its code as it is now (merged values included).
        /// </summary>
        internal void Unwrap()
        {
            if (Simple == null && Separate != null && First.Parent == Separate.Parent)
            {
                var code = new System.Text.StringBuilder();
                for (var n = First; n != Separate; n = n.NextSibling())
                    foreach (var t in n.Descendants().Where(d => d is FieldCode || d is Text))
                        code.Append(t.InnerText);
                var tokens = Regex.Matches(code.ToString(), @"""([^""]*)""|(<>|<=|>=|[=<>])|([^\s""=<>]+)").Cast<Match>()
                    .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
                if (tokens.Count >= 5 && tokens[0].ToUpperInvariant() == "IF")
                {
                    double a, b;
                    int order = double.TryParse(tokens[1], out a) && double.TryParse(tokens[3], out b) ? a.CompareTo(b) : string.CompareOrdinal(tokens[1], tokens[3]);
                    bool holds = tokens[2] == "=" ? order == 0 : tokens[2] == "<>" ? order != 0 : tokens[2] == "<" ? order < 0
                        : tokens[2] == ">" ? order > 0 : tokens[2] == "<=" ? order <= 0 : order >= 0;
                    SetResult(holds ? tokens[4] : tokens.Count > 5 ? tokens[5] : "");
                }
            }
            if (Simple != null)
            {
                ReplaceWith(Simple.Elements<Run>().Select(r => (OpenXmlElement)r.CloneNode(true)).ToArray());
                return;
            }
            var stop = (OpenXmlElement)Separate ?? End;
            var node = First;
            while (node != null && node != stop)
            {
                var next = node.NextSibling();
                node.Remove();
                node = next;
            }
            foreach (var n in Nodes.TakeWhile(n => n != stop).Where(n => n.Parent != null))
                n.Remove();
            if (stop != null && stop.Parent != null)
                stop.Remove();
            if (End != null && End.Parent != null)
                End.Remove();
        }
    }
}
