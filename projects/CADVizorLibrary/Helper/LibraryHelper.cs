// Written from its caller (003_CADVizorLibrary AttachmentManagerForm) because no file of the tree
// declares it; only the member that caller uses.
using System;
using System.IO;
using DevExpress.XtraEditors;

namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// File helpers of the library tool.
    /// </summary>
    public static class LibraryHelper
    {
        /// <summary>
        /// Reads the whole file picked by the user; when it cannot be read the user is told which
        /// file (<paramref name="safeFileName"/>, the name without its folder) and null is returned.
        /// </summary>
        public static byte[] FileToByteArray(string fileName, string safeFileName)
        {
            try
            {
                return File.ReadAllBytes(fileName);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                XtraMessageBox.Show(safeFileName + ": " + ex.Message);
                return null;
            }
        }
    }
}
