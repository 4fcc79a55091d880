/*
 * Small static helpers for drawing code. They read one pixel through a Win32 device context, build
 * resource ids from a control handle, invert colors, and convert font design units to pixels.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZenbeNex.View
{
    public static class GraphicsHelper
    {
        [DllImport("Gdi32.dll")]
        public static extern uint GetPixel(IntPtr hdc, int x, int y);

        public static Color GetPixel(Graphics g, int x, int y)
        {
            // The device context is taken from the Graphics and released right after the read; the
            // Graphics cannot draw while it is held.
            IntPtr hdc = g.GetHdc();
            int pixel = (int)GetPixel(hdc, x, y);
            g.ReleaseHdc(hdc);

            // GDI returns 0x00BBGGRR with red in the low byte. For example 0x00FF8000 gives R 0, G
            // 128, B 255. Alpha is fixed at 255.
            return Color.FromArgb(255, (pixel & 0x000000FF), (pixel & 0x0000FF00) >> 8, (pixel & 0x00FF0000) >> 16);
        }

        public static string GetResourceId(Control control, string id)
        {
            // Without a control, the id is returned unchanged.
            if (control == null)
                return id;

            return GetResourceId(control.Handle.ToString(), id);
        }

        public static string GetResourceId(string handle, string id)
        {
            // For example id "Grid" with handle "1234" gives "Grid_1234".
            return id + '_' + handle;
        }

        public static Color GetComplementaryColor(Color color)
        {
            // Each channel is inverted and alpha is forced opaque: (30, 144, 255) becomes (225,
            // 111, 0).
            return Color.FromArgb(255, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        public static Color GetComplementaryColor(ICadPresentor cad)
        {
            Control control = cad as Control;
            if (control != null)
            {
                return GetComplementaryColor(control.BackColor);
            }

            // Presenters that are not Controls have no back color, so they get a fixed WhiteSmoke.
            return Color.WhiteSmoke;
        }

        public static double GetPixelsFromDesignUnits(double designUnits, Font font, double dpi)
        {
            // Font.Size is taken as points. Example: 12 pt at 96 dpi is 16 px per em; with an em
            // height of 2048, 1024 design units give 8 px.
            double pixelsPerEmAtAnyDpi = GetPixelsFromPoints(font.Size, dpi) / font.FontFamily.GetEmHeight(font.Style);
            return designUnits * pixelsPerEmAtAnyDpi;
        }

        static double GetPixelsFromPoints(double points, double dpi)
        {
            return dpi * points / 72.0;
        }
    }
}
