/*
 * Turns documents held in a file storage into viewable output: JPEG page images, per-page HTML
 * with its CSS and resources, an embedded JavaScript page description, and PDF copies. Each result
 * is first built in a temp storage, under a folder named from the document path and its last-write
 * time string, and is then moved or copied into a cache storage. The cache is the separate "d"
 * folder when a working folder is given; otherwise it is the main storage under ImagesRootFolder.
 * Inter-process locks guard the document or each output file while it is generated or read. Most
 * public methods set the shared _filePath, which OutputFolder, GetDocumentTypes() and the
 * parameterless OpenDocument read, so those helpers only work after a caller has set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Groupdocs.Common;
using Groupdocs.Engine.Documents;
using System.Text.RegularExpressions;
using Groupdocs.Storage;
using System.IO;
using System.Net;
using Groupdocs.Threading;
using Groupdocs.Engine.Documents.Savers;
using System.Globalization;
using System.Collections.Concurrent;
using Groupdocs.Engine.Documents.Utils;
using Groupdocs.Auxiliary;
using System.Drawing;
using Groupdocs.Auxiliary.HtmlParsing;

namespace Groupdocs.Engine.Viewing
{
    /// <summary>
    /// A service allowing to generate viewable resourses for viewing documents
    /// </summary>
    public partial class ViewingService : IViewingService
    {
        #region *** Constants
            
        /// <summary>
        /// Dimension separator
        /// </summary>
        protected const string _dimensionSeparator = "x";
        /// <summary>
        /// Image folders template with the following parameters - quality, dimension
        /// </summary>
        protected const string _imagesFolderTemplate = "{0}@{1}";
        /// <summary>
        /// Resolution dimension template with the following parameters - width, height
        /// </summary>
        protected const string _dimenstionTemplate = "{0}x{1}";
        /// <summary>
        /// File name for PDF
        /// </summary>
        protected const string _pdfFileName = "document.pdf";
        /// <summary>
        /// Page image file name template
        /// </summary>
        protected const string _pageImageFileNameTemplate = "page_{0}.jpg";
        /// <summary>
        /// Resource folder for HTML
        /// </summary>
        protected const string _htmlResourceDirectoryName = "r";
        /// <summary>
        /// CSS file name for HTML
        /// </summary>
        protected const string _cssFileName = "style.css";
        /// <summary>
        /// Shared CSS file name for HTML
        /// </summary>
        protected const string _sharedCssFileName = "shared.css";

        /// <summary>
        /// Resource directory of output files - HTML, CSS, SVG, etc.
        /// </summary>
        protected const string _resourceDirectory = "r";
        /// <summary>
        /// Page HTML file name
        /// </summary>
        protected const string _htmlPageFileNameTemplate = "p{0}.html";

        #endregion

        #region *** Backing fields

        /// <summary>
        /// Root folder of the viewed documents; when no working folder is given, the temp
        /// processing folder is built beneath it.
        /// </summary>
        protected string _storageFolder;
        /// <summary>
        /// Backing storage returned by both WrappedStorage and UnwrappedStorage unless a subclass
        /// overrides them; originals are read from it, and it also holds the cache when
        /// _cacheStorage is null.
        /// </summary>
        protected IFileStorage _storage;
        /// <summary>
        /// Storage where every conversion writes its output before it is moved to the cache; many
        /// methods map its paths to local files and use System.IO directly, so it has to be backed
        /// by the local file system.
        /// </summary>
        protected IFileStorage _tempStorage;
        /// <summary>
        /// Set only when a working folder is supplied; when null, cached output goes into
        /// UnwrappedStorage under ImagesRootFolder, which is why several methods switch their root
        /// between an empty string and ImagesRootFolder.
        /// </summary>
        protected IFileStorage _cacheStorage;

        #endregion

        #region *** Private fields

        /// <summary>
        /// Document path of the most recent call that set it; read by OutputFolder,
        /// GetDocumentTypes(), GetImageSize and SplitPdf, and overwritten by each public method
        /// that takes a file path.
        /// </summary>
        private string _filePath;
        /// <summary>
        /// Last-write time of the file _document was opened from, used to detect that the file
        /// changed; GetModificationTimeString also falls back to it when it gets no path.
        /// </summary>
        private DateTime? _lastWriteTimeUtc;
        /// <summary>
        /// Absolute root of the temp processing area, fixed at construction.
        /// </summary>
        readonly string _processingFolder;
        /// <summary>
        /// Document kept open between GenerateOnePageImageFromPdf calls so consecutive page
        /// requests for the same unchanged file skip reopening; it is replaced and disposed under
        /// _documentLock.
        /// </summary>
        private IDocument _document;

        #endregion

        /// <summary>
        /// Intializes the objec
        /// </summary>
        /// <param name="storageFolder">Folder which contains file(s) to be viewed or downloaded</param>
        /// <param name="workingFolder">Folder for temporary files and the cache</param>
        public ViewingService(string storageFolder, string workingFolder = null)
            : this(storageFolder, new LocalFileStorage(storageFolder, null), workingFolder, null)
        {
            
        }

        // Should not allow multiple threads to read/write concurrently access to shared _document
        private object _documentLock = new object();


        /// <summary>
        /// Intializes the object
        /// </summary>
        /// <param name="unwrappedStorage">The underlying file storage to work with(e.g. - FileSystemStorage)</param>
        protected ViewingService(string storageFolder, IFileStorage unwrappedStorage, string workingFolder = null, IFileStorage tempStorage = null)
        {
            // The storage folder is stored first because the processing folder below may be
            // derived from it.
            _storageFolder = storageFolder;

            // Without a working folder, temp files go to storageFolder/c/r and there is no
            // separate cache, so cached output lands in the main storage under ImagesRootFolder.
            if (workingFolder == null)
            {
                // ProcessingFolderRelativePath is a static readonly field, so it is initialized
                // before any instance is constructed, even though it is declared further down.
                _processingFolder = Path.Combine(_storageFolder, ProcessingFolderRelativePath);
            }
            else
            {
                // With a working folder, temp output goes to workingFolder/r and the cache gets
                // its own local storage at workingFolder/d, so cache paths need no root prefix.
                _processingFolder = Path.Combine(workingFolder, "r");
                _cacheStorage = new LocalFileStorage(Path.Combine(workingFolder, "d"), null);
            }

            _storage = unwrappedStorage;

            // An explicit temp storage takes precedence; otherwise a local storage over
            // _processingFolder is created only when a backing storage exists, so _tempStorage
            // stays null when both are null.
            if (tempStorage != null)
            {
                _tempStorage = tempStorage;
            }
            else
            {
                if (unwrappedStorage != null)
                {
                    _tempStorage = new LocalFileStorage(_processingFolder, null);
                }
            }
        }

        /// <summary>
        /// Root folder for all images for all documents
        /// </summary>
        public static readonly string ImagesRootFolder = Path.Combine("c", "d");
        /// <summary>
        /// Root folder for downloaded documents and all temporary objects
        /// </summary>
        public static readonly string ProcessingFolderRelativePath = Path.Combine("c", "r");

        /// <summary>
        /// Generates page images
        /// </summary>
        /// <param name="filePath">Path to document</param>
        /// <param name="options">Cache options</param>
        /// <param name="outputFolder">Temporary folder for output</param>
        /// <returns>The total number of pages</returns>
        public int GeneratePageImages(string filePath, ViewingOptions options, string outputFolder = null)
        {
            // Instances built without a temp storage get one lazily here, rooted at the processing
            // folder mapped inside the main storage.
            if (_tempStorage == null)
            {
                _tempStorage = new LocalFileStorage(UnwrappedStorage.MapFilePath(ProcessingFolderRelativePath), null);
            }

            // The lock is keyed on the mapped document path, so other processes working on the
            // same document wait until generation finishes; the finally block releases it on every
            // exit, including the early return of 0.
            var mappedStoragePath = WrappedStorage.MapFilePath(filePath);
            var fileLock = new InterProcessLock(mappedStoragePath);

            try
            {
                // A missing original is tolerated only when IgnoreDocumentAbsence is set and the
                // cache already has a folder for this path; for example, a deleted file with
                // options.IgnoreDocumentAbsence false returns 0 pages without touching any
                // storage.
                if (!UnwrappedStorage.FileExists(filePath))
                {
                    if (!options.IgnoreDocumentAbsence ||
                        !GetCacheStorage().FolderExists(Path.Combine(GetCacheRootFolder(), filePath)))
                    {
                        return 0;
                    }
                }              

                // The internal method does the real work and returns the total page count; the
                // lock stays held for its whole run.
                return GeneratePageImagesInternal(filePath, options, outputFolder);
            }
            finally
            {
                fileLock.Dispose();
            }
        }

        /// <summary>
        /// Genenerates an HTML file for each document page using the "image->PDF->HTML" workflow
        /// </summary>
        /// <param name="filePath">Relative path to the original document</param>
        /// <param name="htmlWithImageCreator">Html with image for not supported documents</param>
        /// <param name="prefixForResourceUrlsInHtml">The string to be set at the beginning of all resource URLs (images, CSS, JavaScript) used in HTML</param>
        /// <param name="prefixForResourceUrlsInHtmlFiles">The string mask to be set at the beginning of all resource URLs (images, CSS, JavaScript) used in HTML files</param>
        /// <param name="firstPageParam">The index of the first page to be processed</param>
        /// <param name="pageCountParam">The number of pages to be processed</param>
        /// <param name="usePngImagesForHtmlBasedEngine">Images for HTML: True - PNG, false - JPG</param>
        /// <param name="convertWordDocumentsCompletely">Whether or not the Word documents should be converted to a series of images or if the "pageNumber" parameter specifies the page number which should be converted</param>
        /// <param name="ignoreDocumentAbsence">Whether or not the the method should check for the original document existence before starting processing</param>
        /// <returns>The total number of pages inthe given</returns>
        public int GenerateHtmlViaPdf(string filePath,
            Func<string, string> htmlWithImageCreator,
            string prefixForResourceUrlsInHtml,
            string prefixForResourceUrlsInHtmlFiles,
            int? firstPageParam,
            int? pageCountParam,
            bool usePngImagesForHtmlBasedEngine,
            bool convertWordDocumentsCompletely,
            bool ignoreDocumentAbsence)
        {
            // A null first page means rendering starts at page index 0.
            var firstPage = firstPageParam ?? 0;

            // Sets the shared path so OutputFolder and the GenerateJavaScriptDescription call
            // below work on this document.
            _filePath = filePath;

            int totalPages = 0;

            var mappedStoragePath = UnwrappedStorage.MapFilePath(filePath);
            // Both branches lock a sibling ".lock" file next to the mapped document rather than
            // the document itself.
            var lockFilePath = mappedStoragePath + ".lock";

            // The time string (format yyyy-MM-ddTHH_mm_ss) names the dated subfolder, so after the
            // document changes a new folder is used and stale cached pages are never reused.
            var lastFileModification = GetModificationTimeString(filePath, true, ignoreDocumentAbsence);
            var cacheStorage = GetCacheStorage();
            var cacheRootFolder = GetCacheRootFolder();
            // Path.Combine throws on a null argument, so this needs either an existing document or
            // at least one dated cache folder for it.
            var destDocumentFolder = Path.Combine(_filePath, lastFileModification);

            // The types come from the extension or, for an absolute URI, from HTML; image, HTML
            // and text documents take the single-page branch below.
            var types = GetDocumentTypes(filePath);

            var fileType = TypesMapper.GetFileType(Path.GetExtension(filePath));
            bool isHtml = fileType == FileType.Html || fileType == FileType.Htm;
            bool isTxt = fileType == FileType.Txt;

            if ((types != null && types.Any(type => type == DocumentType.Image)) || isHtml || isTxt)
            {
                // The single-page branch always produces page index 0, for example
                // "doc.html/<time>/p0.html".
                var pageFilePath = Path.Combine(destDocumentFolder, string.Format(_htmlPageFileNameTemplate, 0));
                var cachedPageFilePath = Path.Combine(cacheRootFolder, pageFilePath);
                var localPageFilePath = _tempStorage.MapFilePath(pageFilePath);
                var fileLock = new InterProcessLock(lockFilePath);

                try
                {
                    // When the cache already holds p0.html nothing is rebuilt or moved, and the
                    // method still reports 1 page.
                    if (!cacheStorage.FileExists(cachedPageFilePath))
                    {
                        if (!_tempStorage.FolderExists(destDocumentFolder))
                        {
                            _tempStorage.CreateFolder(destDocumentFolder);
                        }

                        // A page file already left in temp storage from an earlier run is not
                        // rebuilt; only the move to the cache below is repeated.
                        if (!_tempStorage.FileExists(pageFilePath))
                        {
                            string html = null;

                            if (isHtml || isTxt)
                            {
                                // The whole source is read as text; StreamReader detects a
                                // byte-order mark and otherwise decodes as UTF-8.
                                using (Stream fileStream = UnwrappedStorage.GetFile(filePath))
                                using (StreamReader strReader = new StreamReader(fileStream))
                                {
                                    html = strReader.ReadToEnd();
                                }
                            }

                            // Each URL prefix is split at its last "x" or, failing that, its last
                            // "/", and that separator is cut out. For "abc/x", LastIndexOf gives 4
                            // and Remove(4, 1) yields "abc/" with position 4. A prefix containing
                            // neither character gives -1, and Remove then throws.
                            if (isHtml)
                            {
                                var filesSeparator = _dimensionSeparator;
                                var filesPrefixPosition = prefixForResourceUrlsInHtmlFiles.LastIndexOf(filesSeparator);
                                if (filesPrefixPosition == -1)
                                {
                                    filesPrefixPosition = prefixForResourceUrlsInHtmlFiles.LastIndexOf(Path.AltDirectorySeparatorChar.ToString());
                                    filesSeparator = Path.AltDirectorySeparatorChar.ToString();
                                }
                                var filesPrefix = prefixForResourceUrlsInHtmlFiles.Remove(filesPrefixPosition, filesSeparator.Length);

                                var htmlSeparator = _dimensionSeparator;
                                var htmlPrefixPosition = prefixForResourceUrlsInHtml.LastIndexOf(htmlSeparator);
                                if (htmlPrefixPosition == -1)
                                {
                                    htmlPrefixPosition = prefixForResourceUrlsInHtml.LastIndexOf(Path.AltDirectorySeparatorChar.ToString());
                                    htmlSeparator = Path.AltDirectorySeparatorChar.ToString();
                                }
                                var htmlPrefix = prefixForResourceUrlsInHtml.Remove(htmlPrefixPosition, htmlSeparator.Length);

                                // The closure captures both trimmed prefixes and their positions,
                                // so every link the parser finds is rewritten relative to this
                                // document's dated folder.
                                Func<string, string, string> linkReplacer = (link, resourceType) =>
                                    ReplaceHtmlLink(filePath, destDocumentFolder, link, resourceType,
                                        filesPrefixPosition, filesPrefix, htmlPrefixPosition, htmlPrefix);

                                // The parser rewrites the links in place, and GetHtml returns the
                                // modified markup.
                                IHtmlParser parser = new HtmlParser(html);
                                parser.ReplaceLinks(linkReplacer, filesPrefix, filesPrefixPosition);
                                html = parser.GetHtml();
                            }
                            else if (isTxt)
                            {
                                // Text is HTML-encoded so its markup shows literally, then each LF
                                // or CRLF becomes a line break tag; "a<b\r\nc" becomes "a&lt;b<br
                                // />c".
                                html = WebUtility.HtmlEncode(html);
                                var newLineRegex = new Regex("\r?\n");
                                html = newLineRegex.Replace(html, "<br />");
                            }
                            else
                            {
                                // For images the caller-supplied callback produces the whole page
                                // markup from the document path.
                                html = htmlWithImageCreator(filePath);
                            }

                            // Written through the mapped local path, which the move step below
                            // then reads from temp storage.
                            File.WriteAllText(localPageFilePath, html);
                        }

                        // A single range (0,0) moves only p0.html and its resource folders: the
                        // move loop runs while page < 0 + 1.
                        MoveHtmlPagesToPermanentStorage(filePath, new PagesRange[] { new PagesRange(0, 0) }, 1);
                    }
                }
                finally
                {
                    fileLock.Dispose();
                }

                // Set after the lock is released, so this branch reports 1 whether the page was
                // built or already cached.
                totalPages = 1;
            }
            else
            {
                // The converter's HTML output is named document.html inside the dated folder; the
                // per-document post-processing below works from the files it leaves there.
                var dstFile = Path.Combine(destDocumentFolder, Path.ChangeExtension(_pdfFileName, ".html"));
                var localDstFile = _tempStorage.MapFilePath(dstFile);
                var fileLock = new InterProcessLock(lockFilePath);

                try
                {
                    if (!_tempStorage.FolderExists(destDocumentFolder))
                    {
                        _tempStorage.CreateFolder(destDocumentFolder);
                    }

                    // Indices of pages whose HTML is absent from the cache; only these are
                    // converted, post-processed and moved.
                    bool requriedPages = false;
                    List<int> missed = new List<int>();
                    PagesRange[] missedPageRanges = null;

                    bool isDocumentWords = types.Any(type => type == DocumentType.Words);
                    bool isDocumentSlides = types.Any(type => type == DocumentType.Slides);
                    bool isDocumentCells = types.Any(type => type == DocumentType.Cells);

                    int bound;

                    // When a page count is given, the cache is checked before the document is
                    // opened; firstPage 2 and count 3 check p2, p3 and p4.
                    if (pageCountParam.HasValue)
                    {
                        bool cachedPagesFound = true;

                        bound = pageCountParam.Value;
                        for (int i = firstPage; i < firstPage + bound; i++)
                        {
                            var pageFileName = string.Format(_htmlPageFileNameTemplate, i);
                            var pagePath = Path.Combine(destDocumentFolder, pageFileName);

                            if (!cacheStorage.FileExists(Path.Combine(cacheRootFolder, pagePath)))
                            {
                                cachedPagesFound = false;
                                break;
                            }
                        }

                        // Returning -1 signals that every requested page is already cached and
                        // that the real page count was not computed; the finally block still
                        // releases the lock.
                        if (cachedPagesFound)
                            return -1;
                    }

                    // Word, spreadsheet and presentation documents are converted natively to HTML;
                    // every other type is first turned into a PDF tied to the current time string.
                    var sourceDoc = isDocumentWords || isDocumentCells || isDocumentSlides
                        ? ViewingDocumentFactory.Create(filePath, WrappedStorage)
                        : ViewingDocumentFactory.CreatePdf(filePath, WrappedStorage, OutputFolder, _tempStorage, lastFileModification, false);

                    try
                    {
                        totalPages = sourceDoc.PageCount;
                        // With convertWordDocumentsCompletely a Word document is always converted
                        // in full, whatever pages were requested.
                        if (isDocumentWords && convertWordDocumentsCompletely)
                        {
                            firstPage = 0;
                            bound = totalPages;
                        }
                        else
                        {
                            // The requested count is used only if it fits; otherwise the range
                            // runs to the end. With 10 pages, firstPage 8 and count 5, 13 > 10 so
                            // bound becomes 2 (pages 8 and 9); with no count, bound is totalPages
                            // - firstPage.
                            if (pageCountParam.HasValue && firstPage + pageCountParam.Value <= totalPages)
                                bound = pageCountParam.Value;
                            else
                                bound = totalPages - firstPage;
                        }

                        for (int i = firstPage; i < firstPage + bound; i++)
                        {
                            var pageFileName = string.Format(_htmlPageFileNameTemplate, i);
                            var pagePath = Path.Combine(destDocumentFolder, pageFileName);

                            // Pages already cached are skipped, so converting the document again
                            // only fills gaps.
                            if (!cacheStorage.FileExists(Path.Combine(cacheRootFolder, pagePath)))
                            {
                                requriedPages = true;
                                missed.Add(i);
                            }
                        }

                        if (requriedPages)
                        {
                            // Each missing page gets its own one-page range, so gaps need not be
                            // contiguous; missed {1, 4} gives ranges (1,1) and (4,4).
                            missedPageRanges = new PagesRange[missed.Count];

                            for (int i = 0; i < missed.Count; i++)
                            {
                                var pageNumber = missed[i];
                                missedPageRanges[i] = new PagesRange(pageNumber, pageNumber);
                            }

                            SaverOptions saverOptions = new SaverOptions();
                            saverOptions.ResourcePrefix = prefixForResourceUrlsInHtml;
                            saverOptions.PagesRanges = missedPageRanges;
                            saverOptions.UsePngImages = usePngImagesForHtmlBasedEngine;

                            // All missing pages are converted in one SaveAs call, with resource
                            // URLs prefixed by the caller's prefix and images saved as PNG or JPG.
                            sourceDoc.SaveAs(localDstFile, FileType.Html, saverOptions);
                        }

                        // The HTML-engine JavaScript description is produced while the converted
                        // document is still open, so it can reuse it instead of reopening the
                        // file.
                        GenerateJavaScriptDescription(filePath, true, false, false, false, null, sourceDoc, null);
                    }
                    finally
                    {
                        // The converted document is disposed before any HTML files are rewritten.
                        if (sourceDoc != null)
                            sourceDoc.Dispose();
                    }

                    if (requriedPages)
                    {
                        // Without RegexOptions.Singleline a dot does not match a line feed, so the
                        // body content must contain no line feeds to match; when nothing matches,
                        // group 2 is an empty string.
                        var regexBody = new Regex(@"<body([^>]*?)>(.*?)</body>");

                        if (isDocumentWords)
                        {
                            // Matches a class selector at the start of a line or after a comma,
                            // capturing the class name so PrefixCssClass can scope it to the
                            // page's selector.
                            var cssClassRegex = new Regex("(^\\s*|,\\s*)\\.([^ ,{:]+)", RegexOptions.Multiline);
                            // Used with a replacement count of 1, so only the first html, head or
                            // body tag left inside the extracted body is removed.
                            var tagRemover = new Regex(@"<html(.*?)>|</html>|<head>.*?</head>|<body(.*?)>|</body>");

                            for (int i = 0; i < missed.Count; i++)
                            {
                                var pageNumber = missed[i];
                                var pageFileName = string.Format(_htmlPageFileNameTemplate, pageNumber);
                                var localPageFilePath = _tempStorage.MapFilePath(Path.Combine(destDocumentFolder, pageFileName));

                                // Each page file is rewritten under its own lock so readers never
                                // see a half-written page.
                                using (new InterProcessLock(localPageFilePath))
                                {
                                    string pageHtml = File.ReadAllText(localPageFilePath);

                                    // The page file ends up holding only the inner body markup,
                                    // ready to be embedded by GetPageHtml.
                                    var body = regexBody.Match(pageHtml).Groups[2].ToString();
                                    body = tagRemover.Replace(body, string.Empty, 1);

                                    File.WriteAllText(localPageFilePath, body);
                                }

                                // The per-page resource folder is "r" plus the page index, for
                                // example "r3" for page 3; shared.css there is renamed to
                                // style.css, the file GetPageHtml reads.
                                var cssDirPath = Path.Combine(destDocumentFolder, string.Format(_htmlResourceDirectoryName + "{0}", pageNumber));
                                var sharedCssFilePath = Path.Combine(cssDirPath, _sharedCssFileName);
                                var cssFilePath = Path.Combine(cssDirPath, _cssFileName);
                                var fontsCssFilePath = Path.Combine(cssDirPath, "fonts.css");
                                _tempStorage.MoveFile(sharedCssFilePath, cssFilePath);

                                var localCssFilePath = _tempStorage.MapFilePath(cssFilePath);
                                var localFontsCssFilePath = _tempStorage.MapFilePath(fontsCssFilePath);

                                // The page selector is one-based, so page index 0 is scoped under
                                // "#pg_1".
                                var pageSelector = string.Format("#pg_{0}", pageNumber + 1);
                                var cssSeparator = "\r\n";

                                using (new InterProcessLock(localCssFilePath))
                                {
                                    var styles = File.ReadAllText(localCssFilePath);
                                    // A fixed literal substitution is applied to the stylesheet
                                    // text before the class selectors are scoped.
                                    styles = styles.Replace("\"\"font-face\"\": { \"\"desc\"\": { ", "\"\"@page\"\": { \"\"desc\"\": { \"\"size\"\": ");
                                    styles = cssClassRegex.Replace(styles, match => PrefixCssClass(match, pageSelector));

                                    string fontStyles;
                                    // fonts.css is merged into style.css and deleted, leaving one
                                    // stylesheet per page; when it is absent, an empty string is
                                    // merged.
                                    if (File.Exists(localFontsCssFilePath))
                                    {
                                        fontStyles = File.ReadAllText(localFontsCssFilePath);
                                        File.Delete(localFontsCssFilePath);
                                    }
                                    else
                                    {
                                        fontStyles = string.Empty;
                                    }

                                    // Matches each rule's selector text that does not start with
                                    // an at-sign, at a line start or after a closing brace; one
                                    // dictionary per page is passed to PrefixCssRule for every
                                    // match.
                                    var cssRuleRegex = new Regex("(^\\s*|\\}\\s*)([^@][^@]+?\\{)", RegexOptions.Multiline);
                                    var replacedSelectors = new Dictionary<string, string>();
                                    fontStyles = cssRuleRegex.Replace(fontStyles, match => PrefixCssRule(match, pageSelector, replacedSelectors));

                                    // The page styles come first, then the font styles, joined
                                    // with CRLF.
                                    File.WriteAllText(localCssFilePath, styles + cssSeparator + fontStyles);
                                }

                                // The shared "r" folder is created even when empty, so the move
                                // step finds a resource folder for this document.
                                var resourceFolder = Path.Combine(destDocumentFolder, _resourceDirectory);
                                if (!_tempStorage.FolderExists(resourceFolder))
                                {
                                    _tempStorage.CreateFolder(resourceFolder);
                                }
                            }
                        }
                        else if (isDocumentCells)
                        {
                            // Captures group 1 from the first style block that contains the marker
                            // comment; this is used as the sheet styles when no stylesheet.css was
                            // produced.
                            var styleRegex = new Regex("<style.*?<!-- <img_id:(.*)> -->.*?</style>");
                            // Matches a class rule at a line start or after a closing brace; the
                            // replacement rebuilds each match from its captured groups with a dot
                            // before group 2.
                            var cssClassRegex = new Regex("(^\\s*|\\}\\s*)\\.([^{]+?\\{)", RegexOptions.Multiline);
                            // Sheet files are numbered from one, so page index 2 is read from
                            // html/sheet3.html.
                            var sheetFileTemplate = Path.Combine("html", "sheet{0}.html");
                            // Matches option value attributes that end in a file extension, so
                            // each such value can be rewritten with the resource prefix.
                            var linkRegex = new Regex("(<option value=\")([^\"]*)(([.][\\w]+)\">)", RegexOptions.Multiline);

                            var sheetsFolder = _tempStorage.MapFilePath(Path.Combine(destDocumentFolder, "html"));
                            var cssFilePath = Path.Combine(sheetsFolder, _cssFileName);
                            var sourceCssFilePath = Path.Combine(sheetsFolder, "stylesheet.css");

                            // If the converter wrote stylesheet.css, it becomes style.css; the
                            // first loop pass below then skips building style.css from the frame
                            // file.
                            if (File.Exists(sourceCssFilePath))
                            {
                                var sourceStyles = File.ReadAllText(sourceCssFilePath);
                                var prefixedStyles = cssClassRegex.Replace(sourceStyles,
                                    match => string.Concat(match.Groups[1], ".", match.Groups[2], match.Groups[3].ToString(), match.Groups[4]));
                                File.WriteAllText(cssFilePath, prefixedStyles);
                            }

                            // Index -1 is an extra first pass: the template with an empty index
                            // names "p.html", whose body becomes p0.html. Each missed page n then
                            // reads html/sheet{n+1}.html into p{n}.html; with missed {0, 2},
                            // p0.html is written from p.html and then again from sheet1.html, and
                            // p2.html comes from sheet3.html.
                            for (int index = -1; index < missed.Count; index++)
                            {
                                string pageFilePath;
                                string sheetFilePath;
                                if (index == -1)
                                {
                                    sheetFilePath = string.Format(_htmlPageFileNameTemplate, string.Empty);
                                    pageFilePath = string.Format(_htmlPageFileNameTemplate, 0);
                                }
                                else
                                {
                                    var pageNumber = missed[index];
                                    pageFilePath = string.Format(_htmlPageFileNameTemplate, pageNumber);
                                    sheetFilePath = string.Format(sheetFileTemplate, pageNumber + 1);
                                }

                                var localPageFilePath = _tempStorage.MapFilePath(Path.Combine(destDocumentFolder, pageFilePath));
                                var localSheetFilePath = _tempStorage.MapFilePath(Path.Combine(destDocumentFolder, sheetFilePath));

                                // Pages with no matching sheet file are left untouched, but the
                                // lock is still taken.
                                using (new InterProcessLock(localPageFilePath))
                                {
                                    if (File.Exists(localSheetFilePath))
                                    {
                                        var contents = File.ReadAllText(localSheetFilePath);
                                        var body = regexBody.Match(contents).Groups[2].ToString();

                                        if (index == -1)
                                        {
                                            // Only the first pass extracts styles, and only when
                                            // style.css does not already exist; the html folder is
                                            // created if needed before writing.
                                            var sheetStyles = styleRegex.Match(contents).Groups[1].ToString();
                                            if (!File.Exists(cssFilePath))
                                            {
                                                if (!Directory.Exists(sheetsFolder))
                                                {
                                                    Directory.CreateDirectory(sheetsFolder);
                                                }

                                                var prefixedSheetStyles = cssClassRegex.Replace(sheetStyles,
                                                    match => string.Concat(match.Groups[1], ".", match.Groups[2], match.Groups[3].ToString(), match.Groups[4]));
                                                File.WriteAllText(cssFilePath, prefixedSheetStyles);
                                            }
                                        }

                                        // Same prefix trimming as in the HTML branch: the last "x"
                                        // or, failing that, the last "/" is removed, and its
                                        // position goes to PrefixResourceLink.
                                        var resourceSeparator = _dimensionSeparator;
                                        var prefixPosition = prefixForResourceUrlsInHtml.LastIndexOf(resourceSeparator);
                                        if (prefixPosition == -1)
                                        {
                                            prefixPosition = prefixForResourceUrlsInHtml.LastIndexOf(Path.AltDirectorySeparatorChar.ToString());
                                            resourceSeparator = Path.AltDirectorySeparatorChar.ToString();
                                        }
                                        var resourcePrefix = prefixForResourceUrlsInHtml.Remove(prefixPosition, resourceSeparator.Length);

                                        var pageHtml = linkRegex.Replace(body, match => PrefixResourceLink(match, prefixPosition, resourcePrefix));
                                        File.WriteAllText(localPageFilePath, pageHtml);
                                    }
                                }
                            }

                            // The whole html folder, with style.css and sheet files, is renamed to
                            // the shared "r" folder so the move step takes it to the cache;
                            // Directory.Move throws if that destination already exists.
                            if (Directory.Exists(sheetsFolder))
                            {
                                Directory.Move(sheetsFolder, _tempStorage.MapFilePath(Path.Combine(destDocumentFolder, _resourceDirectory)));
                            }
                        }
                        else if (isDocumentSlides)
                        {
                            // Presentations come back as one HTML file whose pages are separated
                            // by this marker comment.
                            var pageSeparator = "<!-- page-break -->";
                            var localFilePath = _tempStorage.MapFilePath(Path.Combine(destDocumentFolder, Path.ChangeExtension(_pdfFileName, ".html")));

                            using (new InterProcessLock(localFilePath))
                            {
                                var html = File.ReadAllText(localFilePath);
                                var body = regexBody.Match(html).Groups[2].ToString();

                                int? previousPosition = null;
                                int pageIndex = 0;
                                int position = 0;

                                // The first pass only records the first marker, so text before it
                                // is dropped. Each later pass writes the slice from the previous
                                // marker up to the next one, and the final pass runs to the end.
                                // For "A|B|C" with "|" as the marker, pages are "|B" and "|C", and
                                // "A" is discarded.
                                while (true)
                                {
                                    position = body.IndexOf(pageSeparator, position);

                                    if (previousPosition.HasValue)
                                    {
                                        var pageHtml = position == -1
                                            ? body.Substring(previousPosition.Value)
                                            : body.Substring(previousPosition.Value, position - previousPosition.Value);

                                        // Page files are numbered from 0 in order of appearance,
                                        // independent of firstPage.
                                        var pageFilePath = _tempStorage.MapFilePath(Path.Combine(destDocumentFolder, string.Format(_htmlPageFileNameTemplate, pageIndex)));
                                        File.WriteAllText(pageFilePath, pageHtml);
                                        pageIndex++;
                                    }

                                    // Recorded before the -1 check so the last slice, from the
                                    // final marker to the end of the body, is still written on the
                                    // next pass.
                                    previousPosition = position;
                                    if (position == -1)
                                        break;

                                    position += pageSeparator.Length;
                                }
                            }
                        }

                        // Only the missed ranges move to the cache; totalPages is used only when a
                        // range has no upper bound.
                        MoveHtmlPagesToPermanentStorage(filePath, missedPageRanges, totalPages);
                    }
                }
                finally
                {
                    fileLock.Dispose();
                }
            }

            return totalPages;
        }

        /// <summary>
        /// Gets the HTML for the page
        /// </summary>
        /// <param name="filePath">Path to the original document</param>
        /// <param name="pageIndex">Page index</param>
        /// <returns>The page styles followed by the HTML for the page</returns>
        public string GetPageHtml(string filePath, int pageIndex)
        {
            string text;
            string cssFilePath;

            string pageFileName = string.Format(_htmlPageFileNameTemplate, pageIndex);
            string cacheName = GetDocumentCacheFolder(filePath);
            IFileStorage storage = _cacheStorage ?? UnwrappedStorage;

            // With a dedicated cache storage, paths are relative to its root; otherwise they sit
            // under ImagesRootFolder in the main storage.
            string cacheRootFolder = ImagesRootFolder;
            if (_cacheStorage != null)
            {
                cacheRootFolder = string.Empty;
            }

            string pageFilePath = Path.Combine(cacheRootFolder, cacheName, pageFileName);
            string absolutePath = storage.MapFilePath(pageFilePath);
            // Taking the same file lock as the writers keeps a read from overlapping a page
            // rewrite.
            var fileLock = new InterProcessLock(absolutePath);

            try
            {
                using (Stream fileStream = storage.GetFile(pageFilePath))
                using (StreamReader strReader = new StreamReader(fileStream))
                {
                    text = strReader.ReadToEnd();
                }
            }
            finally
            {
                fileLock.Dispose();
            }

            // Per-page styles come from r{index}/style.css, the file the Word post-processing
            // writes.
            string cssDirectory = Path.Combine(cacheRootFolder, cacheName, string.Format(_htmlResourceDirectoryName + "{0}", pageIndex));
            cssFilePath = Path.Combine(cssDirectory, _cssFileName);
            string absoluteTempPath = storage.MapFilePath(cssFilePath);
            var cssFileLock = new InterProcessLock(absoluteTempPath);

            string styles = null;
            try
            {
                // A missing stylesheet leaves styles null, which string.Format renders as empty,
                // so the result is then just the page HTML.
                if (storage.FileExists(cssFilePath))
                {
                    using (Stream stream = storage.GetFile(cssFilePath))
                    using (StreamReader strReader = new StreamReader(stream))
                    {
                        styles = strReader.ReadToEnd();
                    }
                }
            }
            finally
            {
                cssFileLock.Dispose();
            }

            text = string.Format(@"{0}{1}", styles, text);
            
            return text;

        }

        /// <summary>
        /// Gets the resource for HTML (image, CSS, JS, etc)
        /// </summary>
        /// <param name="documentPath">Path to the original document</param>
        /// <param name="resourcePath">Path to the resource</param>
        /// <param name="relativeToOriginal">False - for storing in the cache, true - for the original document</param>
        /// <returns>Resource contents</returns>
        public byte[] GetResourceForHtml(string documentPath, string resourcePath, bool relativeToOriginal)
        {
            byte[] fileBytes = null;

            // Relative-to-original resources are resolved against the original document's
            // directory in the main storage, as links inside a source HTML file are.
            if (relativeToOriginal)
            {
                string dir = Path.GetDirectoryName(documentPath);

                // Rooted paths or paths that climb above the document's directory yield null
                // instead of reading outside it.
                if (!StaysInsideFolder(dir, resourcePath))
                {
                    return null;
                }

                string fullPath = Path.Combine(dir, resourcePath);

                // A missing resource yields null rather than an exception.
                if (UnwrappedStorage.FileExists(fullPath))
                {
                    using (Stream fileStream = UnwrappedStorage.GetFile(fullPath))
                    using (BinaryReader br = new BinaryReader(fileStream))
                    {
                        fileBytes = br.ReadBytes((int)fileStream.Length);
                    }
                }
            }
            else
            {
                // Checked against an empty folder, so any net climb is refused; "a/../b" passes
                // while "../b" and "a/../../b" return null.
                if (!StaysInsideFolder(string.Empty, resourcePath))
                {
                    return null;
                }

                string cacheName = GetDocumentCacheFolder(documentPath);
                IFileStorage storage = _cacheStorage ?? UnwrappedStorage;

                string location = ImagesRootFolder;
                if (_cacheStorage != null)
                {
                    location = string.Empty;
                }
                
                // The resource path is resolved inside this document's dated cache folder.
                var filePath = Path.Combine(location, cacheName, resourcePath);
                string absolutePath = storage.MapFilePath(filePath);
                var fileLock = new InterProcessLock(absolutePath);

                try
                {
                    if (storage.FileExists(filePath))
                    {
                        using (Stream fileStream = storage.GetFile(filePath))
                        using (BinaryReader br = new BinaryReader(fileStream))
                        {
                            fileBytes = br.ReadBytes((int)fileStream.Length);
                        }
                    }
                }
                finally
                {
                    fileLock.Dispose();
                }
            }

            return fileBytes;
        }

        /// <summary>
        /// Reads the shared r/style.css from the document's dated cache folder, the stylesheet the
        /// spreadsheet post-processing leaves there; returns null when it is absent.
        /// </summary>
        public string GetDocumentCss(string filePath)
        {
            string cacheName = GetDocumentCacheFolder(filePath);
            IFileStorage storage = _cacheStorage ?? UnwrappedStorage;

            string cacheRootFolder = ImagesRootFolder;
            if (_cacheStorage != null)
            {
                cacheRootFolder = string.Empty;
            }

            string cssDirectory = Path.Combine(cacheRootFolder, cacheName, _resourceDirectory);
            string cssFilePath;

            cssFilePath = Path.Combine(cssDirectory, _cssFileName);

            string absoluteTempPath = storage.MapFilePath(cssFilePath);
            var cssFileLock = new InterProcessLock(absoluteTempPath);

            string styles = null;
            try
            {
                if (storage.FileExists(cssFilePath))
                {
                    using (Stream stream = storage.GetFile(cssFilePath))
                    using (StreamReader strReader = new StreamReader(stream))
                    {
                        styles = strReader.ReadToEnd();
                    }
                }
            }
            finally
            {
                cssFileLock.Dispose();
            }

            return styles;
        }

        /// <summary>
        /// Generates embedded JavaScript viewer (javascript/viewer/doc/{guid}/embedded.js)
        /// </summary>
        /// <param name="filePath">Path to original document</param>
        /// <param name="descForHtmlBasedEngine">Indicates whether or not the description is needed due to using of the HTML-based engine</param>
        /// <param name="descForImageBasedEngineWithoutTextSelection">Indicates whether or not the description is needed due to using of the image-based engine with no text selection</param>
        /// <param name="saveToCustomTempStorage">Save to custom Temp Storage</param>
        /// <param name="returnConttents">Indicates that the contents needs to be returned</param>
        /// <param name="progressCallback">Progress callback</param>
        /// <param name="openedDocument">Opened document</param>
        /// <param name="quality">Image quality</param>
        /// <returns>The description contents if requested, otherwise null</returns>
        public string GenerateJavaScriptDescription(string filePath, bool descForHtmlBasedEngine = false,
            bool descForImageBasedEngineWithoutTextSelection = false, bool saveToCustomTempStorage = false,
            bool returnConttents = false, ProgressDelegate progressCallback = null, IDocument openedDocument = null, int?quality = null)
        {           
            // Sets the shared path because GetDocumentTypes() below and the document factories
            // read it.
            _filePath = filePath;
            // Missing documents are tolerated here, so the time string may come from the newest
            // dated cache folder instead of the file.
            var lastFileModification = GetModificationTimeString(filePath, true, true);
           
            var types = GetDocumentTypes();
            var ext = Path.GetExtension(filePath);
            var fileType = TypesMapper.GetFileType(ext);
            bool isHtml = fileType == FileType.Html || fileType == FileType.Htm;
            bool isTxt = fileType == FileType.Txt;
            // The HTML engine gets its own description file, "embedded-html.js", while other
            // engines use "embedded.js".
            var embeddScript = "embedded";
            if (descForHtmlBasedEngine)
            {
                embeddScript += "-html";
            }

            // The script sits in the same dated folder as the document's other output, so a
            // changed document gets a fresh script.
            string jsPath = Path.Combine(filePath, lastFileModification);
            var jsFile = Path.Combine(jsPath, Path.ChangeExtension(embeddScript, ".js"));
            var jsFileAbsolutePath = _tempStorage.MapFilePath(jsFile);


            // The folder is created up front because every branch below writes into it.
            if (!_tempStorage.FolderExists(jsPath))
            {
                _tempStorage.CreateFolder(jsPath);
            }

            var isDocumentWords = types.Any(t => t == DocumentType.Words);
            var isDocumentCells = types.Any(t => t == DocumentType.Cells);
            var isDocumentSlides = types.Any(t => t == DocumentType.Slides);
            var isDocumentDiagram = types.Any(t => t == DocumentType.Diagram);
            var isDocumentTagged = types.Any(t => t == DocumentType.TaggedImage);
            var isDocumentDesign = types.Any(t => t == DocumentType.Autocad);
            var isDocumentProject = types.Any(t => t == DocumentType.Project);

            // HTML and text documents get a fixed script, written only once, because they are
            // always shown as a single page.
            if ((isTxt || isHtml) && (descForHtmlBasedEngine || descForImageBasedEngineWithoutTextSelection))
            {
                if (!_tempStorage.FileExists(jsFile))
                {
                    var embedTextFile = "ViewerEmbedHandler.addEmbeddWithoutTextSelectionOption();";
                    var localFileFullPath = _tempStorage.MapFilePath(jsFile);
                    using (InterProcessLock interprocessLock = new InterProcessLock(localFileFullPath))
                    {

                        // With a custom temp storage the script is written through AddFile from
                        // memory; otherwise it is written straight to the mapped local path.
                        if (saveToCustomTempStorage)
                        {

                            using (Stream tempFileStream = new MemoryStream())
                            using (StreamWriter streamWriter = new StreamWriter(tempFileStream))
                            {
                                streamWriter.Write(embedTextFile);
                                streamWriter.Flush();
                                // Rewinds after flushing so AddFile reads the stream from its
                                // start.
                                tempFileStream.Seek(0, SeekOrigin.Begin);
                                _tempStorage.AddFile(jsFile, tempFileStream);
                            }
                        }
                        else
                        {
                            File.WriteAllText(localFileFullPath, embedTextFile);
                        }
                    }
                }
            }            
            else if (types != null && types.Any(t => t == DocumentType.Image))
            {
                // Image documents describe one page whose size comes from the original file; it is
                // written only if no script exists yet.
                if (!_tempStorage.FileExists(jsFile))
                {
                    var imageSize = GetImageSize();
                    var embedImageFile =
                        $@"ViewerEmbedHandler.addEmbedded('{imageSize.Width}','{imageSize.Height}', '{imageSize.Height}', '{imageSize.Width}','');";
                    var localFileFullPath = _tempStorage.MapFilePath(jsFile);
                    using (InterProcessLock interprocessLock = new InterProcessLock(localFileFullPath))
                    {

                        if (saveToCustomTempStorage)
                        {

                            using (Stream tempFileStream = new MemoryStream())
                            using (StreamWriter streamWriter = new StreamWriter(tempFileStream))
                            {
                                streamWriter.Write(embedImageFile);
                                streamWriter.Flush();
                                tempFileStream.Seek(0, SeekOrigin.Begin);
                                _tempStorage.AddFile(jsFile, tempFileStream);
                            }
                        }
                        else
                        {
                            File.WriteAllText(localFileFullPath, embedImageFile);
                        }
                    }
                }
            }
            else if (isDocumentProject && descForImageBasedEngineWithoutTextSelection)
            {
                var options = new ViewingOptions { CheckFileDateTime = true, Quality = quality };
                // These options carry only quality and date checking, so the folder has no width,
                // height or PDF suffix.
                var imageFolder = GetImagesFolder(filePath, options, false);
                var firstImageFile = string.Format(_pageImageFileNameTemplate, 0);
                var firstSlidePathStorage = Path.Combine(imageFolder, firstImageFile);

                if (_tempStorage.FileExists(firstSlidePathStorage))
                {
                    using (Stream imageStream = _tempStorage.GetFile(firstSlidePathStorage))
                    {
                        Size firstimgSize = Groupdocs.Auxiliary.Image.GetSize(imageStream);
                        var sb = new StringBuilder();
                        // The page count comes from the caller's open document when given;
                        // otherwise GetPageCount opens the file again under its own lock.
                        int pageCount = openedDocument != null ? openedDocument.PageCount : GetPageCount(filePath);
                        for (int i = 0; i < pageCount; i++)
                        {
                            if (i != 0) sb.Append(',');
                            // Page ids are zero-based here ("pg_0", "pg_1", …), and each entry
                            // carries the first image's width and height.
                            sb.AppendFormat("{{\"id\":\"pg_{2}\",\"cssClass\":\"pagebackground.png\",\"width\":{0},\"height\":{1}, \"uri\": \"\", \"zoomWidth\": 0, \"zoomHeight\": 0}}", firstimgSize.Width, firstimgSize.Height, i);
                        }
                        var jsContent =
                           $@"if(typeof pageListDef == 'undefined')  var pageListDef={{'pageList':[{sb.ToString()}], 'defaultHeight': {firstimgSize.Height}, 'defaultWidth': {firstimgSize.Width}}}; else pageListDef.defaultHeight = pageListDef['defaultHeight'] = {firstimgSize.Height}, pageListDef.defaultWidth = pageListDef['defaultWidth'] = {firstimgSize.Width}; ViewerEmbedHandler.addDefinedScripts();";

                        var localFileFullPath = _tempStorage.MapFilePath(jsFile);
                        using (InterProcessLock interprocessLock = new InterProcessLock(localFileFullPath))
                        {

                            if (saveToCustomTempStorage)
                            {

                                using (Stream tempFileStream = new MemoryStream())
                                using (StreamWriter streamWriter = new StreamWriter(tempFileStream))
                                {
                                    streamWriter.Write(jsContent);
                                    streamWriter.Flush();
                                    tempFileStream.Seek(0, SeekOrigin.Begin);
                                    _tempStorage.AddFile(jsFile, tempFileStream);
                                }
                            }
                            else
                            {
                                File.WriteAllText(localFileFullPath, jsContent);
                            }
                        }
                    }
                }
            }
            else
            {
                // Here the existence check runs inside the lock, so two processes never generate
                // the same script at once.
                using (InterProcessLock interprocessLock = new InterProcessLock(jsFileAbsolutePath))
                {
                    if (!_tempStorage.FileExists(jsFile))
                    {
                        IDocument doc = null;
                        try
                        {
                            // A document the caller already opened is reused only for these types;
                            // otherwise a new one is opened, natively for Word when a description
                            // flag is set and as a PDF in all other cases.
                            if (openedDocument != null &&
                                (isDocumentWords || isDocumentCells || isDocumentSlides || isDocumentDiagram
                                    || isDocumentTagged || isDocumentDesign))
                            {
                                doc = openedDocument;
                            }
                            else
                            {
                                doc = isDocumentWords &&
                                        (descForHtmlBasedEngine || descForImageBasedEngineWithoutTextSelection)
                                        ? ViewingDocumentFactory.Create(filePath, WrappedStorage)
                                        : ViewingDocumentFactory.CreatePdf(filePath, WrappedStorage, OutputFolder, _tempStorage,lastFileModification, saveToCustomTempStorage);
                            }

                            // Progress events go to the caller's callback; adding a null delegate
                            // is harmless.
                            doc.Progress += progressCallback;

                            if (saveToCustomTempStorage)
                            {
                                using (Stream tempFileStream = new MemoryStream())
                                {
                                    var bundle = new DocumentStreamsBundle();
                                    // Saving as PDF with PageInfoOnly set when either description
                                    // flag is on; with a stream bundle, the first stream produced
                                    // is stored as the script file.
                                    doc.SaveAs(bundle, FileType.Pdf,  new SaverOptions { PageInfoOnly = descForHtmlBasedEngine || descForImageBasedEngineWithoutTextSelection });

                                    _tempStorage.AddFile(jsFile, bundle.StreamItems[0].Stream);
                                }
                            }
                            else
                            {
                                doc.SaveAs(jsFileAbsolutePath, FileType.Pdf, new SaverOptions { PageInfoOnly = descForHtmlBasedEngine || descForImageBasedEngineWithoutTextSelection });
                            }
                        }
                        finally
                        {
                            // Documents opened here are disposed, but a document the caller passed
                            // in stays open and remains the caller's to dispose.
                            if (doc != null && openedDocument == null)
                                doc.Dispose();
                        }
                    }
                }
            }

            string contents = null;
            // Reading back under the file lock returns the script as written, even when it was
            // generated by another call.
            if (returnConttents)
            {
                using (new InterProcessLock(jsFileAbsolutePath))
                using (StreamReader strReader = new StreamReader(_tempStorage.GetFile(jsFile)))
                {
                    contents = strReader.ReadToEnd();
                }
            }

            return contents;
        }

        public IDocument GetPdf(Stream fileContents, string fileExtension, string pathToResultPdf)
        {
            // The first document type mapped to the extension decides how the stream is parsed, so
            // the mapper must return at least one type.
            DocumentType documentType = TypesMapper.GetDocumentTypes(fileExtension)[0];
            using (IDocument document = DocumentsFactory.CreateDocument(fileContents, documentType, fileExtension))
            {
                document.SaveAs(pathToResultPdf, FileType.Pdf, null);
            }

            // The PDF file written above is reopened and returned; the caller owns the result and
            // must dispose it.
            IDocument pdfDocument = new PdfDocument();
            pdfDocument.Open(pathToResultPdf);
            return pdfDocument;
        }

        public Stream MergePdfDocuments(ICollection<IDocument> documents)
        {
            // Copies the collection into an array, so the first document becomes the merge base
            // and the rest are appended in collection order; at least one document is required.
            IDocument[] allDocuments = new IDocument[documents.Count];
            documents.CopyTo(allDocuments, 0);

            IDocument[] otherDocuments = new IDocument[allDocuments.Length - 1];
            Array.Copy(allDocuments, 1, otherDocuments, 0, allDocuments.Length - 1);

            IDocument merged = allDocuments[0].MergeWith(otherDocuments);
            return merged.DocumentContents;
        }

        public string GetPdfWithPrintDialog(string filePath)
        {
            _filePath = filePath;
            using (IDocument document = ViewingDocumentFactory.CreatePdf(_filePath, WrappedStorage, OutputFolder, _tempStorage, null, false))
            {
                IFileStorage storage = _tempStorage;
                // The print copy is written into the temp folder mapped for the document path,
                // named with a "_print" suffix, so "docs/report.docx" yields "report_print.pdf".
                string documentFolder = storage.MapFilePath(_filePath);
                string printFilePath = Path.Combine(documentFolder,
                    Path.ChangeExtension(Path.GetFileNameWithoutExtension(_filePath) + "_print", ".pdf"));
                document.Print(printFilePath);
                return printFilePath;
            }
        }

        public int GetPageCount(string filePath, bool convertToPdfFirst = false)
        {
            _filePath = filePath;
            var mappedStoragePath = WrappedStorage.MapFilePath(filePath);
            // Locking the mapped document path keeps other processes from regenerating it while it
            // is opened just to count pages.
            var fileLock = new InterProcessLock(mappedStoragePath);

            try
            {
                // splitPdf is false, so OpenDocument never returns null here; convertToPdfFirst
                // counts pages of the PDF conversion instead of the native document.
                using (IDocument document = OpenDocument(filePath, convertToPdfFirst, false, true, true, false))
                {
                    return document.PageCount;
                }
            }
            finally
            {
                fileLock.Dispose();
            }
        }

        public string GetProcessingFolderFullPath()
        {
            // Mapping the empty relative path gives the absolute root of the temp storage.
            return _tempStorage.MapFilePath(string.Empty);
        }

        public Size GetPageSize(string filePath, bool usePdf, int? width = null, int? quality = null)
        {
            // Only page 0's cached image is measured, so the size reported is the first page's.
            string imagePath = GetCachedImageFullPath(filePath, 0, usePdf, width, quality, null);

            // FileShare.ReadWrite lets other writers keep the file open while it is read; image
            // data validation is turned off when decoding.
            using (Stream stream = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream, false, false))
            {
                return image.Size;
            }
        }

        public string GetImagesFolder(string filePath, int? quality = null, int? width = null, int? height = null, bool usePdf = false)
        {
            // A null width or height formats as empty, so quality 80 with width 800 gives the
            // folder "80@800x"; date checking is always on here.
            return GetImagesFolder(filePath,
                quality.HasValue ? quality.ToString() : string.Empty,
                string.Format(_dimenstionTemplate, width, height),
                usePdf ? DocumentType.Pdf : DocumentType.Undefined,
                true);
        }

        public string GetCachedImageFullPath(string documentPath, int pageIndex, bool usePdf, int? width = null, int? quality = null, int? height = null)
        {
            string imagesFolder = GetImagesFolder(documentPath, quality, width, height, usePdf);
            string imagePath = Path.Combine(imagesFolder, string.Format(_pageImageFileNameTemplate, pageIndex));
            // The relative image path is mapped into the cache storage, or under ImagesRootFolder
            // in the main storage.
            return GetCachedFilePath(imagePath);
        }

        public byte[] GetCachedImage(string documentPath, int pageIndex, int? width = null, int? quality = null, int? height = null, bool usePdf = false)
        {
            var types = GetDocumentTypes(documentPath);
            if (!usePdf)
            {
                // Spreadsheet images are always read from the PDF-based folder, matching
                // GeneratePageImagesInternal, which forces UsePdf for spreadsheets when date
                // checking is on.
                if (types.Any(type => type == DocumentType.Cells))
                {
                    usePdf = true;
                }
            }

            string imagesFolder = GetImagesFolder(documentPath, quality, width, height, usePdf);
            string imagePath = Path.Combine(imagesFolder, string.Format(_pageImageFileNameTemplate, pageIndex));

            Stream imageStream = null;
            try
            {
                if (_cacheStorage == null)
                {
                    // Without a dedicated cache, images are read from the main storage under
                    // ImagesRootFolder.
                    imageStream = UnwrappedStorage.GetFile(Path.Combine(ImagesRootFolder, imagePath));
                }
                else
                {
                    imageStream = _cacheStorage.GetFile(imagePath);
                }

                // The whole image is buffered and returned as a byte array; the source stream is
                // disposed in the finally block.
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    imageStream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
            finally
            {
                if (imageStream != null)
                {
                    imageStream.Dispose();
                }
            }
        }

        public string GetPathToPdfFile(string filePath)
        {
            var types = GetDocumentTypes(filePath);
            // Image documents have no PDF form, so null is returned at once.
            if (types != null && types.Any(type => type == DocumentType.Image))
            {
                return null;
            }

            _filePath = filePath;
            string lastFileModification = GetModificationTimeString(filePath, true, false);
            // The PDF-backed document is created with the current time string and disposed at
            // once; only the file it leaves behind is used below.
            using (ViewingDocumentFactory.CreatePdf(filePath, WrappedStorage, OutputFolder, _tempStorage, lastFileModification, false))
            {
            }

            // The path checked is document.pdf inside the document's dated temp folder; null is
            // returned when it does not exist.
            string pdfPath = _tempStorage.MapFilePath(Path.Combine(GetDocumentCacheFolder(filePath), _pdfFileName));
            if (File.Exists(pdfPath))
            {
                return pdfPath;
            }

            return null;
        }

        public void GenerateOnePageImageFromPdf(string filePath, int pageNumber, int? quality, bool isLicensed)
        {
            IDocument document;

            // The lock covers only the swap of the cached document: it is reopened when there is
            // none, when another path is asked for, or when the file's write time changed.
            lock (_documentLock)
            {
                string mappedStoragePath = WrappedStorage.MapFilePath(filePath);
                DateTime lastWriteTimeUtc = File.GetLastWriteTimeUtc(mappedStoragePath);

                if (_document == null || filePath != _filePath || _lastWriteTimeUtc != lastWriteTimeUtc)
                {
                    _filePath = filePath;
                    IDocument previous = _document;
                    // The new document is opened before the previous one is disposed, so a failed
                    // open keeps the old one cached. It is a PDF conversion, and without a license
                    // only PDF sources are allowed.
                    _document = OpenDocument(filePath, true, false, true, isLicensed, false);
                    if (previous != null)
                    {
                        previous.Dispose();
                    }
                    _lastWriteTimeUtc = File.GetLastWriteTimeUtc(mappedStoragePath);
                }

                document = _document;
            }

            // One page, at full size, rendered through the PDF, with date checking so the folder
            // is dated.
            var options = new ViewingOptions
            {
                Width = null,
                Height = null,
                Quality = quality,
                FirstPage = pageNumber,
                PageCount = 1,
                UsePdf = true,
                CheckFileDateTime = true
            };

            // The full-size images folder is created in temp storage if needed before saving.
            string imagesFolder = GetImagesFolder(filePath, options, true);
            if (!_tempStorage.FolderExists(imagesFolder))
            {
                _tempStorage.CreateFolder(imagesFolder);
            }

            // Formatting the template with an empty index gives "page_.jpg"; an image document
            // uses "page_0.jpg" instead.
            string imagePath = _tempStorage.MapFilePath(Path.Combine(imagesFolder, string.Format(_pageImageFileNameTemplate, string.Empty)));
            if (document.Type == DocumentType.Image)
            {
                imagePath = _tempStorage.MapFilePath(Path.Combine(imagesFolder, string.Format(_pageImageFileNameTemplate, 0)));
            }

            var saverOptions = (SaverOptions)options;
            // A false result from the saver becomes a ViewingException.
            if (!document.SaveAs(imagePath, FileType.Jpg, saverOptions))
            {
                throw new ViewingException("Failed to generate document");
            }

            var ranges = new PagesRange[] { new PagesRange(pageNumber, pageNumber) };
            // With width and height null, MoveImagesToPermanentStorage copies rather than moves;
            // the range (p,p) covers exactly page p.
            MoveImagesToPermanentStorage(filePath, options, ranges, pageNumber);
        }

        public IFileStorage GetStorage()
        {
            return UnwrappedStorage;
        }

        public IFileStorage GetCacheStorage()
        {
            return _cacheStorage ?? UnwrappedStorage;
        }

        public string GetCacheRootFolder()
        {
            // With a dedicated cache storage, cached paths are relative to its root; otherwise
            // they are nested under ImagesRootFolder in the main storage.
            string cacheRootFolder = ImagesRootFolder;
            if (_cacheStorage != null)
            {
                cacheRootFolder = string.Empty;
            }
            return cacheRootFolder;
        }

        private int GeneratePageImagesInternal(string filePath, ViewingOptions options, string outputFolder)
        {
            // Sets the shared path, so OutputFolder and the parameterless helpers point at this
            // document.
            _filePath = filePath;

            // Moves and deletes use the caller's output folder, or the document path when none is
            // given.
            var tempOutputFolder = outputFolder ?? filePath;
            var types = GetDocumentTypes();

            bool isDocumentImage = types.Any(t => t == DocumentType.Image);
            bool isDocumentCells = types.Any(t => t == DocumentType.Cells);
            bool isDocumentProject = types.Any(t => t == DocumentType.Project);

            // Spreadsheets are rendered through the PDF when date checking is on; this changes the
            // caller's options object.
            if (options.CheckFileDateTime)
            {
                if (isDocumentCells && !options.UsePdf)
                    options.UsePdf = true;
            }

            var storage = _tempStorage;
            // Full-size images are always rendered first into this temp folder; resized images are
            // derived from them later.
            var imagesFolder = GetImagesFolder(options, true);

            IDocument doc = null;
            int totalPages = 0;

            if (!storage.FolderExists(imagesFolder))
            {
                storage.CreateFolder(imagesFolder);
            }

            ViewingOptions requiredPageOption;
            PagesRange[] requiredPages = null;

            // This early check runs only when FirstPage is non-zero and PageCount is set. If the
            // cache already has every requested page, the page count is read from the cached files
            // and nothing is rendered. If temp storage already holds all the full-size pages, the
            // total is taken as FirstPage + PageCount (3 + 2 = 5) so the document need not be
            // opened.
            if (options.FirstPage != null && options.FirstPage != 0 && options.PageCount != null)
            {
                var missingRanges = GetPageRanges(GetCacheStorage(), options, GetCacheRootFolder());

                if (missingRanges.Length == 0)
                    return GetPageCountFromHtmlFiles(GetCacheStorage(), GetCacheRootFolder(), options);

                requiredPageOption = (ViewingOptions)options.Clone();
                requiredPageOption.Width = requiredPageOption.Height = null;
                requiredPages = GetPageRanges(_tempStorage, requiredPageOption, string.Empty);

                if (requiredPages.Length == 0)
                {
                    totalPages = options.FirstPage.Value + options.PageCount.Value;
                }
            }

            // Opens the document lazily and records its page count through the closure; it runs
            // only when the count is unknown or rendering needs the document.
            Action getDocObject = () =>
            {
                doc = OpenDocument(filePath, options.UsePdf, false, options.CheckFileDateTime);
                totalPages = doc.PageCount;
            };

            try
            {
                if (isDocumentImage)
                {
                    totalPages = 1;
                }
                else
                {
                    if (totalPages == 0)
                        getDocObject();

                    // The JavaScript description is written as soon as the document is available;
                    // it is the variant without text selection when not rendering through the PDF.
                    if (options.CheckFileDateTime)
                        GenerateJavaScriptDescription(filePath, false, !options.UsePdf, options.SaveToCustomTempStorage, false, null, doc, options.Quality);
                }

                // Limits the page count to what remains after FirstPage; with 10 pages and
                // FirstPage 8, a PageCount of 5 or null becomes 2.
                options.PageCount = Math.Min(options.PageCount ?? totalPages, totalPages - (options.FirstPage ?? 0));

                // Copy of the options without width and height, so lookups below check the
                // full-size images.
                requiredPageOption = (ViewingOptions)options.Clone();
                requiredPageOption.Width = requiredPageOption.Height = null;

                // When the cache already has every page at the requested size, only full-size
                // images the cache lacks are copied from temp, and the method returns.
                var pages = GetPageRanges(GetCacheStorage(), options, GetCacheRootFolder());

                if (pages.Length == 0)
                {
                    if (!requiredPageOption.DeleteFullSizeImages)
                        MoveImagesBackFromTempFolder(requiredPageOption, totalPages, tempOutputFolder);

                    return totalPages;
                }

                // Lists full-size pages absent from temp storage; when none are missing, the
                // existing full-size images are only copied to the cache.
                requiredPages = GetPageRanges(storage, requiredPageOption, string.Empty);

                if (requiredPages.Length == 0)
                {
                    if (!requiredPageOption.DeleteFullSizeImages)
                        MoveImagesBackFromTempFolder(requiredPageOption, totalPages, tempOutputFolder);
                }
                else
                {
                    SaverOptions saverOptions = (SaverOptions)requiredPageOption;

                    // Split PDFs are rendered page by page in parallel; the first collected
                    // exception is rethrown so callers see the original exception type.
                    if (!isDocumentImage && options.UsePdf && options.SplitPdf)
                    {
                        try
                        {
                            SavePageImagesInParallel(saverOptions, requiredPages, totalPages, imagesFolder);
                        }
                        catch (AggregateException ex)
                        {
                            throw ex.InnerExceptions[0];
                        }
                    }
                    else
                    {
                        if (doc == null)
                            getDocObject();

                        saverOptions.PagesRanges = requiredPages;

                        // Image and HTML documents produce a single "page_0.jpg"; other documents
                        // pass the unformatted "page_{0}.jpg" template to the saver.
                        string imagePath =
                            Path.Combine(imagesFolder,
                                doc.Type == DocumentType.Image || doc.Type == DocumentType.Html ? string.Format(_pageImageFileNameTemplate, 0) : _pageImageFileNameTemplate);

                        var destFile = storage.MapFilePath(imagePath);

                        doc.Progress += options.ProgressCallback;

                        // With a custom temp storage, the saver fills a stream bundle; each stream
                        // is stored under the name the saver assigned, or under the single image
                        // path for image documents.
                        if (options.SaveToCustomTempStorage)
                        {
                            var bundle = new DocumentStreamsBundle();

                            saverOptions.SupposedOutPathForStream = imagePath;
                            doc.SaveAs(bundle, FileType.Jpeg, saverOptions);

                            for (int i = 0; i < bundle.StreamItems.Count; i++)
                            {
                                var streamItem = bundle.StreamItems[i];

                                storage.AddFile(isDocumentImage ? imagePath : streamItem.SupposedFileName, streamItem.Stream);
                            }
                        }
                        else
                        {
                            // A false result from the saver becomes a ViewingException.
                            if (!doc.SaveAs(destFile, FileType.Jpeg, saverOptions))
                                throw new ViewingException("Failed to generate document");
                        }

                        if (options.CheckFileDateTime)
                        {
                            // The project description is regenerated now that page images exist,
                            // because that branch of GenerateJavaScriptDescription measures the
                            // first page image and writes nothing without it.
                            if (isDocumentProject)
                            {
                                GenerateJavaScriptDescription(filePath, false, !options.UsePdf, options.SaveToCustomTempStorage, false, null, doc, options.Quality);
                            }
                        }
                    }

                    // Full-size pages just rendered are copied to the cache unless they are to be
                    // deleted afterwards.
                    if (!requiredPageOption.DeleteFullSizeImages)
                        MoveImagesToPermanentStorage(tempOutputFolder, requiredPageOption, requiredPages, totalPages);
                }
            }
            finally
            {
                // Disposing in finally releases the document on every path, including a failed
                // save.
                if (doc != null)
                {
                    doc.Dispose();
                    doc = null;
                }
            }

            // When a size is requested, resized images are made from the full-size ones in temp
            // storage and moved to the cache for FirstPage through LastPage.
            if (options.Height != null || options.Width != null)
            {
                ResizePageImages(options);
                MoveImagesToPermanentStorage(tempOutputFolder, options,
                    new PagesRange[1] { new PagesRange(options.FirstPage ?? 0, options.LastPage) }, totalPages);
            }

            // Full-size images rendered for resizing are removed from temp storage afterwards.
            if (options.DeleteFullSizeImages)
            {
                DeleteImages(tempOutputFolder, requiredPageOption, requiredPages, totalPages);
            }
            
            return totalPages;
        }

        protected string ParseCssOrSvg(bool isCss, string documentPath, string cssFilePath, string resourceDir, string prefix, int position)
        {
            // A URL counts as external if it starts with "http:", "https:" or a protocol-relative
            // "//"; such URLs are not looked up in the storage.
            var externalUrlRegex = new Regex("^(https?:)?//", RegexOptions.IgnoreCase);
            bool isExternal = externalUrlRegex.IsMatch(cssFilePath);
            string contents = null;

            if (!isExternal)
            {
                string dir = Path.GetDirectoryName(documentPath);
                // A local file is resolved relative to the document's directory; if it is missing,
                // null is returned and nothing is written.
                string fullPath = Path.Combine(dir, cssFilePath);

                if (UnwrappedStorage.FileExists(fullPath))
                {
                    using (Stream fileStream = UnwrappedStorage.GetFile(fullPath))
                    using (StreamReader strReader = new StreamReader(fileStream))
                    {
                        contents = strReader.ReadToEnd();
                    }
                }
            }

            if (!isExternal && contents == null)
            {
                return null;
            }

            string parsedContents;
            // The same prefix and position are passed to the CSS or SVG parser so URLs inside the
            // file are rewritten like those in the page.
            if (isCss)
            {
                parsedContents = new CssParser().ParseCss(contents, cssFilePath, prefix, position);
            }
            else
            {
                parsedContents = new SvgParser().ParseAndFixSvg(contents, cssFilePath, prefix, position);
            }

            if (isExternal)
            {
                // External files get a random name with a .css extension, so the URL itself never
                // becomes a file path.
                cssFilePath = Path.ChangeExtension(Path.GetRandomFileName(), ".css");
            }

            // Only the file name is kept, so "css/site.css" is written as "site.css" directly in
            // the resource folder; that name is returned for the page to link to.
            string fileName = Path.GetFileName(cssFilePath);
            string resourcePath = Path.Combine(resourceDir, fileName);

            if (!_tempStorage.FolderExists(resourceDir))
            {
                _tempStorage.CreateFolder(resourceDir);
            }

            string localResourcePath = _tempStorage.MapFilePath(resourcePath);
            // The locked write keeps concurrent requests from overlapping on the same resource
            // file.
            using (new InterProcessLock(localResourcePath))
            {
                File.WriteAllText(localResourcePath, parsedContents);
            }

            return fileName;
        }

        protected string GetImagesFolder(ViewingOptions options, bool fullSize = false)
        {
            // Rooted at OutputFolder, which is the current _filePath unless a subclass overrides
            // it.
            return GetImagesFolder(OutputFolder, options, fullSize);
        }

        protected string GetImagesFolder(string filePath, ViewingOptions options, bool fullSize = false)
        {
            // fullSize drops width and height, so full-size and resized images of the same quality
            // sit in sibling folders.
            return GetImagesFolderBySize(filePath,
                options.Quality,
                fullSize ? null : options.Width,
                fullSize ? null : options.Height,
                options.UsePdf ? DocumentType.Pdf : DocumentType.Undefined,
                options.CheckFileDateTime);
        }

        protected string GetImagesFolderBySize(string filePath, int? quality = null, int? width = null, int? height = null, DocumentType docType = DocumentType.Undefined, bool checkFileDateTime = false)
        {
            return GetImagesFolder(filePath,
                quality.HasValue ? quality.ToString() : string.Empty,
                string.Format(_dimenstionTemplate, width, height),
                docType,
                checkFileDateTime);
        }

        protected virtual string GetImagesFolder(string filePath, string quality, string dimension, DocumentType docType = DocumentType.Undefined, bool checkFileDateTime = false)
        {
            // Builds <path>/<time string>/<quality>@<dimension>; when date checking is off, the
            // time string is null and that level is left out.
            string lastFileModification = GetModificationTimeString(filePath, checkFileDateTime, true);
            string imagesFolder = Path.Combine(filePath, lastFileModification ?? string.Empty,
                string.Format(_imagesFolderTemplate, quality, dimension ?? string.Empty));

            if (docType != DocumentType.Undefined)
            {
                return Path.ChangeExtension(imagesFolder, docType.ToString());
            }

            return imagesFolder;
        }

        protected string GetModificationTimeString(string filePath = null, bool checkFileDateTime = true, bool ignoreDocumentAbsence = true)
        {
            // Starts from the time of the currently opened document, which is the result when no
            // path is given or the path is neither found nor ignored.
            DateTime? modificationTime = _lastWriteTimeUtc;

            if (filePath != null)
            {
                // With date checking off, a path never gets a dated folder level.
                if (!checkFileDateTime)
                {
                    return null;
                }

                if (WrappedStorage.FileExists(filePath))
                {
                    // An existing document's time comes from the storage's file date.
                    modificationTime = WrappedStorage.GetFileDateTime(filePath);
                }
                else if (ignoreDocumentAbsence)
                {
                    // For a missing document, the newest dated subfolder in its cache folder is
                    // used, so cached output can still be served after the original is deleted.
                    IFileStorage storage = _cacheStorage ?? UnwrappedStorage;
                    string cacheRootFolder = ImagesRootFolder;
                    if (_cacheStorage != null)
                    {
                        cacheRootFolder = string.Empty;
                    }

                    var folders = storage.ListEntities(Path.Combine(cacheRootFolder, filePath))
                        .Where(entity => entity.IsDirectory)
                        .ToArray();

                    DateTime? latest = null;
                    for (int i = 0; i < folders.Length; i++)
                    {
                        DateTime parsed;
                        // Folder names store colons as underscores, so they are converted back
                        // before being parsed exactly in the invariant culture; names that do not
                        // parse are ignored.
                        if (DateTime.TryParseExact(folders[i].Name.Replace('_', ':'), "yyyy-MM-ddTHH:mm:ss",
                            CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                        {
                            if (!latest.HasValue || parsed > latest.Value)
                            {
                                latest = parsed;
                            }
                        }
                    }

                    // Null when no dated folder parses, which leaves the result null.
                    modificationTime = latest;
                }
            }

            if (!modificationTime.HasValue)
            {
                return null;
            }

            // Colons are replaced with underscores because they are not allowed in Windows file
            // names; the parsing above reverses this.
            return modificationTime.Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture).Replace(':', '_');
        }

        protected virtual IDocument OpenDocument(bool usePdf, bool splitPdf, bool checkFileDateTime = false, bool isLicensed = true, bool saveToCustomTempStorage = false)
        {
            return OpenDocument(_filePath, usePdf, splitPdf, checkFileDateTime, isLicensed, saveToCustomTempStorage);
        }

        protected virtual IDocument OpenDocument(string filePath, bool usePdf, bool splitPdf, bool checkFileDateTime = false, bool isLicensed = true, bool saveToCustomTempStorage = false)
        {
            // Split-PDF rendering works on per-page PDF files, so no whole document is opened and
            // null is returned.
            if (usePdf && splitPdf)
            {
                return null;
            }

            var types = GetDocumentTypes(filePath);

            // Without a license, a document with any non-PDF type is refused.
            if (!isLicensed && types.Any(type => type != DocumentType.Pdf))
            {
                throw new ViewingException("Only PDF documents can be viewed without a license");
            }

            // Native documents and images are opened directly; everything else is converted to a
            // PDF stored under the output folder with the current time string.
            IDocument document = !usePdf || types.Any(type => type == DocumentType.Image)
                ? ViewingDocumentFactory.Create(filePath, WrappedStorage)
                : ViewingDocumentFactory.CreatePdf(filePath, WrappedStorage, OutputFolder, _tempStorage,
                    GetModificationTimeString(filePath, checkFileDateTime, true), saveToCustomTempStorage);

            if (document == null)
            {
                throw new ViewingException("Failed to open document");
            }

            return document;
        }

        protected virtual DocumentType[] GetDocumentTypes(string filePath)
        {
            // An absolute URI has no meaningful extension and is treated as HTML.
            if (!Uri.IsWellFormedUriString(filePath, UriKind.Absolute))
            {
                return TypesMapper.GetDocumentTypes(Path.GetExtension(filePath));
            }

            return TypesMapper.GetDocumentTypes(FileType.Html);
        }

        protected virtual DocumentType[] GetDocumentTypes()
        {
            return GetDocumentTypes(_filePath);
        }

        /// <summary>
        /// Storage used to open and convert documents; subclasses can wrap the underlying storage
        /// here.
        /// </summary>
        protected virtual IFileStorage WrappedStorage
        {
            get { return _storage; }
        }

        /// <summary>
        /// Storage used for raw reads, existence checks and, with no dedicated cache, the cache
        /// itself.
        /// </summary>
        protected virtual IFileStorage UnwrappedStorage
        {
            get { return _storage; }
        }

        /// <summary>
        /// Per-document output folder, derived from the current _filePath.
        /// </summary>
        protected virtual string OutputFolder
        {
            get { return _filePath; }
        }

        protected int SplitPdf()
        {
            string pagesFolder = Path.Combine(OutputFolder, "pages");
            IFileStorage storage = _tempStorage;
            // Existing split pages are reused; if the pages folder holds any PDF files, their
            // count is returned without splitting again.
            pagesFolder = storage.MapFilePath(pagesFolder);

            if (Directory.Exists(pagesFolder))
            {
                int pageCount = Directory.GetFiles(pagesFolder, "*.pdf").Length;
                if (pageCount > 0)
                {
                    return pageCount;
                }
            }

            string pdfPath;
            var types = GetDocumentTypes();

            // A PDF source is split from its mapped path in the main storage; its file stream is
            // opened and closed at once first.
            if (types.Any(type => type == DocumentType.Pdf))
            {
                pdfPath = WrappedStorage.MapFilePath(_filePath);
                using (WrappedStorage.GetFile(_filePath))
                {
                }
            }
            else
            {
                // Other documents are split from document.pdf in the temp output folder; the
                // document is opened with date checking off, so no dated time string is passed,
                // matching the undated path built here.
                pdfPath = Path.Combine(OutputFolder, _pdfFileName);
                pdfPath = storage.MapFilePath(pdfPath);
                using (OpenDocument(true, false, false, true, false))
                {
                }
            }

            // Writes each page as page_{n}.pdf into the pages folder and returns the number of
            // pages.
            return PdfSplitter.Split(pdfPath, pagesFolder, "page_{0}.pdf");
        }

        protected void ResizePageImages(ViewingOptions options)
        {
            IFileStorage storage = _tempStorage;
            string resizedImagesFolder = GetImagesFolder(options, false);
            string fullSizeImagesFolder = GetImagesFolder(options, true);

            if (!storage.FolderExists(resizedImagesFolder))
            {
                storage.CreateFolder(resizedImagesFolder);
            }

            // Resizes every page from FirstPage through LastPage, reading full-size images from
            // temp storage and skipping pages whose source stream comes back null.
            for (int page = options.FirstPage ?? 0; page <= options.LastPage; page++)
            {
                string imageFileName = string.Format(_pageImageFileNameTemplate, page);
                string sourcePath = Path.Combine(fullSizeImagesFolder, imageFileName);
                string destPath = Path.Combine(resizedImagesFolder, imageFileName);

                using (Stream sourceStream = storage.GetFile(sourcePath))
                {
                    if (sourceStream == null)
                        continue;

                    using (var resizedImage = JpegHelper.ResizeImage(sourceStream, options.Width, options.Height, true, false, null, null))
                    {
                        if (options.SaveToCustomTempStorage)
                        {
                            using (Stream resizedStream = new MemoryStream())
                            {
                                // Quality defaults to 100 when unset; the resized JPEG goes
                                // through AddFile for a custom temp storage and straight to the
                                // mapped path otherwise.
                                JpegHelper.SaveJpeg(resizedStream, resizedImage, options.Quality ?? 100);
                                resizedStream.Seek(0, SeekOrigin.Begin);
                                storage.AddFile(destPath, resizedStream);
                            }
                        }
                        else
                        {
                            JpegHelper.SaveJpeg(storage.MapFilePath(destPath), resizedImage, options.Quality ?? 100);
                        }
                    }
                }
            }
        }

        private void SavePageImagesInParallel(SaverOptions saverOptions, PagesRange[] pagesRanges, int totalPages, string imagesFolder)
        {
            var exceptions = new ConcurrentQueue<Exception>();
            var storage = _tempStorage;

            // Every parallel task shares this options object, whose range is fixed to the first
            // page of each page file.
            saverOptions.PagesRanges = new PagesRange[] { new PagesRange(0, 0) };

            foreach (var range in pagesRanges)
            {
                int fromPage = range.Min ?? 0;
                // Parallel.For's upper bound is exclusive, hence Max + 1: range (2,4) renders
                // pages 2, 3 and 4. A range with no maximum uses totalPages - 1 as the bound.
                int toPage = (range.Max + 1) ?? (totalPages - 1);

                Parallel.For(fromPage, toPage, pageIndex =>
                {
                    try
                    {
                        SavePageImageFromSplitPdf(storage, saverOptions, imagesFolder, pageIndex);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are collected so every page is still attempted; they are
                        // thrown together after all ranges finish.
                        exceptions.Enqueue(ex);
                    }
                });
            }

            if (exceptions.Count > 0)
            {
                throw new AggregateException(exceptions);
            }
        }

        protected PagesRange[] GetPageRanges(IFileStorage storage, ViewingOptions options, string imagesFolder)
        {
            // The folder is resolved under the given root (cache root or empty for temp storage),
            // using the size-specific images folder from the options.
            string folder = Path.Combine(imagesFolder, GetImagesFolder(options, false));

            if (!storage.FolderExists(folder))
            {
                // No folder means nothing is rendered, so the whole requested range counts as
                // missing.
                return new PagesRange[] { new PagesRange(options.FirstPage, options.LastPage) };
            }

            var entities = storage.ListEntities(folder);
            var ranges = new List<PagesRange>();
            PagesRange currentRange = null;

            // Scans the requested pages, opening a range at each missing page and closing it when
            // a present page appears. For pages 0 to 5 with only 0 and 3 present, the result is
            // (1,2) and (4,5), and an empty result means every page exists.
            for (int page = options.FirstPage ?? 0; page <= options.LastPage; page++)
            {
                string imageFileName = string.Format(_pageImageFileNameTemplate, page);
                bool exists = entities.Any(entity => !entity.IsDirectory && entity.Name == imageFileName);

                if (exists)
                {
                    if (currentRange != null)
                    {
                        currentRange.Max = page - 1;
                        currentRange = null;
                    }
                }
                else if (currentRange == null)
                {
                    currentRange = new PagesRange(page, options.LastPage);
                    ranges.Add(currentRange);
                }
            }

            return ranges.ToArray();
        }

        protected void MoveImagesToPermanentStorage(ViewingOptions options, PagesRange[] ranges, int totalPages)
        {
            MoveImagesToPermanentStorage(OutputFolder, options, ranges, totalPages);
        }

        protected void MoveImagesToPermanentStorage(string filePath, ViewingOptions options, PagesRange[] ranges, int totalPages)
        {
            string imagesFolder = GetImagesFolder(filePath, options, false);
            // The mediator transfers files from temp storage into the cache storage, or into the
            // main storage when there is no cache.
            var mediator = new StorageMediator(_tempStorage, _cacheStorage ?? UnwrappedStorage);

            string cacheRootFolder = ImagesRootFolder;
            if (_cacheStorage != null)
            {
                cacheRootFolder = string.Empty;
            }

            foreach (var range in ranges)
            {
                // Walks each range inclusively: page < Max + 1, so (1,2) covers pages 1 and 2.
                for (int page = range.Min ?? 0; page < ((range.Max + 1) ?? (totalPages - 1)); page++)
                {
                    string imageFileName = string.Format(_pageImageFileNameTemplate, page);
                    string sourcePath = Path.Combine(imagesFolder, imageFileName);
                    string destPath = Path.Combine(cacheRootFolder, imagesFolder, imageFileName);

                    // Resized images are moved out of temp storage, while full-size ones are
                    // copied so later resizes can still read them there.
                    if (options.Height != null || options.Width != null)
                    {
                        mediator.MoveFile(sourcePath, destPath);
                    }
                    else
                    {
                        mediator.CopyFile(sourcePath, destPath);
                    }
                }
            }
        }

        protected void MoveHtmlPagesToPermanentStorage(string filePath, PagesRange[] ranges, int totalPages)
        {
            string lastFileModification = GetModificationTimeString(filePath, true, true);
            // HTML pages live directly in the dated document folder, not in a size-specific images
            // folder.
            string documentFolder = Path.Combine(filePath, lastFileModification);
            var mediator = new StorageMediator(_tempStorage, _cacheStorage ?? UnwrappedStorage);

            string cacheRootFolder = ImagesRootFolder;
            if (_cacheStorage != null)
            {
                cacheRootFolder = string.Empty;
            }

            foreach (var range in ranges)
            {
                for (int page = range.Min ?? 0; page < ((range.Max + 1) ?? (totalPages - 1)); page++)
                {
                    string pageFileName = string.Format(_htmlPageFileNameTemplate, page);
                    string pageFilePath = Path.Combine(documentFolder, pageFileName);
                    // Each page file moves to the same relative path under the cache root,
                    // matching the path GetPageHtml reads.
                    mediator.MoveFile(pageFilePath, Path.Combine(cacheRootFolder, pageFilePath));

                    string resourceFolder = Path.Combine(documentFolder, _resourceDirectory);
                    if (_tempStorage.FolderExists(resourceFolder))
                    {
                        // The shared "r" folder is checked on every page, so it is moved whenever
                        // it still exists in temp storage.
                        mediator.MoveFolder(resourceFolder, Path.Combine(cacheRootFolder, resourceFolder), true);
                    }

                    // The per-page folder, for example "r2" for page 2, holds that page's
                    // style.css.
                    string pageResourceFolder = Path.Combine(documentFolder, string.Format(_htmlResourceDirectoryName + "{0}", page));
                    if (_tempStorage.FolderExists(pageResourceFolder))
                    {
                        mediator.MoveFolder(pageResourceFolder, Path.Combine(cacheRootFolder, pageResourceFolder), true);
                    }
                }
            }
        }

        protected void DeleteImages(string filePath, ViewingOptions options, PagesRange[] ranges, int totalPages)
        {
            // Called with size-free options, so this resolves to the full-size images folder in
            // temp storage.
            string imagesFolder = GetImagesFolder(filePath, options, false);

            foreach (var range in ranges)
            {
                for (int page = range.Min ?? 0; page < ((range.Max + 1) ?? (totalPages - 1)); page++)
                {
                    string imageFileName = string.Format(_pageImageFileNameTemplate, page);
                    string localImagePath = _tempStorage.MapFilePath(Path.Combine(imagesFolder, imageFileName));

                    // Pages with no file are skipped, so deleting again is harmless.
                    if (File.Exists(localImagePath))
                    {
                        File.Delete(localImagePath);
                    }
                }
            }
        }

        private Size GetImageSize()
        {
            // Reads the original through the backing storage at the current _filePath; a null
            // stream becomes an exception naming the file.
            using (Stream stream = _storage.GetFile(_filePath))
            {
                if (stream == null)
                {
                    throw new Exception(string.Format("File {0} not found", _filePath));
                }

                return Groupdocs.Auxiliary.Image.GetSize(stream);
            }
        }

        private void MoveImagesBackFromTempFolder(ViewingOptions options, int totalPages, string outputFolder)
        {
            // Only pages absent from the cache are copied back from temp storage; nothing happens
            // when the cache is complete.
            var ranges = GetPageRanges(GetCacheStorage(), options, GetCacheRootFolder());
            string folder = outputFolder ?? _filePath;

            if (ranges.Length != 0)
            {
                MoveImagesToPermanentStorage(folder, options, ranges, totalPages);
            }
        }

        private string GetDocumentCacheFolder(string filePath)
        {
            // The cache folder is the document path plus its time string, for example
            // "docs/a.pdf/<time string>".
            string lastFileModification = GetModificationTimeString(filePath, true, true);
            return Path.Combine(filePath, lastFileModification);
        }

        private static bool StaysInsideFolder(string folder, string relativePath)
        {
            // Null or rooted paths are refused outright, since Path.Combine would discard the
            // folder for a rooted path.
            if (relativePath == null || Path.IsPathRooted(relativePath))
            {
                return false;
            }

            int depth = 0;
            string combined = Path.Combine(folder ?? string.Empty, relativePath);
            // Tracks depth across both separator kinds; ".." steps back and "." or empty segments
            // are ignored. With folder "docs", "../x" passes (depth 1, 0, 1), but "../../x" fails
            // when depth drops below zero.
            foreach (string segment in combined.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))
            {
                if (segment == "..")
                {
                    if (--depth < 0)
                    {
                        return false;
                    }
                }
                else if (segment.Length != 0 && segment != ".")
                {
                    depth++;
                }
            }

            return true;
        }

        private string GetCachedFilePath(string relativePath)
        {
            // Without a dedicated cache, the path is mapped in the main storage under
            // ImagesRootFolder; otherwise it is mapped relative to the cache root.
            if (_cacheStorage == null)
            {
                return UnwrappedStorage.MapFilePath(Path.Combine(ImagesRootFolder, relativePath));
            }

            return _cacheStorage.MapFilePath(relativePath);
        }
    }
}
