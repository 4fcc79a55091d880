// Written from its callers (003_CADVizorLibrary AttachmentManagerForm, Wire_detail) because no file of
// the tree declares it; only the members those callers use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using DevExpress.XtraEditors;

namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// File helpers of the library tool.
    /// </summary>
    public static class LibraryHelper
    {
        /// <summary>
        /// Reads the whole file picked by the user; when it cannot be read the user is told which
        /// file (<paramref name="safeFileName"/>, the name without its folder) and null is returned.
        /// </summary>
        public static byte[] FileToByteArray(string fileName, string safeFileName)
        {
            try
            {
                return File.ReadAllBytes(fileName);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                XtraMessageBox.Show(safeFileName + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The picture scaled to fit within size (keeping its proportions) on a canvas of that
        /// size, as the library keeps part images; null when there is no picture.
        /// </summary>
        public static Bitmap ResizeImage(Image image, Size size)
        {
            if (image == null || image.Width <= 0 || image.Height <= 0) return null;
            double scale = Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height);
            int w = Math.Max(1, (int)(image.Width * scale));
            int h = Math.Max(1, (int)(image.Height * scale));
            var result = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, (size.Width - w) / 2, (size.Height - h) / 2, w, h);
            }
            return result;
        }
    }
}
