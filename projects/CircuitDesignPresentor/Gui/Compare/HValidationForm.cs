// Written from its caller because no file of the tree held it: HPnlCompare opens this dialog to
// import the two Excel files it compares and reads back the file names (_bExcelName, _rExcelName),
// the form type (_bType: "Wire", "Connector" or "PartNumber", the forms its "Download form" button
// writes, told apart by their key column Wire, Name or P/NO), the two tables (_bDataTable,
// _rDataTable) and, for the cost chart, the wire cost table (Sq, Mat, Cost) and the connector cost
// table (PartNumber, Manufacturer, Cost). The dialog checks that both files hold the same form; the
// cost tables are taken from the sheets of an optional cost workbook that carry those columns.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NPOI.SS.UserModel;

namespace CircuitDesignPresentor.Gui.Compare
{
    /// <summary>
    /// Picks and checks the Before and After Excel files of a comparison, and an optional cost
    /// workbook.
    /// </summary>
    public class HValidationForm : XtraForm
    {
        public string _bExcelName;
        public string _rExcelName;
        public string _bType;
        public DataTable _bDataTable;
        public DataTable _rDataTable;
        public DataTable _wireCostDt;
        public DataTable _connCostDt;

        private TextEdit te_before;
        private TextEdit te_after;
        private TextEdit te_cost;
        private SimpleButton btn_ok;
        private SimpleButton btn_cancel;

        public HValidationForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.te_before = new TextEdit();
            this.te_after = new TextEdit();
            this.te_cost = new TextEdit();
            this.btn_ok = new SimpleButton();
            this.btn_cancel = new SimpleButton();
            this.SuspendLayout();

            int y = 12;
            AddFileRow("Before", this.te_before, "te_before", ref y);
            AddFileRow("After", this.te_after, "te_after", ref y);
            AddFileRow("Cost (optional)", this.te_cost, "te_cost", ref y);

            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "OK";
            this.btn_ok.Location = new Point(262, y + 6);
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.Click += Btn_ok_Click;

            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(343, y + 6);
            this.btn_cancel.Size = new Size(75, 23);

            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.btn_cancel);
            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(430, y + 41);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HValidationForm";
            this.Text = "Import Excel files to compare";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddFileRow(string caption, TextEdit edit, string name, ref int y)
        {
            var label = new LabelControl() { Text = caption, Location = new Point(12, y + 3), Size = new Size(95, 20) };
            edit.Name = name;
            edit.Location = new Point(110, y);
            edit.Size = new Size(250, 20);
            var browse = new SimpleButton() { Text = "...", Location = new Point(366, y - 1), Size = new Size(52, 22) };
            browse.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog() { Filter = "Excel files (*.xlsx;*.xls)|*.xlsx;*.xls" })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK) edit.Text = dlg.FileName;
                }
            };
            this.Controls.Add(label);
            this.Controls.Add(edit);
            this.Controls.Add(browse);
            y += 30;
        }

        private void Btn_ok_Click(object sender, EventArgs e)
        {
            string error = LoadFiles(te_before.Text, te_after.Text, te_cost.Text);
            if (error != null)
            {
                XtraMessageBox.Show(this, error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Reads the two files to compare and the optional cost workbook into the public fields.
        /// Returns null when both files hold the same form, else the reason they cannot be compared.
        /// </summary>
        public string LoadFiles(string beforePath, string afterPath, string costPath)
        {
            if (!File.Exists(beforePath) || !File.Exists(afterPath))
                return "Choose the Before and the After file.";

            _bDataTable = FirstSheetTable(beforePath);
            _rDataTable = FirstSheetTable(afterPath);
            _bType = FormType(_bDataTable);
            string rType = FormType(_rDataTable);
            if (_bType == null || rType == null)
                return "A file is not a Wire, Connector or PartNumber form.";
            if (_bType != rType)
                return "The Before and the After file hold different forms.";

            _bExcelName = Path.GetFileName(beforePath);
            _rExcelName = Path.GetFileName(afterPath);

            _wireCostDt = null;
            _connCostDt = null;
            if (!string.IsNullOrEmpty(costPath) && File.Exists(costPath))
            {
                foreach (DataTable t in SheetTables(costPath))
                {
                    if (HasColumns(t, "Sq", "Mat", "Cost")) _wireCostDt = t;
                    else if (HasColumns(t, "PartNumber", "Manufacturer", "Cost")) _connCostDt = t;
                }
            }
            return null;
        }

        /// <summary>
        /// The form a table holds, by its key column: Wire, Name or P/NO; null for none.
        /// </summary>
        public static string FormType(DataTable table)
        {
            if (table == null) return null;
            if (table.Columns.Contains("Wire")) return "Wire";
            if (table.Columns.Contains("Name")) return "Connector";
            if (table.Columns.Contains("P/NO")) return "PartNumber";
            return null;
        }

        private static bool HasColumns(DataTable table, params string[] names)
        {
            return names.All(n => table.Columns.Contains(n));
        }

        private static DataTable FirstSheetTable(string path)
        {
            return SheetTables(path).FirstOrDefault();
        }

        /// <summary>
        /// Each sheet as a table: the first row gives the column names, the others the rows.
        /// </summary>
        private static DataTable[] SheetTables(string path)
        {
            IWorkbook book;
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                book = WorkbookFactory.Create(fs);

            var tables = new DataTable[book.NumberOfSheets];
            var formatter = new DataFormatter();
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                ISheet sheet = book.GetSheetAt(s);
                var table = new DataTable(sheet.SheetName);
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                if (header != null)
                {
                    for (int c = 0; c < header.LastCellNum; c++)
                    {
                        string name = formatter.FormatCellValue(header.GetCell(c)).Trim();
                        if (name.Length == 0 || table.Columns.Contains(name)) name = "Column" + c;
                        table.Columns.Add(name);
                    }
                    for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        if (row == null) continue;
                        DataRow dr = table.NewRow();
                        for (int c = 0; c < table.Columns.Count; c++)
                            dr[c] = formatter.FormatCellValue(row.GetCell(c));
                        table.Rows.Add(dr);
                    }
                }
                tables[s] = table;
            }
            return tables;
        }
    }
}
