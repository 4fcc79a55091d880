/*
 * Asks the user for one or more Excel workbooks as soon as it is constructed. It then passes the
 * chosen dialog and the design to a RequestExcelImporter, runs that importer inside a modal
 * FrmProjectIO, and returns the entities the importer holds.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using DevExpress.XtraEditors;
using ProjectSystem.UI;
using ProjectSystem.Util.Excel;

namespace ProjectSystem.Util
{
    public class ExcelImportUtil
    {
        /// <summary>
        /// Set only when the user pressed OK. After a cancel it stays null, and that null is what
        /// the importers receive.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog _fileDlg;
        private CircuitDesignPackage.Document.ICircuitDesign _design;

        public ExcelImportUtil(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            _design = design;

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            dlg.Title = "Excel Load";
            dlg.Multiselect = true;

            // The dialog opens inside the constructor, so creating this object is itself the
            // prompt. A cancelled dialog is disposed at once.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                dlg.Dispose();
                dlg = null;
            }
            else
                _fileDlg = dlg;
        }

        public List<ICircuitEntity> ImportDefaultRequest()
        {
          
            RequestExcelImporter importer = new RequestExcelImporter(_design, _fileDlg);

            AboveApp app = _design.App as AboveApp;

            FrmProjectIO frm = new FrmProjectIO(app, importer, "Importer")
            {
                Text = "Unit Request"
            };

            // ShowDialog blocks until the form closes, so Entities is read only after that.
            frm.ShowDialog();

            return importer.Entities;
        }

        /// <summary>
        /// Builds the same importer and form as ImportDefaultRequest and returns its entities the
        /// same way.
        /// </summary>
        public List<ICircuitEntity> ImportZalvirioRequest()
        {
            RequestExcelImporter importer = new RequestExcelImporter(_design, _fileDlg);

            AboveApp app = _design.App as AboveApp;

            FrmProjectIO frm = new FrmProjectIO(app, importer, "Importer")
            {
                Text = "Unit Request"
            };

            frm.ShowDialog();

            return importer.Entities;
        }
    }
}
