/*
 * Asks for a row count and a column count for a new table and returns them through Rows and Cols.
 * Enter in the form or in either spin editor clicks OK, and Escape cancels. The OK handler keeps
 * the dialog open until both counts are positive.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using LocalizationPackage;
using Localization;

namespace DialogUI
{
    public partial class InsertTableDialog : DevExpress.XtraEditors.XtraForm
    {
        public InsertTableDialog()
        {
            InitializeComponent();
            // The spin editors accept whole numbers only, so Rows and Cols read integral values.
            this.SpinEditRow.Properties.IsFloatValue = false;
            this.SpinEditCol.Properties.IsFloatValue = false;

            this.KeyDown += InsertTableDialog_KeyDown;
            this.SpinEditRow.KeyDown += SpinEditRow_KeyDown;
            this.SpinEditCol.KeyDown += SpinEditCol_KeyDown;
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
                // PerformClick runs BtnOk_Click and applies the button's OK result unless the
                // handler resets it.
                this.BtnOk.PerformClick();
            }
        }
        private void BtnOk_Click(object sender, EventArgs e)
        {
            int row = this.Rows;
            int col = this.Cols;
            // Both counts must be at least 1; a zero or negative value in either editor fails.
            if (row <= 0 || !(col > 0))
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                string message = localizer.GetCaption(MenuStrings.MESSAGE_ENTER_VALID_NUMBER);
                string caption = localizer.GetCaption(MenuStrings.LABEL_MENU_ERROR);
                DevExpress.XtraEditors.XtraMessageBox.Show(message, caption,
                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting None keeps the OK button's DialogResult from closing the form. For
                // example, 3 rows and 0 columns shows the error and leaves the dialog open.
                this.DialogResult = DialogResult.None;

            }
            
        }
        public int Rows
        {
            get { return (int)this.SpinEditRow.Value; }
        }
        public int Cols
        {
            get{ return (int)this.SpinEditCol.Value; }
        }
    }
}
