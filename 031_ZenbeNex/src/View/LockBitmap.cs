using ZenbeNex;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
 
namespace ZenbeNex.View
{
    /// <summary>
    /// Copies bitmap pixels to a managed array for quick access. Call LockBits, work on Pixels,
    /// then UnlockBits to write the changes back.
    /// </summary>
    public class LockBitmap
    {
        readonly Bitmap m_source;
        System.Drawing.Imaging.BitmapData m_bitmapData;
        public byte[] Pixels { get; set; }
        public int Depth { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        private int NumOfPixels { get; set; }

        
        IntPtr m_iptr = IntPtr.Zero;

        public LockBitmap(Bitmap source)
        {
            m_source = source;
            // -1 never equals a real size, so the first LockBits allocates.
            NumOfPixels = -1;
        }

        public void LockBits()
        {
            try
            {
                // Get width and height of bitmap
                Width = m_source.Width;
                Height = m_source.Height;

                // Lock bitmap and return bitmap data
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, Width, Height);

                // get source bitmap pixel format size
                Depth = System.Drawing.Image.GetPixelFormatSize(m_source.PixelFormat);

                // Check if bpp (Bits Per Pixel) is 8, 24, or 32
                if (Depth != 8 && Depth != 24 && Depth != 32)
                {
                    throw new ArgumentException("Only 8, 24 and 32 bpp images are supported.");
                }

                // The bitmap stays locked until UnlockBits; other drawing on it in the meantime
                // fails.
                m_bitmapData = m_source.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, m_source.PixelFormat);

                // The size covers whole rows including their padding, that is Stride times Height.
                // For example, 3 pixels at 24 bpp give Stride 12, so 12 bytes per row here.
                int size = m_bitmapData.Stride * Height;

                // Create byte array to copy pixel values
                
                if(Pixels == null)
                {
                    Pixels = new byte[size];
                    WriteLineWrapper.Println("First use of the LockBitmap");
                }
                else
                {
                    // The array is kept when the byte count matches, so locking bitmaps of the
                    // same size again does not allocate.
                    if (size != NumOfPixels)
                    {
                        Pixels = new byte[size];
                        WriteLineWrapper.Println("Allocation new bytes for pixels");

                    }
                    else
                    {
                        WriteLineWrapper.Println("Re-use of the LockBitmap");

                    }   
                }
                
                NumOfPixels = size;


                // Get iptr
                m_iptr = m_bitmapData.Scan0;
                   

                // Copy data from pointer to array
                System.Runtime.InteropServices.Marshal.Copy(m_iptr, Pixels, 0, Pixels.Length);
            }
            catch (Exception e)
            {
                WriteLineWrapper.Println(e.Message);
                throw;
            }
        }

        public void UnlockBits()
        {
            try
            {
                // Copy data from byte array to pointer
                System.Runtime.InteropServices.Marshal.Copy(Pixels, 0, m_iptr, Pixels.Length);
                // Unlock bitmap data
                m_source.UnlockBits(m_bitmapData);

            }
            catch (Exception e)
            {
                WriteLineWrapper.Println(e.Message);
            }
        }

        public Color GetPixel(int x, int y)
        {
            Color clr = Color.Empty;

            // Get color components count
            int step = Depth / 8;

            // Get start index of the specified pixel
            int i = y * m_bitmapData.Stride + x * step;
            // Checks only the end of the whole buffer: an x past Width wraps into the next row
            // rather than failing.
            if (i > Pixels.Length - step) throw new IndexOutOfRangeException();

            if (Depth == 32) // For 32 bpp get Red, Green, Blue and Alpha
            {
                // GDI+ stores pixels in memory as B, G, R, A.
                byte b = Pixels[i];
                byte g = Pixels[i + 1];
                byte r = Pixels[i + 2];
                byte a = Pixels[i + 3]; // a
                clr = Color.FromArgb(a, r, g, b);
            }
            if (Depth == 24) // For 24 bpp get Red, Green and Blue
            {
                byte b = Pixels[i];
                byte g = Pixels[i + 1];
                byte r = Pixels[i + 2];
                clr = Color.FromArgb(r, g, b);
            }
            if (Depth == 8) // For 8 bpp get color value (Red, Green and Blue values are the same)
            {
                byte c = Pixels[i];
                clr = Color.FromArgb(c, c, c);
            }
            return clr;
        }

        public void SetPixel(int x, int y, Color color)
        {
            // Get color components count
            int step = Depth / 8;

            // Get start index of the specified pixel
            int i = y * m_bitmapData.Stride + x * step;

            if (Depth == 32) // For 32 bpp set Red, Green, Blue and Alpha
            {
                Pixels[i] = color.B;
                Pixels[i + 1] = color.G;
                Pixels[i + 2] = color.R;
                Pixels[i + 3] = color.A;
            }
            if (Depth == 24) // For 24 bpp set Red, Green and Blue
            {
                Pixels[i] = color.B;
                Pixels[i + 1] = color.G;
                Pixels[i + 2] = color.R;
            }
            if (Depth == 8) // For 8 bpp set color value (Red, Green and Blue values are the same)
            {
                // Only the blue channel is written for 8 bpp, so a grey read back by GetPixel
                // reflects B alone.
                Pixels[i] = color.B;
            }
        }
    }
}
