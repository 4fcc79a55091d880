using System;
using System.Runtime.InteropServices;

namespace ZenbeNex
{
    /// <summary>
    /// POINT
    /// </summary>
    public struct POINT
    {
        /// <summary>
        /// Two sequential ints match the Win32 POINT layout, so this struct can be passed by ref to
        /// user32.
        /// </summary>
        public int X;
        public int Y;

        public POINT(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Point로의 암시적변환
        /// </summary>
        /// <param name="p">POINT</param>
        /// <returns>Point 객체</returns>
        public static implicit operator System.Drawing.Point(POINT p)
        {
            // The implicit conversions copy X and Y in both directions, so POINT and
            // System.Drawing.Point can be used interchangeably.
            return new System.Drawing.Point(p.X, p.Y);
        }

        /// <summary>
        /// POINT로의 암시적변환
        /// </summary>
        /// <param name="p">Point 객체</param>
        /// <returns> POINT</returns>
        public static implicit operator POINT(System.Drawing.Point p)
        {
            return new POINT(p.X, p.Y);
        }
    }

#if DUPLICATE_COPY // WinAPI builds from 002_ZenbeNex/src/WinAPI.cs
    public class WinAPI
    {
        /// <summary>
        /// ScreenToClient and ClientToScreen rewrite the POINT in place and return false on
        /// failure.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.Dll")]
        public static extern long SetCursorPos(int x, int y);

        [DllImport("user32.Dll")]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT point);
    }
#endif
}
