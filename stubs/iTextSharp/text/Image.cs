// Stand-in for iTextSharp 4.x (not the real library): Image, a picture placed on a page, written from the calls this project makes.
using System;
using System.Drawing.Imaging;
using System.IO;

namespace iTextSharp.text
{
    /// <summary>
    /// A picture with its place and size on the page. The picture is kept encoded (JPEG or
    /// PNG) and embedded when PdfContentByte.AddImage draws it; its natural size is one point
    /// per pixel.
    /// </summary>
    public class Image
    {
        private Image(byte[] data, int pixelWidth, int pixelHeight)
        {
            Data = data;
            ScaledWidth = pixelWidth;
            ScaledHeight = pixelHeight;
        }

        /// <summary>Turn around the lower-left corner, counter-clockwise in degrees.</summary>
        public float RotationDegrees { get; set; }

        internal byte[] Data { get; private set; }

        internal float AbsoluteX { get; private set; }

        internal float AbsoluteY { get; private set; }

        internal float ScaledWidth { get; private set; }

        internal float ScaledHeight { get; private set; }

        /// <summary>Encodes the picture in the given format (formats other than JPEG are stored as PNG).</summary>
        public static Image GetInstance(System.Drawing.Image image, ImageFormat format)
        {
            if (image == null)
                throw new ArgumentNullException(nameof(image));
            ImageFormat storedFormat = ImageFormat.Jpeg.Equals(format) ? ImageFormat.Jpeg : ImageFormat.Png;
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, storedFormat);
                return new Image(stream.ToArray(), image.Width, image.Height);
            }
        }

        /// <summary>Places the lower-left corner of the picture, in points.</summary>
        public void SetAbsolutePosition(float absoluteX, float absoluteY)
        {
            AbsoluteX = absoluteX;
            AbsoluteY = absoluteY;
        }

        public void ScaleAbsoluteWidth(float newWidth)
        {
            ScaledWidth = newWidth;
        }

        public void ScaleAbsoluteHeight(float newHeight)
        {
            ScaledHeight = newHeight;
        }
    }
}
