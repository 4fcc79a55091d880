using System;
using System.Windows.Forms;
using Localization;
using CommPackage;
using System.Runtime.InteropServices;

namespace CircuitDesignMain
{
    public static class WinAPI
    {
        // WINAPI
        public const Int32 WM_DRAWCLIPBOARD = 0x308;
        public const Int32 WM_CHANGECBCHAIN = 0x030D;


        /// <summary>
        /// SetClipboardViewer returns the next window in the viewer chain; keep it so
        /// WM_DRAWCLIPBOARD and WM_CHANGECBCHAIN can be passed along.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetClipboardViewer", CharSet = CharSet.Auto)]
        public static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);
    }

    /// <summary>
    /// Startup stages for progress reporting, listed in order.
    /// </summary>
#if DUPLICATE_COPY // LoadingEnums builds from 008_CircuitDesignMain/src/CircuitDesignMain/LoadingEnums.cs
    public enum LoadingEnums
    {
        Start,
        InitLocalDatabase,
        InitService,
        InitGeomSz,
        InitGUI,
        InitLocale,
        InitUICustomization
    }
#endif
}
