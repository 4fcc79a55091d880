// Written from its caller (003 Gui/Form/CodeManagerForm.cs) because no file of the tree holds it: the
// question whether to save the edited row; OK saves, Cancel puts the stored values back.
using System;
using System.Drawing;
using System.Windows.Forms;
using CADVizorLibrary.Manager;
using DevExpress.XtraEditors;

namespace CADVizorLibrary.Gui.Form
{
    /// <summary>
    /// Yes-or-no dialog: the question set through LabelText appears above Save and Discard, and the
    /// button pressed comes back from ShowDialog as OK or Cancel.
    /// </summary>
    public class SaveForm : XtraForm
    {
        private LabelControl lblText;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public SaveForm(LibraryApp app)
        {
            InitializeComponent();
        }

        /// <summary>The question shown.</summary>
        public string LabelText
        {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        /// <summary>
        /// Enter presses Save and Esc presses Discard; both close the dialog through their
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new LabelControl();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblText.Location = new Point(16, 18);
            this.lblText.Name = "lblText";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(150, 56);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "Save";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(235, 56);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "Discard";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(326, 94);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save";
            this.ResumeLayout(false);
        }
    }
}
