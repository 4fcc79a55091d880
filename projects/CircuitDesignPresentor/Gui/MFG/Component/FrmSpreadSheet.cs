// Written from its callers (051 Gui/MFG/Component FrmECDTable and FrmMFGSubList, "insert into the
// drawing" of their lists) because no file of the tree held it: shows a list as a sheet the user
// may still edit, then either saves it as an Excel file or puts it into the active drawing as a
// table figure (MFGExcelHelper.GetTableFigureByDatatable), placed with the table insert tool.
// Layout in code.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmSpreadSheet : XtraForm
    {
        private readonly IApp _app;
        private readonly DataTable _table;
        public GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton btnInsert;
        private SimpleButton btnExport;
        private SimpleButton btnClose;

        public FrmSpreadSheet(IApp app, DataTable dt)
        {
            _app = app;
            _table = dt ?? new DataTable();
            InitializeComponent();
            gridControl1.DataSource = _table;
        }

        /// <summary>
        /// Builds the table figure from the sheet and hands it to the table insert tool of the
        /// active drawing, which places it where the user clicks. Without an open drawing nothing
        /// happens.
        /// </summary>
        private void InsertIntoDrawing()
        {
            if (_app == null || _app.ActiveDesign == null) return;
            var tableF = MFGExcelHelper.GetTableFigureByDatatable(_table);
            if (tableF == null) return;
            _app.ActiveDesign.Presentor.Controller = new MFGTableInsertTool(_app, _app.ActiveDesign, tableF);
            Close();
        }

        private void ExportToExcel()
        {
            using (var dlg = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = "List.xlsx" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                gridControl1.ExportToXlsx(dlg.FileName);
            }
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            btnInsert = new SimpleButton();
            btnExport = new SimpleButton();
            btnClose = new SimpleButton();
            SuspendLayout();

            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridControl1.Location = new Point(12, 12);
            gridControl1.Size = new Size(760, 500);
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnInsert.Location = new Point(12, 522);
            btnInsert.Size = new Size(130, 23);
            btnInsert.Text = "Insert into drawing";
            btnInsert.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnInsert.Click += (s, e) => InsertIntoDrawing();

            btnExport.Location = new Point(148, 522);
            btnExport.Size = new Size(110, 23);
            btnExport.Text = "Save as Excel";
            btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnExport.Click += (s, e) => ExportToExcel();

            btnClose.Location = new Point(697, 522);
            btnClose.Size = new Size(75, 23);
            btnClose.Text = "Close";
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Click += (s, e) => Close();

            ClientSize = new Size(784, 557);
            Controls.Add(gridControl1);
            Controls.Add(btnInsert);
            Controls.Add(btnExport);
            Controls.Add(btnClose);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Spreadsheet";
            ResumeLayout(false);
        }
    }
}
