using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ZenbeNex.View
{
    //this class is highspeed work.
    /// <summary>
    /// Locks a bitmap for fast pixel access.
    /// </summary>
    /// <remarks>
    /// are there uses of GDI+ that cause an exclusive lock on your bitmap? And being a good 
    /// citizen how do you release it without disposing of the Bitmap object? You'll need to 
    /// code your own solution using the Bitmap.LockBits(), Byte classes and Bitmap.UnlockBits().
    /// </remarks>
    public class LockBitmap
    {
        /// <summary>
        /// Edits go to Pixels and reach the bitmap only when UnlockBits copies them back. Each
        /// LockBits must be paired with UnlockBits.
        /// </summary>
        readonly Bitmap m_source = null;
        BitmapData m_bitmapData = null;
        
        public byte[] Pixels {get;set;}
        public int Depth { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        private int NumOfPixels { get; set; }
        

        private IntPtr m_iptr = IntPtr.Zero;
        
        public LockBitmap(Bitmap source)
        {
            m_source = source;
            // -1 never equals a real buffer length, so the first lock always allocates.
            NumOfPixels = -1;
        }

        /// <summary>
        /// Lock bitmap data
        /// </summary>
        public void LockBits()
        {
            try
            {
                // Get width and height of bitmap
                Width = m_source.Width;
                Height = m_source.Height;

                // get total locked pixels count
                int PixelCount = Width * Height;

                // Create rectangle to lock
                Rectangle rect = new Rectangle(0, 0, Width, Height);

                // get source bitmap pixel format size
                Depth = System.Drawing.Image.GetPixelFormatSize(m_source.PixelFormat);

                // Check if bpp (Bits Per Pixel) is 8, 24, or 32
                if (Depth != 8 && Depth != 24 && Depth != 32)
                {
                    // Caught below, logged and thrown again, so the caller sees the failure; the
                    // bitmap stays unlocked.
                    throw new ArgumentException("Only 8, 24 and 32 bpp images are supported.");
                }

                // Lock bitmap and return bitmap data
                m_bitmapData = m_source.LockBits(rect, ImageLockMode.ReadWrite, m_source.PixelFormat);

                // create byte array to copy pixel values
                int step = Depth / 8;
                // Stride*Height, so each row includes its padding bytes.
                int PixelsLength = m_bitmapData.Stride * Height;
                
                if(Pixels == null)
                {
                    Pixels = new byte[PixelsLength];
                    WriteLineWrapper.Println("First use of the LockBitmap");
                }
                else
                {
                    // The buffer is reused when the size is unchanged, so repeated locks of
                    // equal-size bitmaps do not allocate.
                    if(PixelsLength != NumOfPixels)
                    {
                        Pixels = new byte[PixelsLength];
                        WriteLineWrapper.Println("Allocation new bytes for pixels");
                    }
                    else
                    {
                        //Re-Use of Pixels
                        WriteLineWrapper.Println("Re-use of the LockBitmap");
                    }
                }
                
                NumOfPixels = PixelsLength;
                
                // Kept so that UnlockBits writes back to the same locked memory.
                m_iptr = m_bitmapData.Scan0;
                Marshal.Copy(m_iptr, Pixels, 0, Pixels.Length);
            }
            catch (Exception ex)
            {
                WriteLineWrapper.Println(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Unlock bitmap data
        /// </summary>
        public void UnlockBits()
        {
            // The whole array is written back before unlocking. Failures, such as calling without
            // a prior LockBits, are only logged.
            try
            {
                // Copy data from byte array to pointer
                Marshal.Copy(Pixels, 0, m_iptr, Pixels.Length);
                
                // Unlock bitmap data
                m_source.UnlockBits(m_bitmapData);
            }
            catch (Exception ex)
            {
                WriteLineWrapper.Println(ex.Message);
            }
        }

        /// <summary>
        /// Get the color of the specified pixel
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public Color GetPixel(int x, int y)
        {
            Color clr = Color.Empty;
            // Get color components count
            int cCount = Depth / 8;
            
            // Get start index of the specified pixel
            int i = y * m_bitmapData.Stride + x * cCount;
            
            // Only the array end is checked, so an x past Width reads from the next row.
            if (i > Pixels.Length  - cCount)
                throw new IndexOutOfRangeException();
            
            if (Depth == 32) // For 32 bpp get Red, Green, Blue and Alpha
            {
                // Pixel bytes are stored in B, G, R(, A) order.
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
            if (Depth == 8)
            // For 8 bpp get color value (Red, Green and Blue values are the same)
            {
                // The byte is read as a gray level. Any palette is not consulted.
                byte c = Pixels[i];
                clr = Color.FromArgb(c, c, c);
            }
            return clr;
        }

        /// <summary>
        /// Set the color of the specified pixel
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="color"></param>
        public void SetPixel(int x, int y, Color color)
        {
            // Get color components count
            int cCount = Depth / 8;

            // Get start index of the specified pixel
            int i = (y * m_bitmapData.Stride) + x * cCount;

            // No bounds check here; an index past the array throws from the array access.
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
            if (Depth == 8)
            // For 8 bpp set color value (Red, Green and Blue values are the same)
            {
                // Only the blue component is stored for 8 bpp.
                Pixels[i] = color.B;
            }
        }
    }
}
