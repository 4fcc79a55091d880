// Written from its caller (051 Util/OptionReplacer; the 010 copy names it
// CircuitDesignPresentor.Gui.Etc.FrmDiagramSelector) because no file of the tree held it: asks which
// of several diagrams to open. The caller fills lbcDiagrams and reads its SelectedIndex after OK.
// Layout in code.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Etc
{
    public class FrmDiagramSelector : XtraForm
    {
        public ListBoxControl lbcDiagrams;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FrmDiagramSelector()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lbcDiagrams = new ListBoxControl();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            lbcDiagrams.Location = new Point(12, 12);
            lbcDiagrams.Size = new Size(260, 200);
            lbcDiagrams.DoubleClick += (s, e) => { if (lbcDiagrams.SelectedIndex >= 0) { DialogResult = DialogResult.OK; Close(); } };

            btnOk.Location = new Point(116, 222);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;

            btnCancel.Location = new Point(197, 222);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(284, 257);
            Controls.Add(lbcDiagrams);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Diagram";
            ResumeLayout(false);
        }
    }
}
