using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace BridaVel.Utilities.CSharp.Common {
    public static class ImageUtils {
        private static readonly Size DefaultSize = new Size(1, 1);
        private static readonly Brush DefaultBrush = Brushes.Black;

        /// <summary>
        /// Creates an image from the specified error message
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public static Image ErrorImageFromText(string errorMessage) {
            return ErrorImageFromText(errorMessage, DefaultSize);
        }
        /// <summary>
        /// Errors the image from text.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="imageSize">Size of the image.</param>
        /// <returns></returns>
        public static Image ErrorImageFromText(string errorMessage, Size imageSize) {
            return ImageFromText(errorMessage, Brushes.DarkRed, imageSize);
        }

        /// <summary>
        /// Converts a text to an image
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public static Image ImageFromText(string text) {
            return ImageFromText(text, DefaultBrush);
        }

        /// <summary>
        /// Converts a text to an image
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="brush">The brush.</param>
        /// <returns></returns>
        public static Image ImageFromText(string text, Brush brush) {
            return ImageFromText(text, brush, DefaultSize);
        }
        /// <summary>
        /// Converts a text to an image
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="imageSize">Size of the image.</param>
        /// <returns></returns>
        public static Image ImageFromText(string text, Brush brush, Size imageSize) {
            // Defaults to 14 points in the system default font family.
            return ImageFromText(text, imageSize, brush, new Font(SystemFonts.DefaultFont.FontFamily, 14));
        }

        /// <summary>
        /// The requested size is a minimum. If the measured text is larger, the method calls itself
        /// with the text size. With the default 1x1 size, text measuring 120.3 x 31.6 is rounded up
        /// by Size.Ceiling to 121 x 32 and drawn on a bitmap that size.
        /// </summary>
        public static Image ImageFromText(string text, Size imageSize, Brush brush, Font font) {
            Bitmap bitmap = new Bitmap(imageSize.Width, imageSize.Height);
            // The resolution is set before Graphics.FromImage, so measuring and drawing both use
            // 300 dpi. A point-sized font therefore covers more pixels than at screen resolution.
            bitmap.SetResolution(300, 300);
            using(Graphics _graph = Graphics.FromImage(bitmap)) { 
                Size textSize = Size.Ceiling(_graph.MeasureString(text, font));
                if(textSize.Width > imageSize.Width || textSize.Height > imageSize.Height) {
                    // create a new larger image that will fit the text, and try again
                    return ImageFromText(text, textSize, brush, font);
                }
                StringFormat formatter = new StringFormat() {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center
                };
                _graph.DrawString(text, font, brush, new RectangleF(PointF.Empty, imageSize), formatter);
            }
            // The caller owns the returned bitmap and must dispose it.
            return bitmap;
        }
        
        
        
        /// <summary>
        /// The image from imageFunc is disposed here once it has been written as PNG. The stream is
        /// rewound so readers start at the first byte. The caller owns and disposes the stream.
        /// </summary>
        public static Stream CreateStreamFromImage(System.Func<System.Drawing.Image> imageFunc) {
            var stream = new MemoryStream();
            using(Image image = imageFunc()) {
                image.Save(stream, ImageFormat.Png);
            }    
            stream.Position = 0;
            return stream;
        }
    }
}
