using System;
using System.IO;
using Groupdocs.Common;
using Groupdocs.Engine.Documents.Savers;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// Progress of a long operation
    /// </summary>
    /// <param name="sender">The document</param>
    /// <param name="percent">Done, in percent</param>
    public delegate void ProgressDelegate(object sender, int percent);

    /// <summary>
    /// An opened document of the document engine
    /// </summary>
    public interface IDocument : IDisposable
    {
        int PageCount { get; }

        DocumentType Type { get; }

        event ProgressDelegate Progress;

        /// <summary>
        /// Opens the document from a file
        /// </summary>
        void Open(string path);

        /// <summary>
        /// Saves the document (or its pages) to files
        /// </summary>
        bool SaveAs(string path, FileType fileType, SaverOptions options);

        /// <summary>
        /// Saves the document (or its pages) to streams
        /// </summary>
        bool SaveAs(DocumentStreamsBundle bundle, FileType fileType, SaverOptions options);

        /// <summary>
        /// Appends the other documents to this one, returning the result
        /// </summary>
        IDocument MergeWith(IDocument[] documents);

        /// <summary>
        /// The document file
        /// </summary>
        Stream DocumentContents { get; }

        /// <summary>
        /// Saves a PDF that opens the print dialog
        /// </summary>
        void Print(string outputPdfPath);
    }
}
