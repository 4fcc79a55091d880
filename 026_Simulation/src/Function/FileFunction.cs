/*
 * Thin wrappers around modal Windows dialogs that return the chosen folder or Excel file path.
 * They return an empty string when the user cancels or nothing is chosen.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows.Forms;

namespace Simulation.Function
{
    public static class FileFunction
    {
        /// <summary>
        /// The dialog result is not checked. Instead, any exception raised while reading FileName
        /// after the dialog closes is turned into an empty string.
        /// </summary>
        public static string GetFolderPath()
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.ShowDialog();
            try
            {
                return dialog.FileName;
            }
            catch
            {
                return "";
            }
        }

        public static string GetFilePath()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The xlsx entry comes first, so it is the filter selected by default.
            ofd.Filter = "엑셀 파일 (*.xlsx)|*.xlsx|엑셀 파일 (*.xls)|*.xls";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName != "")
                {
                    return ofd.FileName;
                }
                else return "";
            }
            else return "";
        }

        public static string GetSavePath()
        {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.Filter = "엑셀 파일 (*.xlsx)|*.xlsx|엑셀 파일 (*.xls)|*.xls";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName != "")
                {
                    return ofd.FileName;
                }
                else return "";
            }
            else return "";
        }

        /// <summary>
        /// Same as the parameterless overload, but filname pre-fills the suggested file name.
        /// </summary>
        public static string GetSavePath(string filname)
        {
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.Filter = "엑셀 파일 (*.xlsx)|*.xlsx|엑셀 파일 (*.xls)|*.xls";
            ofd.FileName = filname;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileName != "")
                {
                    return ofd.FileName;
                }
                else return "";
            }
            else return "";
        }
    }
}
