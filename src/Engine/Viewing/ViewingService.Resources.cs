using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Groupdocs.Common;
using Groupdocs.Engine.Documents;
using Groupdocs.Engine.Documents.Savers;
using Groupdocs.Storage;
using Groupdocs.Threading;

namespace Groupdocs.Engine.Viewing
{
    public partial class ViewingService
    {
        /// <summary>
        /// Rewrites a resource link of an HTML document: CSS and SVG files are parsed into the resource folder of the cache,
        /// other relative links point to the files beside the original document
        /// </summary>
        protected string ReplaceHtmlLink(string filePath, string destDocumentFolder, string link, string resourceType,
            int filesPrefixPosition, string filesPrefix, int htmlPrefixPosition, string htmlPrefix)
        {
            bool isExternal = new Regex("^(https?:)?//", RegexOptions.IgnoreCase).IsMatch(link);
            if (!isExternal && (new Regex("^([a-z][a-z0-9+.-]*:|#|/)", RegexOptions.IgnoreCase).IsMatch(link)
                || !StaysInsideFolder(Path.GetDirectoryName(filePath), link)))
            {
                return link;
            }

            if (resourceType == "css" || resourceType == "svg")
            {
                string fileName = ParseCssOrSvg(resourceType == "css", filePath, link,
                    Path.Combine(destDocumentFolder, _resourceDirectory), filesPrefix, filesPrefixPosition);

                return fileName == null
                    ? link
                    : htmlPrefix.Insert(htmlPrefixPosition, _resourceDirectory + "/" + fileName);
            }

            return isExternal ? link : filesPrefix.Insert(filesPrefixPosition, link);
        }

        /// <summary>
        /// Scopes a class selector of a page's CSS to the page
        /// </summary>
        protected string PrefixCssClass(Match match, string pageSelector)
        {
            return string.Concat(match.Groups[1].Value, pageSelector, " .", match.Groups[2].Value);
        }

        /// <summary>
        /// Scopes every selector of a CSS rule to the page
        /// </summary>
        protected string PrefixCssRule(Match match, string pageSelector, Dictionary<string, string> replacedSelectors)
        {
            string selectors = match.Groups[2].Value.TrimEnd('{');
            string prefixed;

            if (!replacedSelectors.TryGetValue(selectors, out prefixed))
            {
                prefixed = string.Join(", ", selectors.Split(',').Select(selector => pageSelector + " " + selector.Trim())) + " ";
                replacedSelectors[selectors] = prefixed;
            }

            return match.Groups[1].Value + prefixed + "{";
        }

        /// <summary>
        /// Points a sheet link of a spreadsheet's HTML to the resource folder
        /// </summary>
        protected string PrefixResourceLink(Match match, int prefixPosition, string resourcePrefix)
        {
            return match.Groups[1].Value
                + resourcePrefix.Insert(prefixPosition, _resourceDirectory + "/" + match.Groups[2].Value + match.Groups[4].Value)
                + "\">";
        }

        /// <summary>
        /// Gets the page count of the document without opening it: from its page description, else from the cached pages
        /// </summary>
        protected int GetPageCountFromHtmlFiles(IFileStorage cacheStorage, string cacheRootFolder, ViewingOptions options)
        {
            string documentFolder = Path.Combine(OutputFolder, GetModificationTimeString(OutputFolder, true, true) ?? string.Empty);
            string jsFile = Path.Combine(documentFolder, "embedded.js");

            if (_tempStorage.FileExists(jsFile))
            {
                using (new InterProcessLock(_tempStorage.MapFilePath(jsFile)))
                using (var reader = new StreamReader(_tempStorage.GetFile(jsFile)))
                {
                    return Regex.Matches(reader.ReadToEnd(), "\"id\":\\s*\"pg_").Count;
                }
            }

            var pageRegex = new Regex(@"^(?:page_(\d+)\.jpg|p(\d+)\.html)$");
            return cacheStorage.ListEntities(Path.Combine(cacheRootFolder, GetImagesFolder(options, false)))
                .Concat(cacheStorage.ListEntities(Path.Combine(cacheRootFolder, documentFolder)))
                .Select(entity => pageRegex.Match(entity.Name))
                .Where(m => m.Success)
                .Select(m => int.Parse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) + 1)
                .DefaultIfEmpty(0)
                .Max();
        }

        /// <summary>
        /// Renders one page of the split PDF into the images folder (splits the PDF first when needed)
        /// </summary>
        protected void SavePageImageFromSplitPdf(IFileStorage storage, SaverOptions options, string imagesFolder, int pageIndex)
        {
            string pagesFolder = Path.Combine(OutputFolder, "pages");
            using (new InterProcessLock(_tempStorage.MapFilePath(pagesFolder)))
            {
                SplitPdf();
            }

            var pageOptions = new SaverOptions
            {
                PagesRanges = options.PagesRanges,
                Quality = options.Quality,
                Width = options.Width,
                Height = options.Height,
                SupposedOutPathForStream = Path.Combine(imagesFolder, string.Format(_pageImageFileNameTemplate, pageIndex))
            };

            using (IDocument page = new PdfDocument())
            {
                page.Open(_tempStorage.MapFilePath(Path.Combine(pagesFolder, string.Format("page_{0}.pdf", pageIndex))));

                var bundle = new DocumentStreamsBundle();
                if (!page.SaveAs(bundle, FileType.Jpeg, pageOptions))
                {
                    throw new ViewingException("Failed to generate document");
                }

                foreach (var item in bundle.StreamItems)
                {
                    using (item.Stream)
                    {
                        storage.AddFile(item.SupposedFileName, item.Stream);
                    }
                }
            }
        }
    }
}
