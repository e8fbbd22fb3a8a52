namespace Groupdocs.Engine.Documents.Savers
{
    /// <summary>
    /// A range of page indexes
    /// </summary>
    public class PagesRange
    {
        public PagesRange(int? min, int? max)
        {
            Min = min;
            Max = max;
        }

        public int? Min { get; private set; }

        public int? Max { get; set; }
    }

    /// <summary>
    /// Options of saving a document
    /// </summary>
    public class SaverOptions
    {
        /// <summary>
        /// Pages to save; all pages when null
        /// </summary>
        public PagesRange[] PagesRanges { get; set; }

        public int? Quality { get; set; }

        public int? Width { get; set; }

        public int? Height { get; set; }

        /// <summary>
        /// URL of the resources in HTML; its last "x" (else its last "/") marks where the resource path goes
        /// </summary>
        public string ResourcePrefix { get; set; }

        /// <summary>
        /// PNG images in HTML instead of JPEG
        /// </summary>
        public bool UsePngImages { get; set; }

        /// <summary>
        /// Write only the page description
        /// </summary>
        public bool PageInfoOnly { get; set; }

        /// <summary>
        /// File name template ({0} - page) of the streams saved to a bundle
        /// </summary>
        public string SupposedOutPathForStream { get; set; }
    }
}
