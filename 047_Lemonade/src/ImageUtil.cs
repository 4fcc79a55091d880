/*
 * Converts images to and from byte arrays, makes a fixed-alpha copy of a bitmap, and scales an
 * image to fit the primary screen with its aspect ratio kept. The static ImageConverter is shared
 * by both conversion methods. The other two methods build new bitmaps and do not modify the input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Lemonade
{
    /// <summary>
    /// Field order follows the GDI+ GdiplusStartupInput structure; the default sets version 1,
    /// leaves DebugEventCallback at IntPtr.Zero and sets both suppress flags to false.
    /// </summary>
    struct StartupInput
    {
        public int GdiplusVersion;
        public IntPtr DebugEventCallback;
        public bool SuppressBackgroundThread;
        public bool SuppressExternalCodecs;

        public static StartupInput GetDefaultStartupInput()
        {
            StartupInput result = new StartupInput();
            result.GdiplusVersion = 1;
            result.SuppressBackgroundThread = false;
            result.SuppressExternalCodecs = false;
            return result;
        }
    }

    public class ImageUtil
    {
        static readonly ImageConverter m_imageConverter = new ImageConverter();

        /// <summary>
        /// byte[] 에서 Image로 변경
        /// </summary>
        public static Image ByteArrayToImage(byte[] b)
        {
            return (Image)m_imageConverter.ConvertFrom(b);
        }

        /// <summary>
        /// image 를 byte[]로 변경
        /// </summary>
        public static byte[] ImageToByteArray(Image img)
        {
            return (byte[])m_imageConverter.ConvertTo(img, typeof(byte[]));
        }

        /// <summary>
        /// Gives every pixel with alpha above 1 the same alpha, regardless of its own. Percent 50
        /// gives 127, so a pixel at alpha 100 also ends at 127. Percent 150 gives 382, which is
        /// clamped to 255. Percent 0 or below returns null.
        /// </summary>
        public static Bitmap Transparent(Bitmap bmp, int percent)
        {
            if (percent <= 0)
            {
                return null;
            }

            int alpha = (int)(((double)percent / 100.0) * 255.0);
            if (alpha == 0)
            {
                return null;
            }

            if (alpha > 255)
                alpha = 255;

            int width = bmp.Width;
            int height = bmp.Height;

            Bitmap overlapped = new Bitmap(bmp.Width, bmp.Height);

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    // Pixels at alpha 0 or 1 are not written, so they keep the value the new
                    // bitmap started with.
                    if (c.A <= 1) // 투명일 경우 
                    {
                        continue;
                    }

                    Color newC = Color.FromArgb(alpha, c.R, c.G, c.B);
                    overlapped.SetPixel(x, y, newC);
                }
            }

            return overlapped;
        }

        /// <summary>
        /// The longer side is sized to the screen first; if the other side then overflows, that
        /// side is pinned to the screen and the first side is recomputed. A 1000x1000 image on a
        /// 1920x1080 screen first becomes 1920x1920, then 1080x1080.
        /// </summary>
        public static Image CreateResizedFullScreenImageFromImage(Image image)
        {
            int iWidth = image.Width;
            int iHeight = image.Height;

            if (iWidth >= iHeight)
            {
                float rate = (float)iWidth / (float)iHeight;
                iWidth = Screen.PrimaryScreen.Bounds.Width;
                iHeight = (int)(iWidth / rate);

                if (iHeight > Screen.PrimaryScreen.Bounds.Height)
                {
                    iHeight = Screen.PrimaryScreen.Bounds.Height;
                    iWidth = (int)(iHeight * rate);
                }
            }
            else
            {
                float rate = (float)iHeight / (float)iWidth;
                iHeight = Screen.PrimaryScreen.Bounds.Height;
                iWidth = (int)(iHeight / rate);

                if (iWidth > Screen.PrimaryScreen.Bounds.Width)
                {
                    iWidth = Screen.PrimaryScreen.Bounds.Width;
                    iHeight = (int)(iWidth * rate);
                }
            }

            Image bitmap = new Bitmap(iWidth, iHeight);

            // Any exception while drawing is discarded, and the bitmap is still returned at the
            // target size without the image on it.
            try
            {
                using (Graphics depthleft = Graphics.FromImage(bitmap))
                {
                    depthleft.DrawImage(image, 0, 0, iWidth, iHeight);
                }
            }
            catch
            {
            }

            return bitmap;
        }
    }
}
