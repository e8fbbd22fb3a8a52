/*
 * Declares the viewing operations that turn a document path into viewable output: page images,
 * HTML pages with their resources and CSS, a JavaScript page description, PDFs, page counts and
 * sizes, and access to the storages and cache folders behind them. The page image handler shows
 * the required order: it renders a page with GenerateOnePageImageFromPdf and then reads the same
 * page back with GetCachedImage, passing the same page and quality and setting usePdf.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Groupdocs.Engine.Documents;
using Groupdocs.Storage;

namespace Groupdocs.Engine.Viewing
{
    /// <summary>
    /// A service allowing to generate viewable resourses for viewing documents
    /// </summary>
    public interface IViewingService
    {
        /// <summary>
        /// The options carry quality, size, page range and the PDF flags. A null PageCount in the
        /// options means every page from FirstPage onward.
        /// </summary>
        int GeneratePageImages(string filePath, ViewingOptions options, string outputFolder = null);

        /// <summary>
        /// htmlWithImageCreator maps one string to another. The two prefixes are applied to
        /// resource URLs inside the HTML and inside HTML files respectively.
        /// </summary>
        int GenerateHtmlViaPdf(string filePath, Func<string, string> htmlWithImageCreator, string prefixForResourceUrlsInHtml,
            string prefixForResourceUrlsInHtmlFiles, int? firstPageParam, int? pageCountParam, bool usePngImagesForHtmlBasedEngine,
            bool convertWordDocumentsCompletely, bool ignoreDocumentAbsence);

        string GetPageHtml(string filePath, int pageIndex);

        byte[] GetResourceForHtml(string documentPath, string resourcePath, bool relativeToOriginal);

        string GetDocumentCss(string filePath);

        string GenerateJavaScriptDescription(string filePath, bool descForHtmlBasedEngine = false,
            bool descForImageBasedEngineWithoutTextSelection = false, bool saveToCustomTempStorage = false,
            bool returnConttents = false, ProgressDelegate progressCallback = null, IDocument openedDocument = null, int? quality = null);

        IDocument GetPdf(Stream fileContents, string fileExtension, string pathToResultPdf);

        Stream MergePdfDocuments(ICollection<IDocument> documents);

        string GetPdfWithPrintDialog(string filePath);

        int GetPageCount(string filePath, bool convertToPdfFirst = false);

        string GetProcessingFolderFullPath();

        Size GetPageSize(string filePath, bool usePdf, int? width = null, int? quality = null);

        string GetImagesFolder(string filePath, int? quality = null, int? width = null, int? height = null, bool usePdf = false);

        /// <summary>
        /// usePdf is the third parameter here but the last one in GetCachedImage. Named arguments
        /// keep the two from being mixed up.
        /// </summary>
        string GetCachedImageFullPath(string documentPath, int pageIndex, bool usePdf, int? width = null, int? quality = null, int? height = null);

        /// <summary>
        /// The page image handler passes width and height as null and usePdf as true. This reads
        /// the image that GenerateOnePageImageFromPdf has just produced.
        /// </summary>
        byte[] GetCachedImage(string documentPath, int pageIndex, int? width = null, int? quality = null, int? height = null, bool usePdf = false);

        string GetPathToPdfFile(string filePath);

        void GenerateOnePageImageFromPdf(string filePath, int pageNumber, int? quality, bool isLicensed);

        /// <summary>
        /// The file storage and the cache storage are separate accessors, so the two may be
        /// different storages.
        /// </summary>
        IFileStorage GetStorage();

        IFileStorage GetCacheStorage();

        string GetCacheRootFolder();
    }
}
