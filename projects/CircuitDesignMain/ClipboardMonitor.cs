// Written from its callers because no file of the tree held it: PackageEditor and CircuitEditorApp
// create a ClipboardMonitor and handle its ClipboardChanged event with the 027
// ClipboardChangedEventArgs (the data now on the system clipboard). Windows tells a listening window
// of each clipboard change (WM_CLIPBOARDUPDATE); where the system has no such notice (Mono on X11)
// the monitor raises no event.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CircuitDesignMain
{
    /// <summary>Raises ClipboardChanged whenever the content of the system clipboard changes.</summary>
    public class ClipboardMonitor : NativeWindow, IDisposable
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

        public event EventHandler<ClipboardChangedEventArgs> ClipboardChanged;

        public ClipboardMonitor()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Type.GetType("Mono.Runtime") != null) return;
            CreateHandle(new CreateParams { Parent = HWND_MESSAGE });
            AddClipboardFormatListener(Handle);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLIPBOARDUPDATE)
            {
                IDataObject data = null;
                try { data = Clipboard.GetDataObject(); }
                catch (ExternalException) { /* the clipboard is held by another program */ }
                ClipboardChanged?.Invoke(this, new ClipboardChangedEventArgs(data));
            }
            base.WndProc(ref m);
        }

        public void Dispose()
        {
            if (Handle == IntPtr.Zero) return;
            RemoveClipboardFormatListener(Handle);
            DestroyHandle();
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);
    }
}
