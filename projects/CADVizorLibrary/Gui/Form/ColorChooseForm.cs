// Written from its caller (003 Gui/Panel/Wire_detail.cs ColorCodeAddButton_Click) because no file of
// the tree holds it: the dialog the caller puts a ColorChoosePanel in (docked to fill); OK takes the
// colours chosen there.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CADVizorLibrary.Gui.Form
{
    /// <summary>
    /// Dialog shell with only OK and Cancel in a bottom strip; pressing either closes the form and
    /// sets its DialogResult.
    /// </summary>
    public class ColorChooseForm : XtraForm
    {
        private PanelControl pnlButtons;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public ColorChooseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enter and Esc press OK and Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new PanelControl();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(150, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(231, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(314, 42);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(314, 320);
            this.Controls.Add(this.pnlButtons);
            this.Name = "ColorChooseForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Colour";
            this.ResumeLayout(false);
        }
    }
}
