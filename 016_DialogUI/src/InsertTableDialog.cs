/*
 * Collects a whole-number row and column count for a new table. Enter, in the form or either spin
 * editor, goes through the OK button's click, and Escape cancels. The OK click checks both counts
 * and keeps the dialog open when either is not positive. Callers read Rows and Cols after the
 * dialog closes.
 */
using Localization;
using LocalizationPackage;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Resources;

namespace DialogUI
{
    public partial class InsertTableDialog: XtraForm
    {
        public InsertTableDialog()
        {
            InitializeComponent();
            // Integer-only spin editors keep Value whole, so the int casts in Rows and Cols drop
            // nothing.
            this.SpinEditRow.Properties.IsFloatValue = false;
            this.SpinEditCol.Properties.IsFloatValue = false;
            this.KeyDown += new KeyEventHandler(InsertTableDialog_KeyDown);
            this.SpinEditRow.KeyDown += new KeyEventHandler(SpinEditRow_KeyDown);
            this.SpinEditCol.KeyDown += new KeyEventHandler(SpinEditCol_KeyDown);
        }

        private void InsertTableDialog_KeyDown(object sender, KeyEventArgs e)
        {
            this.FireBtnOk(e.KeyCode);
        }
        private void SpinEditRow_KeyDown(object sender, KeyEventArgs e)
        {
            this.FireBtnOk(e.KeyCode);
        }

        private void SpinEditCol_KeyDown(object sender, KeyEventArgs e)
        {
            this.FireBtnOk(e.KeyCode);
        }

        private void FireBtnOk(Keys keyCode)
        {
            if (keyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;

            if (keyCode == Keys.Enter)
            {
                // PerformClick runs BtnOk_Click, so Enter gets the same check as a mouse click.
                this.BtnOk.PerformClick();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            int Row = this.Rows;
            int Col = this.Cols;
            if (Row <= 0 || Col <= 0)
            {
                MenuLocalizer menuLocalizer = LocalizerUtil.GetMenuLocalizer();
                string caption = menuLocalizer.GetCaption(MenuStrings.Msg_RowColIsError);
                string strError = menuLocalizer.GetCaption(MenuStrings.Common_Error);
                XtraMessageBox.Show(caption, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clearing the OK result set on BtnOk keeps the form open. For example, 0 rows and
                // 3 columns shows the error and waits for a new entry.
                this.DialogResult = DialogResult.None;
            }
        }

        public int Rows
        {
            get { return (int)this.SpinEditRow.Value; }
        }

        public int Cols
        {
            get { return (int)this.SpinEditCol.Value; }
        }
    }
}
