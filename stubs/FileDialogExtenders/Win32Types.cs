// Stand-in for FileDialogExtenders (not the real library): the Win32Types.FileDialogType choice of dialog, written from the calls this project makes.
namespace FileDialogExtenders
{
    public static class Win32Types
    {
        /// <summary>Which file dialog the extension control is shown with.</summary>
        public enum FileDialogType
        {
            OpenFileDialog,
            SaveFileDialog
        }
    }
}

namespace FileDlgExtenders
{
    /// <summary>Placeholder so that the namespace named in using directives exists; no type of it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
