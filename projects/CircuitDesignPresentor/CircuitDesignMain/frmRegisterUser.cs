// Written from its callers because no file of the tree held it: frmLogin.hleNewMember_MouseClick
// (051 and 010) opens it as a dialog. It makes the new-user request the tree holds for it,
// NetObjUtil.RequestRegisterMember (051 Network/NMCT.cs), which saves the account (auth/SzUser,
// password encrypted as at login) and an empty user detail (auth/SzUserDtl); the role and rights
// are given later by an administrator in the setting module.
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignMain
{
    /// <summary>
    /// New member dialog of the login form: id, password (twice), name, phone and e-mail.
    /// </summary>
    public class frmRegisterUser : XtraForm
    {
        /// <summary>
        /// Filled and placed by InitializeComponent through AddRow, top to bottom in this order.
        /// </summary>
        public TextEdit teId;
        public TextEdit tePW;
        public TextEdit teConfirmPW;
        public TextEdit teName;
        public TextEdit tePhone;
        public TextEdit teEmail;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public frmRegisterUser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The checks run in a fixed order: id and password given, name given, both passwords
        /// equal, the password rule, then a server look-up of the id. The first failing check stops
        /// the handler. When none refuses, DialogResult stays OK and the dialog closes after the
        /// success message.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var localizer = Localization.LocalizerUtil.GetMenuLocalizer();
            string caption = localizer.GetCaption(MenuStrings.Registration);

            // btnOk carries DialogResult.OK; every refusal below resets it so the dialog stays open.
            if (string.IsNullOrWhiteSpace(teId.Text) || string.IsNullOrEmpty(tePW.Text))
            {
                // Focus goes to the id when it is blank, otherwise to the password. A password of
                // only spaces passes here, because IsNullOrEmpty does not trim; IsValidPassword
                // judges it later.
                Refuse(localizer.GetCaption(MenuStrings.ErrorMessage_IdPassword), caption, string.IsNullOrWhiteSpace(teId.Text) ? teId : tePW);
                return;
            }
            if (string.IsNullOrWhiteSpace(teName.Text))
            {
                Refuse(localizer.GetCaption(MenuStrings.RegistrationError), caption, teName);
                return;
            }
            // The comparison is exact and untrimmed, so a trailing space in only one field counts
            // as a mismatch.
            if (!tePW.Text.Equals(teConfirmPW.Text))
            {
                Refuse(localizer.GetCaption(MenuStrings.RePassWord_Not_Match), caption, teConfirmPW);
                return;
            }
            // Shows its own message on a password that is too short or lacks a capital, digit or sign.
            if (!NetObjUtil.IsValidPassword(tePW.Text))
            {
                // The result is reset here without Refuse, so no second message box appears.
                this.DialogResult = DialogResult.None;
                tePW.Focus();
                return;
            }

            // The id is trimmed for both the look-up and the stored record, so " abc " and "abc"
            // name the same account; the password is never trimmed.
            string id = teId.Text.Trim();

            // The request saves by id, so an id already taken would overwrite that account.
            bool netError;
            var existing = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.SzUser, id, out netError);
            // A failed look-up stops registration, because a null result would otherwise pass the
            // duplicate check below as a free id.
            if (netError)
            {
                Refuse(localizer.GetCaption(MenuStrings.Caption_Timeout), localizer.GetCaption(MenuStrings.Caption_Error), teId);
                return;
            }
            if (existing != null)
            {
                Refuse(localizer.GetCaption(MenuStrings.Duplication), caption, teId);
                return;
            }

            // One local-time string, to the second, serves as both the creation time and the
            // registration date.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var user = new SzUser()
            {
                Id = id,
                Password = NetObjUtil.EncryptPassword(tePW.Text),
                Name = teName.Text.Trim(),
                Phone = tePhone.Text.Trim(),
                Email = teEmail.Text.Trim(),
                CreationTime = now,
                RegisteredDate = now,
            };
            // The detail record carries only the id, the same key as the account.
            var userDtl = new SzUserDtl() { Id = id };

            var handshake = NetObjUtil.RequestRegisterMember(user, userDtl);
            // Any handshake at or below None counts as failure; only a value above it reaches the
            // success message.
            if (handshake <= Handshakes.None)
            {
                Refuse(localizer.GetCaption(MenuStrings.RegistrationError), localizer.GetCaption(MenuStrings.Caption_Error), teId);
                return;
            }

            XtraMessageBox.Show(localizer.GetCaption(MenuStrings.Registration), caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Keeps the dialog open, warns, and puts the focus on the field to correct.
        /// </summary>
        private void Refuse(string message, string caption, Control field)
        {
            this.DialogResult = DialogResult.None;
            XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            field.Focus();
        }

        /// <summary>
        /// Rows start at y = 12 and are 30 apart, with the buttons 6 below the last row. With six
        /// rows the buttons sit at y = 198 and the client area is 233 high.
        /// </summary>
        private void InitializeComponent()
        {
            var localizer = Localization.LocalizerUtil.GetMenuLocalizer();

            this.teId = new TextEdit();
            this.tePW = new TextEdit();
            this.teConfirmPW = new TextEdit();
            this.teName = new TextEdit();
            this.tePhone = new TextEdit();
            this.teEmail = new TextEdit();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            int y = 12;
            AddRow(localizer.GetCaption(MenuStrings.ID), this.teId, "teId", ref y);
            AddRow("Password", this.tePW, "tePW", ref y);
            AddRow("Confirm password", this.teConfirmPW, "teConfirmPW", ref y);
            AddRow(localizer.GetCaption(MenuStrings.Name), this.teName, "teName", ref y);
            AddRow(localizer.GetCaption(MenuStrings.Phone), this.tePhone, "tePhone", ref y);
            AddRow(localizer.GetCaption(MenuStrings.Email), this.teEmail, "teEmail", ref y);
            this.tePW.Properties.UseSystemPasswordChar = true;
            this.teConfirmPW.Properties.UseSystemPasswordChar = true;
            y += 6;

            this.btnOk.Name = "btnOk";
            this.btnOk.Text = localizer.GetCaption(MenuStrings.OK);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(152, y);
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);

            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = localizer.GetCaption(MenuStrings.Cancel);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, y);
            this.btnCancel.Size = new Size(75, 23);

            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);

            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, y + 35);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmRegisterUser";
            this.Text = localizer.GetCaption(MenuStrings.Registration);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The label sits 3 lower than the edit so that its text lines up; each call moves y down
        /// one 30-unit row.
        /// </summary>
        private void AddRow(string caption, TextEdit edit, string name, ref int y)
        {
            var label = new LabelControl() { Text = caption, Location = new Point(12, y + 3), Size = new Size(110, 20) };
            edit.Name = name;
            edit.Location = new Point(128, y);
            edit.Size = new Size(180, 20);
            this.Controls.Add(label);
            this.Controls.Add(edit);
            y += 30;
        }
    }
}
