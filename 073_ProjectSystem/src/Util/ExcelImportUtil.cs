/*
 * Lets the user pick one or more Excel files as soon as the object is created. Each import method
 * then runs a request importer over those files inside a modal project I/O form and returns the
 * entities the importer collected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using ProjectSystem.Util.Excel;
using ProjectSystem.UI;

namespace ProjectSystem.Util
{
    public class ExcelImportUtil
    {
        private OpenFileDialog _fileDlg;
        private ICircuitDesign _design;

        public ExcelImportUtil(ICircuitDesign design)
        {
            _design = design;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            dlg.Title = "Excel Load";
            dlg.Multiselect = true;

            // The dialog opens from the constructor, so creating this object prompts the user at
            // once. If the user cancels, the dialog is disposed and _fileDlg stays null, and both
            // import methods still pass that null to the importer.
            DialogResult dr = dlg.ShowDialog();
            if (dr != DialogResult.OK)
            {
                dlg.Dispose();
                dlg = null;
            }
            else
                _fileDlg = dlg;
        }

        public List<ICircuitEntity> ImportDefaultRequest()
        {
            RequestExcelImporter rei = new RequestExcelImporter(_design, _fileDlg);
            FrmProjectIO fri = new FrmProjectIO(_design.App as AboveApp, rei, "Importer");
            fri.Text = "Unit Request";
            // ShowDialog blocks until the form closes, so Entities is read only after the import
            // has run inside the form.
            fri.ShowDialog();

            return rei.Entities;
        }

        /// <summary>
        /// Same as the default import but with the Zalvirio request layout.
        /// </summary>
        public List<ICircuitEntity> ImportZalvirioRequest()
        {
            // Differs from ImportDefaultRequest only in the RequestExcelType passed to the
            // importer.
            RequestExcelImporter rei = new RequestExcelImporter(_design, _fileDlg, PanelUI.ProjectMgr.RequestExcelType.Zalvirio);
            FrmProjectIO fri = new FrmProjectIO(_design.App as AboveApp, rei, "Importer");
            fri.Text = "Unit Request";
            fri.ShowDialog();

            return rei.Entities;
        }
    }
}
