// Written from its callers (006 Sub/User/PnlUser.cs and 028 PelmeBex PnlUser.cs, bePw_ButtonClick)
// because no file of the tree holds it: the dialog in which an administrator types a user's new
// password twice. OK gives it back in NewPassword (plain text; the user panel encrypts it when the
// user is saved). The password rules are those of the login's change-password dialog
// (NetObjUtil.IsValidPassword).
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using NetDataAccess;
using NetDataPkg;

namespace CADVizorSetting.Module.Edit
{
    /// <summary>
    /// NewPassword stays null unless OK passes both the match check and the password rule check;
    /// Cancel leaves it unset.
    /// </summary>
    public class FrmPwChange : XtraForm
    {
        private LabelControl lblUser;
        private LabelControl lblNew;
        private TextEdit teNewPW;
        private LabelControl lblConfirm;
        private TextEdit teConfirmPW;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FrmPwChange(SzUser u)
        {
            InitializeComponent();
            // A null user shows only "User: " with no id.
            lblUser.Text = "User: " + (u != null ? u.Id : string.Empty);
        }

        public string NewPassword { get; private set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The comparison is exact, so a difference in case or spaces counts as a mismatch and
            // keeps the dialog open.
            if (teNewPW.Text != teConfirmPW.Text)
            {
                XtraMessageBox.Show("The two passwords differ.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // When the rule check rejects the text, the dialog stays open and NewPassword is not
            // set.
            if (!NetObjUtil.IsValidPassword(teNewPW.Text)) return;
            NewPassword = teNewPW.Text;
            // Setting DialogResult closes the modal dialog; NewPassword is set first so the caller
            // can read it after ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// AcceptButton lets Enter run btnOk_Click, and btnCancel's DialogResult closes the dialog
        /// without a handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUser = new LabelControl();
            this.lblNew = new LabelControl();
            this.teNewPW = new TextEdit();
            this.lblConfirm = new LabelControl();
            this.teConfirmPW = new TextEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblUser.Location = new Point(12, 12);
            this.lblUser.Name = "lblUser";
            this.lblNew.Location = new Point(12, 41);
            this.lblNew.Name = "lblNew";
            this.lblNew.Text = "New password";
            this.teNewPW.Location = new Point(130, 38);
            this.teNewPW.Name = "teNewPW";
            this.teNewPW.Properties.PasswordChar = '*';
            this.teNewPW.Size = new Size(160, 20);
            this.teNewPW.TabIndex = 0;
            this.lblConfirm.Location = new Point(12, 67);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Text = "Confirm password";
            this.teConfirmPW.Location = new Point(130, 64);
            this.teConfirmPW.Name = "teConfirmPW";
            this.teConfirmPW.Properties.PasswordChar = '*';
            this.teConfirmPW.Size = new Size(160, 20);
            this.teConfirmPW.TabIndex = 1;
            this.btnOk.Location = new Point(130, 98);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(215, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(304, 136);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblNew);
            this.Controls.Add(this.teNewPW);
            this.Controls.Add(this.lblConfirm);
            this.Controls.Add(this.teConfirmPW);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPwChange";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Change password";
            this.ResumeLayout(false);
        }
    }
}
