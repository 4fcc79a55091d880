/*
 * A modal dialog that asks for a table size, opening with 5 columns and 2 rows from its designer
 * setup. Pressing Enter on the form or in either spin editor clicks the OK button. The OK handler
 * rejects a row or column count of zero or less by showing an error box and keeping the dialog
 * open. Callers read Rows and Cols after the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace DialogUI
{
    public partial class InsertTableDialog : DevExpress.XtraEditors.XtraForm
    {
        public InsertTableDialog()
        {
            InitializeComponent();
            // Switches both editors to integer values, which matches the int casts in Rows and
            // Cols.
            SpinEditRow.Properties.IsFloatValue = false;
            SpinEditCol.Properties.IsFloatValue = false;

            KeyDown += InsertTableDialog_KeyDown;
            SpinEditRow.KeyDown += SpinEditRow_KeyDown;
            SpinEditCol.KeyDown += SpinEditCol_KeyDown;
        }

        private void InsertTableDialog_KeyDown(object sender, KeyEventArgs e)
        {
            FireBtnOk(e.KeyCode);
        }

        private void SpinEditRow_KeyDown(object sender, KeyEventArgs e)
        {
            FireBtnOk(e.KeyCode);
        }

        private void SpinEditCol_KeyDown(object sender, KeyEventArgs e)
        {
            FireBtnOk(e.KeyCode);
        }

        private void FireBtnOk(Keys keyCode)
        {
            if (keyCode == Keys.Return)
            {
                BtnOk.PerformClick();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            int rows = Rows;
            int cols = Cols;

            if ((rows <= 0) || (cols <= 0))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("행 또는 열의 값은 0보다 커야 합니다.", "에러", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // BtnOk has DialogResult.OK, so the click would otherwise close the form; setting
                // None keeps it open so the user can correct the values.
                DialogResult = DialogResult.None;
            }
        }

        public int Rows
        {
            get { return (int)SpinEditRow.Value; }
        }

        public int Cols
        {
            get { return (int)SpinEditCol.Value; }
        }
    }
}
