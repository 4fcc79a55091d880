/*
 * Checks that the new password matches its confirmation, then sends the user name, current and new
 * password to Network.NetObjUtil.ChangePassword; the designer sets btnOk's DialogResult to OK, so
 * the dialog closes as OK unless the click handler resets it to None.
 */
using System;
using System.Windows.Forms;
using LocalizationPackage;

namespace CircuitDesignPresentor.Gui.Login
{
    public partial class frmChangePassword : DevExpress.XtraEditors.XtraForm
    {
        public frmChangePassword()
        {
            InitializeComponent();
            teConfirmPW.KeyDown += new KeyEventHandler(teConfirmPW_KeyDown);
        }

        void teConfirmPW_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // PerformClick runs the same check and request as the button, so Enter here
                // behaves like pressing OK.
                btnOk.PerformClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            #region 입력 비교
            var localizer = Localization.LocalizerUtil.GetMenuLocalizer();
            // Ordinal, case-sensitive comparison; the existing password is not checked here.
            if (!teChangePW.Text.Equals(teConfirmPW.Text))
            {
                var caption = localizer.GetCaption(MenuStrings.RePassWord_Not_Match);

                DevExpress.XtraEditors.XtraMessageBox.Show(caption, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                // Resetting to None keeps the dialog open so the user can retype.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            #endregion 입력 비교

            #region 비밀번호 변경 서버에 요청
            var changed = Network.NetObjUtil.ChangePassword(teUser.Text, teExistPW.Text, teChangePW.Text);

            if (!changed)
            {
                // A failed change leaves the dialog open; ChangePassword has shown its own message,
                // none is shown here.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            #endregion 비밀번호 변경 서버에 요청
        }
    }
}
