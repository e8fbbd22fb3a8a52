using System;
using System.Text.RegularExpressions;

namespace Groupdocs.Auxiliary.HtmlParsing
{
    /// <summary>
    /// Rewrites the relative links of a CSS file to URLs of the original document's folder
    /// </summary>
    public class CssParser
    {
        private static readonly Regex _urlRegex = new Regex(@"url\(\s*(['""]?)([^'"")]+)\1\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex _importRegex = new Regex(@"@import\s+(['""])([^'""]+)\1", RegexOptions.IgnoreCase);

        /// <summary>
        /// Parses the CSS
        /// </summary>
        /// <param name="contents">CSS text; null for an external CSS file, which is imported from its URL</param>
        /// <param name="cssPath">Path of the CSS file relative to the document's folder, or its URL</param>
        /// <param name="prefix">URL of the document's files</param>
        /// <param name="position">Where the file path goes in the prefix</param>
        public string ParseCss(string contents, string cssPath, string prefix, int position)
        {
            if (contents == null)
            {
                return string.Format("@import url(\"{0}\");", cssPath);
            }

            contents = _urlRegex.Replace(contents, m => "url(" + m.Groups[1] + ResourceLink.Rewrite(m.Groups[2].Value, cssPath, prefix, position) + m.Groups[1] + ")");
            return _importRegex.Replace(contents, m => "@import " + m.Groups[1] + ResourceLink.Rewrite(m.Groups[2].Value, cssPath, prefix, position) + m.Groups[1]);
        }
    }

    /// <summary>
    /// Rewrites the relative links of an SVG file to URLs of the original document's folder
    /// </summary>
    public class SvgParser
    {
        private static readonly Regex _hrefRegex = new Regex(@"((?:xlink:)?href\s*=\s*)(['""])([^'""]*)\2", RegexOptions.IgnoreCase);

        public string ParseAndFixSvg(string contents, string svgPath, string prefix, int position)
        {
            if (contents == null)
            {
                return null;
            }

            contents = _hrefRegex.Replace(contents, m => m.Groups[1].Value + m.Groups[2] + ResourceLink.Rewrite(m.Groups[3].Value, svgPath, prefix, position) + m.Groups[2]);
            return new CssParser().ParseCss(contents, svgPath, prefix, position);
        }
    }

    internal static class ResourceLink
    {
        private static readonly Regex _absoluteRegex = new Regex(@"^([a-z][a-z0-9+.-]*:|//|#|/)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Makes a link found in a file relative to the document's folder and puts it into the prefix
        /// </summary>
        public static string Rewrite(string link, string filePath, string prefix, int position)
        {
            link = link.Trim();
            if (link.Length == 0 || _absoluteRegex.IsMatch(link) || prefix == null || _absoluteRegex.IsMatch(filePath ?? string.Empty))
            {
                return link;
            }

            string folder = System.IO.Path.GetDirectoryName(filePath ?? string.Empty);
            string path = string.IsNullOrEmpty(folder) ? link : folder.Replace('\\', '/') + "/" + link;
            return prefix.Insert(position, path);
        }
    }
}
