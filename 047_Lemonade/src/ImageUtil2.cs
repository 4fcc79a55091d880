/*
 * Instance form of the same four operations, with each object owning its own ImageConverter
 * instead of a shared static one; for the same input the results match ImageUtil's.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Lemonade
{
    public class ImageUtil2
    {
        /// <summary>
        /// Per-instance converter, so separate ImageUtil2 objects share no converter.
        /// </summary>
        readonly ImageConverter m_imageConverter = new ImageConverter();

        /// <summary>
        /// byte[] 에서 Image로 변경
        /// </summary>
        public Image ByteArrayToImage(byte[] b)
        {
            return (Image)m_imageConverter.ConvertFrom(b);
        }

        /// <summary>
        /// image 를 byte[]로 변경
        /// </summary>
        public byte[] ImageToByteArray(Image img)
        {
            return (byte[])m_imageConverter.ConvertTo(img, typeof(byte[]));
        }

        /// <summary>
        /// Percent 20 gives alpha 51 for every pixel whose alpha is above 1; pixels at 0 or 1 stay
        /// as first created in the new bitmap.
        /// </summary>
        public Bitmap Transparent(Bitmap bmp, int percent)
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
        /// A 600x800 portrait on a 1920x1080 screen takes the else branch: rate 1.333, height 1080,
        /// width 810, which fits, so no second adjustment happens.
        /// </summary>
        public Image CreateResizedFullScreenImageFromImage(Image image)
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

                // This width cap applies only to a tall image on a narrow screen; the height is
                // then recomputed from the capped width.
                if (iWidth > Screen.PrimaryScreen.Bounds.Width)
                {
                    iWidth = Screen.PrimaryScreen.Bounds.Width;
                    iHeight = (int)(iWidth * rate);
                }
            }

            Image bitmap = new Bitmap(iWidth, iHeight);

            // Drawing errors are swallowed, and the caller still gets an empty bitmap of the
            // computed size.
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
