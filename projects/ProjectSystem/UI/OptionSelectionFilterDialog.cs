// Written from its caller because no file of the tree held it: CircuitUtilCmdMgr.SelectionOptionFilter
// binds gridOptionFilter to a table of the options the design uses (column 0 the option, read-only;
// column 1 whether it is shown, all checked at first) and, on OK, asks GetFilteredOptions for the
// options to filter out, which FindQueries.GetSelectionOptionUnfilteredSchmIds leaves out. Layout in
// code, captions plain English.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ProjectSystem
{
    public class OptionSelectionFilterDialog : XtraForm
    {
        public GridControl gridOptionFilter;
        public GridView gridView1;

        public OptionSelectionFilterDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The options of the rows whose show column is unchecked.
        /// </summary>
        public List<string> GetFilteredOptions()
        {
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
            var result = new List<string>();
            DataTable dt = gridOptionFilter.DataSource as DataTable;
            if (dt == null || dt.Columns.Count < 2) return result;
            foreach (DataRow row in dt.Rows)
            {
                if (row[1] is bool && !(bool)row[1])
                    result.Add(row[0] as string);
            }
            return result;
        }

        private void InitializeComponent()
        {
            gridOptionFilter = new GridControl();
            gridView1 = new GridView();
            gridOptionFilter.MainView = gridView1;
            gridView1.GridControl = gridOptionFilter;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridOptionFilter.Dock = DockStyle.Fill;
            var btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            var btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(gridOptionFilter);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(320, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Selection Option Filter";
        }
    }
}
