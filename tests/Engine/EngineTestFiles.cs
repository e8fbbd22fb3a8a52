/*
 * Builds a fresh temporary tree for each instance: a storage folder with a sub folder and sample
 * files, plus the path of a working folder, which is not created here. Dispose deletes the whole
 * tree.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Pdf;

namespace Enterprise.Tests.Engine
{
    /// <summary>
    /// A storage folder with a two-page PDF (200 x 300 pt), a text file and an image (120 x 80 px), and a working folder.
    /// </summary>
    public sealed class EngineTestFiles : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N"));

        public string Storage => Path.Combine(Root, "storage");

        public string Working => Path.Combine(Root, "work");

        public EngineTestFiles()
        {
            Directory.CreateDirectory(Path.Combine(Storage, "sub"));
            // The five PDFs are identical, and each name is used by a different test, so their
            // cached results stay apart.
            foreach (var name in new[] { "doc.pdf", "split.pdf", "range.pdf", "one.pdf", "html.pdf" })
                WritePdf(Path.Combine(Storage, name));
            File.WriteAllText(Path.Combine(Storage, "notes.txt"), "first <b>line</b>\nsecond line");
            using (var bitmap = new Bitmap(120, 80))
                bitmap.Save(Path.Combine(Storage, "picture.png"), ImageFormat.Png);
        }

        public static void WritePdf(string path)
        {
            using (var pdf = new PdfDocument())
            {
                for (int i = 0; i < 2; i++)
                {
                    var page = pdf.AddPage();
                    page.Width = PdfSharp.Drawing.XUnit.FromPoint(200);
                    page.Height = PdfSharp.Drawing.XUnit.FromPoint(300);
                }
                pdf.Save(path);
            }
        }

        public void Dispose()
        {
            // An IOException during deletion is ignored and leaves the folder behind.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
