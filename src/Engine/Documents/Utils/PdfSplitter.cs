using System.IO;
using PdfSharp.Pdf.IO;
using SharpPdfDocument = PdfSharp.Pdf.PdfDocument;

namespace Groupdocs.Engine.Documents.Utils
{
    /// <summary>
    /// Splits a PDF into one file per page
    /// </summary>
    public static class PdfSplitter
    {
        /// <summary>
        /// Writes each page to the output folder
        /// </summary>
        /// <param name="fileNameTemplate">File name with {0} for the page index</param>
        /// <returns>The page count</returns>
        public static int Split(string pdfPath, string outputFolder, string fileNameTemplate)
        {
            Directory.CreateDirectory(outputFolder);

            using (SharpPdfDocument source = PdfReader.Open(pdfPath, PdfDocumentOpenMode.Import))
            {
                for (int i = 0; i < source.PageCount; i++)
                {
                    using (var page = new SharpPdfDocument())
                    {
                        page.AddPage(source.Pages[i]);
                        page.Save(Path.Combine(outputFolder, string.Format(fileNameTemplate, i)));
                    }
                }

                return source.PageCount;
            }
        }
    }
}
