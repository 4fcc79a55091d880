/*
 * Declares user32 P/Invoke bindings to convert points between screen and window-client
 * coordinates, get the desktop window handle and move the cursor to a screen position.
 */
using System;

using System.Runtime.InteropServices;

namespace ZenbeNex
{
    public class WinAPI
    {
		[DllImport("user32.dll", EntryPoint = "ScreenToClient")]
		public static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);

		[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
		public static extern IntPtr GetDesktopWindow();
        
        [DllImport("user32.Dll", EntryPoint = "SetCursorPos")]
        public static extern Int64 SetCursorPos(Int32 x, Int32 y);

        [DllImport("user32.Dll", EntryPoint = "ClientToScreen")]
        public static extern bool ClientToScreen(IntPtr hWnd, ref POINT point);
    }
}
