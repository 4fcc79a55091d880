// Written from its caller (003 Gui/Panel/Wire_detail.cs) because no file of the tree holds it: before
// a wire is saved or deleted the user confirms and may note why (MemoBoxMessage).
using System;
using System.Drawing;
using System.Windows.Forms;
using CADVizorLibrary.Manager;
using DevExpress.XtraEditors;

namespace CADVizorLibrary.Gui.Form
{
    /// <summary>
    /// Confirmation dialog: the caption set through LabelText sits above a memo box, and after
    /// ShowDialog the note is read through MemoBoxMessage, with the choice given by DialogResult.
    /// </summary>
    public class RevisionManagerForm : XtraForm
    {
        private LabelControl lblText;
        private MemoEdit memoBox;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public RevisionManagerForm(LibraryApp app)
        {
            InitializeComponent();
        }

        /// <summary>What is about to be done (the caption of the action).</summary>
        public string LabelText
        {
            get { return lblText.Text; }
            set { lblText.Text = value; }
        }

        /// <summary>The note the user typed.</summary>
        public string MemoBoxMessage
        {
            // Read-only; returns the memo text as typed, which is empty when the user wrote
            // nothing.
            get { return memoBox.Text; }
        }

        /// <summary>
        /// Only Esc is bound, to Cancel; no AcceptButton is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText = new LabelControl();
            this.memoBox = new MemoEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblText.Location = new Point(12, 12);
            this.lblText.Name = "lblText";
            this.memoBox.Location = new Point(12, 36);
            this.memoBox.Name = "memoBox";
            this.memoBox.Size = new Size(336, 90);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(192, 136);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(273, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 172);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.memoBox);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RevisionManagerForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Revision";
            this.ResumeLayout(false);
        }
    }
}
