using System;
using Groupdocs.Engine.Documents;
using Groupdocs.Engine.Documents.Savers;

namespace Groupdocs.Engine.Viewing
{
    /// <summary>
    /// Options of generating page images
    /// </summary>
    public class ViewingOptions : ICloneable
    {
        /// <summary>
        /// JPEG quality
        /// </summary>
        public int? Quality { get; set; }

        /// <summary>
        /// Width of the resized images
        /// </summary>
        public int? Width { get; set; }

        /// <summary>
        /// Height of the resized images
        /// </summary>
        public int? Height { get; set; }

        /// <summary>
        /// Index of the first page
        /// </summary>
        public int? FirstPage { get; set; }

        /// <summary>
        /// Number of pages; all pages from the first one when null
        /// </summary>
        public int? PageCount { get; set; }

        /// <summary>
        /// Index of the last page
        /// </summary>
        public int? LastPage
        {
            get { return (FirstPage ?? 0) + PageCount - 1; }
        }

        /// <summary>
        /// Render through PDF
        /// </summary>
        public bool UsePdf { get; set; }

        /// <summary>
        /// Split the PDF so that pages render in parallel
        /// </summary>
        public bool SplitPdf { get; set; }

        /// <summary>
        /// Keep the output in a folder named by the document's last write time
        /// </summary>
        public bool CheckFileDateTime { get; set; }

        public bool DeleteFullSizeImages { get; set; }

        public bool SaveToCustomTempStorage { get; set; }

        public bool IgnoreDocumentAbsence { get; set; }

        public ProgressDelegate ProgressCallback { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public static explicit operator SaverOptions(ViewingOptions options)
        {
            return new SaverOptions
            {
                Quality = options.Quality,
                Width = options.Width,
                Height = options.Height,
                PagesRanges = new[] { new PagesRange(options.FirstPage ?? 0, options.LastPage) }
            };
        }
    }
}
