/*
 * Exposes user32's SetScrollPos and SendMessage with the EM_LINESCROLL message code, for scrolling
 * a window's content through its native handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Lemonade
{
  public class WinApiHelper
    {  /// <summary>
       /// API SendMessage Constant EM_LINESCROLL
       /// </summary>
        public const int EM_LINESCROLL = 0xB6;

        [DllImport("user32.dll")]
        public static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
    }
}
