// Stand-in for the document rendering engine: the factories that open documents as the stand-in's document kinds.
using System.IO;
using Groupdocs.Common;
using Groupdocs.Storage;
using Groupdocs.Threading;

namespace Groupdocs.Engine.Documents
{
    /// <summary>
    /// Opens documents from streams
    /// </summary>
    public static class DocumentsFactory
    {
        public static IDocument CreateDocument(Stream contents, DocumentType type, string extension)
        {
            RenderedDocument document;
            switch (type)
            {
                case DocumentType.Pdf:
                    document = new PdfDocument();
                    break;
                case DocumentType.Image:
                case DocumentType.TaggedImage:
                    document = new ImageDocument();
                    break;
                case DocumentType.Html:
                    document = new TextDocument();
                    break;
                case DocumentType.Words:
                    string ext = (extension ?? string.Empty).TrimStart('.').ToLowerInvariant();
                    document = ext == "docx" || ext == "docm" || ext == "dotx"
                        ? new WordsDocument()
                        : TypesMapper.GetFileType(extension) == FileType.Txt ? (RenderedDocument)new TextDocument() : new PackageDocument();
                    break;
                default:
                    document = new PackageDocument();
                    break;
            }

            using (var memory = new MemoryStream())
            {
                contents.CopyTo(memory);
                document.Load(memory.ToArray(), extension, type);
            }

            return document;
        }
    }
}

namespace Groupdocs.Engine.Viewing
{
    using Groupdocs.Engine.Documents;

    /// <summary>
    /// Opens the documents of a storage for viewing
    /// </summary>
    public static class ViewingDocumentFactory
    {
        /// <summary>
        /// Opens the document; null when it is missing
        /// </summary>
        public static IDocument Create(string filePath, IFileStorage storage)
        {
            using (Stream contents = storage.GetFile(filePath))
            {
                if (contents == null)
                {
                    return null;
                }

                string extension = Path.GetExtension(filePath);
                return DocumentsFactory.CreateDocument(contents, TypesMapper.GetDocumentTypes(extension)[0], extension);
            }
        }

        /// <summary>
        /// Opens the PDF of the document, converting it first into
        /// outputFolder/lastFileModification/document.pdf of the temporary storage; null when the document is missing
        /// </summary>
        public static IDocument CreatePdf(string filePath, IFileStorage storage, string outputFolder, IFileStorage tempStorage,
            string lastFileModification, bool saveToCustomTempStorage)
        {
            string pdfPath = Path.Combine(outputFolder, lastFileModification ?? string.Empty, "document.pdf");

            using (new InterProcessLock(tempStorage.MapFilePath(pdfPath)))
            {
                if (!tempStorage.FileExists(pdfPath))
                {
                    using (IDocument source = Create(filePath, storage))
                    {
                        if (source == null)
                        {
                            return null;
                        }

                        var bundle = new DocumentStreamsBundle();
                        source.SaveAs(bundle, FileType.Pdf, null);
                        tempStorage.AddFile(pdfPath, bundle.StreamItems[0].Stream);
                    }
                }

                using (Stream pdf = tempStorage.GetFile(pdfPath))
                {
                    return DocumentsFactory.CreateDocument(pdf, DocumentType.Pdf, ".pdf");
                }
            }
        }
    }
}
