// Written from its caller (051 Gui/MFG/Component/FrmECDTable) because no file of the tree held it:
// the user pastes a list copied from a spreadsheet (tab-separated, the first row the column
// headings) and sees it in gridControl1; after OK the caller reads the grid's DataTable and turns
// it into wire, connector or part-number rows by the column headings (MFGExcelHelper). The kind
// ("Wire", "Connector", "Partnumber") only titles the window. Layout in code.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmECDPasteClipboard : XtraForm
    {
        public GridControl gridControl1;
        private GridView gridView1;
        private SimpleButton btnPaste;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FrmECDPasteClipboard(string kind)
        {
            InitializeComponent();
            Text = "Paste " + kind + " list";
        }

        /// <summary>
        /// Reads the clipboard text into the grid; without text the grid keeps what it had.
        /// </summary>
        public void PasteFromClipboard()
        {
            if (!Clipboard.ContainsText()) return;
            DataTable dt = MFGExcelHelper.GetDataTableByClipboardStr(Clipboard.GetText());
            if (dt != null) gridControl1.DataSource = dt;
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            btnPaste = new SimpleButton();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridControl1.Location = new Point(12, 12);
            gridControl1.Size = new Size(600, 330);
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnPaste.Location = new Point(12, 352);
            btnPaste.Size = new Size(75, 23);
            btnPaste.Text = "Paste";
            btnPaste.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnPaste.Click += (s, e) => PasteFromClipboard();

            btnOk.Location = new Point(456, 352);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            btnCancel.Location = new Point(537, 352);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            ClientSize = new Size(624, 387);
            Controls.Add(gridControl1);
            Controls.Add(btnPaste);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
