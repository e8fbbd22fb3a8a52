using System;
using System.Linq;
using HtmlAgilityPack;

namespace Groupdocs.Auxiliary.HtmlParsing
{
    /// <summary>
    /// Parses HTML and rewrites the links to its resources
    /// </summary>
    public interface IHtmlParser
    {
        /// <summary>
        /// Replaces each resource link
        /// </summary>
        /// <param name="replacer">Gets the link and its resource type ("css", "svg", "image", "js", "html", "object"), returns the new link</param>
        /// <param name="filesPrefix">URL of the files in inline styles; its character at the position is where the path goes</param>
        /// <param name="filesPrefixPosition">Position in the files prefix</param>
        void ReplaceLinks(Func<string, string, string> replacer, string filesPrefix, int filesPrefixPosition);

        string GetHtml();
    }

    /// <summary>
    /// HTML parser over HtmlAgilityPack
    /// </summary>
    public class HtmlParser : IHtmlParser
    {
        private readonly HtmlDocument _document = new HtmlDocument();

        public HtmlParser(string html)
        {
            _document.LoadHtml(html ?? string.Empty);
        }

        public void ReplaceLinks(Func<string, string, string> replacer, string filesPrefix, int filesPrefixPosition)
        {
            foreach (var node in _document.DocumentNode.Descendants().ToList())
            {
                switch (node.Name)
                {
                    case "link":
                        var rel = node.GetAttributeValue("rel", string.Empty);
                        Replace(node, "href", rel.IndexOf("stylesheet", StringComparison.OrdinalIgnoreCase) >= 0 ? "css" : "link", replacer);
                        break;
                    case "img":
                    case "embed":
                        Replace(node, "src", null, replacer);
                        break;
                    case "script":
                        Replace(node, "src", "js", replacer);
                        break;
                    case "iframe":
                    case "frame":
                        Replace(node, "src", "html", replacer);
                        break;
                    case "object":
                        Replace(node, "data", null, replacer);
                        break;
                    case "style":
                        node.InnerHtml = new CssParser().ParseCss(node.InnerHtml, string.Empty, filesPrefix, filesPrefixPosition);
                        break;
                }

                var style = node.Attributes["style"];
                if (style != null)
                {
                    style.Value = new CssParser().ParseCss(style.Value, string.Empty, filesPrefix, filesPrefixPosition);
                }
            }
        }

        public string GetHtml()
        {
            return _document.DocumentNode.OuterHtml;
        }

        private static void Replace(HtmlNode node, string attributeName, string resourceType, Func<string, string, string> replacer)
        {
            var attribute = node.Attributes[attributeName];
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
            {
                return;
            }

            string link = attribute.Value;
            if (resourceType == null)
            {
                resourceType = link.Split('?', '#')[0].EndsWith(".svg", StringComparison.OrdinalIgnoreCase) ? "svg" : "image";
            }

            attribute.Value = replacer(link, resourceType);
        }
    }
}
