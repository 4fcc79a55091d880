// Stand-in for the Windows API Code Pack (not the real library): CommonOpenFileDialog and CommonFileDialogResult, shown through the WinForms dialogs, written from the calls this project makes.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>How the user closed a common file dialog.</summary>
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    /// <summary>
    /// Open dialog that picks either a file or, with IsFolderPicker, a folder. The folder
    /// picker is a FolderBrowserDialog, the file picker an OpenFileDialog.
    /// </summary>
    public class CommonOpenFileDialog
    {
        private string m_fileName;

        public CommonOpenFileDialog()
        {
        }

        /// <summary>Caption of the dialog.</summary>
        public string Title { get; set; }

        /// <summary>True to pick a folder instead of a file.</summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>
        /// The picked file or folder. Like the real dialog it can only be read after the
        /// user confirmed a choice.
        /// </summary>
        public string FileName
        {
            get
            {
                if (m_fileName == null)
                    throw new InvalidOperationException("No file or folder has been chosen in the dialog.");
                return m_fileName;
            }
        }

        /// <summary>Shows the dialog modally and returns how it was closed.</summary>
        public CommonFileDialogResult ShowDialog()
        {
            m_fileName = null;
            if (IsFolderPicker)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (!string.IsNullOrEmpty(Title))
                        dialog.Description = Title;
                    dialog.ShowNewFolderButton = true;
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    m_fileName = dialog.SelectedPath;
                }
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    if (!string.IsNullOrEmpty(Title))
                        dialog.Title = Title;
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    m_fileName = dialog.FileName;
                }
            }
            return CommonFileDialogResult.Ok;
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>Placeholder so that the namespace named in using directives exists; no type of it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
    /// <summary>Placeholder so that the namespace named in using directives exists; no type of it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
