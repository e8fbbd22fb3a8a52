using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Groupdocs.Auxiliary
{
    /// <summary>
    /// Resizes images and saves them as JPEG
    /// </summary>
    public static class JpegHelper
    {
        /// <summary>
        /// Resizes the image in the stream
        /// </summary>
        /// <param name="width">New width; from the height when null</param>
        /// <param name="height">New height; from the width when null</param>
        /// <param name="keepAspectRatio">Fit into the given box, keeping the aspect ratio</param>
        /// <param name="allowUpscale">Allow a result larger than the source</param>
        /// <param name="background">Color to fill the background with</param>
        /// <param name="pixelFormat">Pixel format of the result (24 bpp RGB by default)</param>
        public static System.Drawing.Image ResizeImage(Stream source, int? width, int? height, bool keepAspectRatio,
            bool allowUpscale, Color? background, PixelFormat? pixelFormat)
        {
            using (var image = System.Drawing.Image.FromStream(source))
            {
                double scaleX = width.HasValue ? (double)width.Value / image.Width : 0;
                double scaleY = height.HasValue ? (double)height.Value / image.Height : 0;
                if (!width.HasValue) scaleX = scaleY;
                if (!height.HasValue) scaleY = scaleX;
                if (!width.HasValue && !height.HasValue) scaleX = scaleY = 1;

                if (keepAspectRatio)
                {
                    scaleX = scaleY = Math.Min(scaleX, scaleY);
                }

                if (!allowUpscale)
                {
                    scaleX = Math.Min(scaleX, 1);
                    scaleY = Math.Min(scaleY, 1);
                }

                int newWidth = Math.Max(1, (int)Math.Round(image.Width * scaleX));
                int newHeight = Math.Max(1, (int)Math.Round(image.Height * scaleY));

                var result = new Bitmap(newWidth, newHeight, pixelFormat ?? PixelFormat.Format24bppRgb);
                using (var graphics = Graphics.FromImage(result))
                {
                    graphics.Clear(background ?? Color.White);
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(image, 0, 0, newWidth, newHeight);
                }

                return result;
            }
        }

        public static void SaveJpeg(Stream output, System.Drawing.Image image, int quality)
        {
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                image.Save(output, codec, parameters);
            }
        }

        public static void SaveJpeg(string path, System.Drawing.Image image, int quality)
        {
            using (var output = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                SaveJpeg(output, image, quality);
            }
        }
    }
}
