/*
 * Registers a window in the Win32 clipboard viewer chain and defines the two messages that chain
 * delivers to it.
 */
using System.Runtime.InteropServices;

namespace CircuitDesignMain
{
    public static class WinAPI
    {
        public const int WM_DRAWCLIPBOARD = 776;
        public const int WM_CHANGECBCHAIN = 781;

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern nint SetClipboardViewer(nint hWndNewViewer);
    }
}
