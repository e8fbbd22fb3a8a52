using System.Drawing;
using System.IO;

namespace Groupdocs.Auxiliary
{
    /// <summary>
    /// Image helpers
    /// </summary>
    public static class Image
    {
        /// <summary>
        /// Gets the size in pixels of the image in the stream
        /// </summary>
        public static Size GetSize(Stream stream)
        {
            using (var image = System.Drawing.Image.FromStream(stream, false, false))
            {
                return image.Size;
            }
        }
    }
}
