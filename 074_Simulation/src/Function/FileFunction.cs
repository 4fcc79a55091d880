/*
 * Wraps the platform file and folder dialogs so that callers get a plain path string, with an
 * empty string meaning the user cancelled or nothing was chosen. The folder picker uses the
 * Windows API Code Pack dialog; the open and save dialogs use Windows Forms with a filter for
 * Excel workbooks.
 */
using CircuitDesignPackage.Document;
using System.Windows;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Simulation.Function
{
    public static class FileFunction
    {
       
        /// <summary>
        /// The result of ShowDialog is not checked. Instead, if reading FileName throws, an empty
        /// string is returned.
        /// </summary>
        public static string GetFolderPath()
        { 
                    
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.ShowDialog();

            try {   return dialog.FileName;    }

            catch   {   return "";  }

        }

        public static string GetFilePath()
        {
            System.Windows.Forms.OpenFileDialog vOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            // The .xlsx entry comes first, so it is the filter shown by default.
            vOpenFileDialog.Filter = "엑셀 파일 (*.xlsx)|*.xlsx|엑셀 파일 (*.xls)|*.xls";
          

            if (vOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (vOpenFileDialog.FileName != "")
                {
                    return vOpenFileDialog.FileName;
                }
                else
                    return "";
            }
            else
                return "";
        }

        public static string GetSavePath()
        {
            System.Windows.Forms.SaveFileDialog svfolder = new System.Windows.Forms.SaveFileDialog();

            svfolder.Filter = "엑셀 파일 (*.xlsx)|*.xlsx|엑셀 파일 (*.xls)|*.xls";

            if (svfolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (svfolder.FileName != "")
                {
                    return svfolder.FileName;
                }
                else
                    return "";
            }
            else
                return "";
        }


        /// <summary>
        /// Works like GetSavePath() but pre-fills the dialog's file name with filname, which the
        /// user may change.
        /// </summary>
        public static string GetSavePath(string filname)
        {
            System.Windows.Forms.SaveFileDialog svfolder = new System.Windows.Forms.SaveFileDialog();

            svfolder.Filter = "엑셀 파일 (*.xlsx)|*.xlsx|엑셀 파일 (*.xls)|*.xls";
            svfolder.FileName = filname;

            if (svfolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (svfolder.FileName != "")
                {
                    return svfolder.FileName;
                }
                else
                    return "";
            }
            else
                return "";
        }
    }
}
