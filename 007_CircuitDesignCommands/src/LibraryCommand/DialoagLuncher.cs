using System.IO;
using DevExpress.XtraEditors;
// using CircuitDesignPresentor.Gui.Accessory; (no file declares this namespace)
using Microsoft.WindowsAPICodePack.Dialogs;

namespace CircuitDesignCommands.LibraryCommand
{
    /// <summary>
    /// Opens a folder picker and returns the chosen path.
    /// </summary>
    public static class DialoagLuncher
    {
        /// <summary>
        /// Common File Dialog open
        /// </summary>
        public static string CommonFileDialogShow()
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                return dialog.FileName;
            }
            // An empty string means the dialog was cancelled or closed, so callers must check for
            // it before using the path.
            return "";
        }
    }
}
