// Written from its caller (051 Util/OptionReplacer.ReplaceCombi; the 010 copy names it
// CircuitDesignPresentor.Gui.Editor.FrmOptionFindThenReplace) because no file of the tree held it:
// the find-then-replace window for option expressions. The user picks (or types) the option to
// find and the one to put in its place and presses Apply; OptionReplacer fills the grid (gc/gv) with
// the entities that would change. Select all ticks or clears every row, a double click on a row
// asks to show that entity, and OK hands the form to OptionReplacer, which saves the ticked rows and
// closes it, or sets DialogResult to None to keep it open. Layout in code.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.Editor
{
    /// <summary>
    /// The form holds no find or replace logic of its own: each button or grid action only raises
    /// one of the four events below, and with no handler attached the `?.Invoke` call does nothing.
    /// </summary>
    public class FrmOptionFindThenReplace : XtraForm
    {
        /// <summary>
        /// Gets the raw text of both combo boxes, which may be typed values missing from the list,
        /// or empty strings.
        /// </summary>
        public delegate void ApplyHandler(string findOptE, string replaceOptE);
        public delegate void ConfirmHandler(XtraForm xf);
        /// <summary>
        /// row is the grid's focused row handle, and it is never negative when the event is raised.
        /// </summary>
        public delegate void DoubleClickGridRowHandler(int row);
        public delegate void SelectsHandler(bool all);

        public event ApplyHandler OnApply;
        public event ConfirmHandler OnConfirm;
        public event DoubleClickGridRowHandler OnDoubleClickGridRow;
        public event SelectsHandler OnSelects;

        /// <summary>
        /// These fields are public so the handlers can bind data to the grid and read its rows.
        /// </summary>
        public GridControl gc;
        public GridView gv;
        private LabelControl lblFind;
        private LabelControl lblReplace;
        private ComboBoxEdit cbeFind;
        private ComboBoxEdit cbeReplace;
        private SimpleButton btnApply;
        private CheckEdit ceSelectAll;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FrmOptionFindThenReplace(List<string> options)
        {
            InitializeComponent();
            // A null list leaves both boxes empty but still open to typing; each box gets its own
            // array of the same names, so any option can be the find value or the replacement.
            if (options != null)
            {
                cbeFind.Properties.Items.AddRange(options.ToArray());
                cbeReplace.Properties.Items.AddRange(options.ToArray());
            }
        }

        private void btnApply_Click(object sender, System.EventArgs e)
        {
            OnApply?.Invoke(cbeFind.Text, cbeReplace.Text);
        }

        private void ceSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            OnSelects?.Invoke(ceSelectAll.Checked);
        }

        private void gv_DoubleClick(object sender, System.EventArgs e)
        {
            // A double click that leaves no data row focused gives a negative handle, and that
            // click is ignored.
            if (gv.FocusedRowHandle < 0) return;
            OnDoubleClickGridRow?.Invoke(gv.FocusedRowHandle);
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Passes the form itself so the handler can read the grid and set its DialogResult.
            OnConfirm?.Invoke(this);
        }

        /// <summary>
        /// Controls are placed in pixels on a 672x414 client area; the grid is anchored on all four
        /// sides so it grows with the form, and the bottom row stays on the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            lblFind = new LabelControl();
            lblReplace = new LabelControl();
            cbeFind = new ComboBoxEdit();
            cbeReplace = new ComboBoxEdit();
            btnApply = new SimpleButton();
            gc = new GridControl();
            gv = new GridView();
            ceSelectAll = new CheckEdit();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            lblFind.Location = new Point(12, 15);
            lblFind.Text = "Find option";
            cbeFind.Location = new Point(100, 12);
            cbeFind.Size = new Size(180, 20);

            lblReplace.Location = new Point(300, 15);
            lblReplace.Text = "Replace with";
            cbeReplace.Location = new Point(390, 12);
            cbeReplace.Size = new Size(180, 20);

            btnApply.Location = new Point(585, 10);
            btnApply.Size = new Size(75, 23);
            btnApply.Text = "Apply";
            btnApply.Click += btnApply_Click;

            gc.MainView = gv;
            gv.GridControl = gc;
            gv.OptionsView.ShowGroupPanel = false;
            gv.DoubleClick += gv_DoubleClick;
            gc.Location = new Point(12, 42);
            gc.Size = new Size(648, 330);
            gc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            ceSelectAll.Location = new Point(12, 382);
            ceSelectAll.Properties.Caption = "Select all";
            ceSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ceSelectAll.CheckedChanged += ceSelectAll_CheckedChanged;

            btnOk.Location = new Point(504, 380);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Click += btnOk_Click;

            btnCancel.Location = new Point(585, 380);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Click += (s, e) => Close();

            ClientSize = new Size(672, 414);
            Controls.Add(lblFind);
            Controls.Add(cbeFind);
            Controls.Add(lblReplace);
            Controls.Add(cbeReplace);
            Controls.Add(btnApply);
            Controls.Add(gc);
            Controls.Add(ceSelectAll);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find and Replace Option";
            ResumeLayout(false);
        }
    }
}
