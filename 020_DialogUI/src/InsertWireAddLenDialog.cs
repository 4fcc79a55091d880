/*
 * Asks for an added wire length, given either as an absolute amount or as a percentage. Two check
 * boxes pick the mode and act as a mutually exclusive pair. Checking one box enables its spin
 * editor, disables the other editor and records the mode in _type. Enter clicks OK and Escape
 * cancels. OK keeps the dialog open when the value for a checked mode is not positive.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using LocalizationPackage;
using Localization;

namespace DialogUI
{
    public partial class InsertWireAddLenDialog : DevExpress.XtraEditors.XtraForm
    {

        public InsertWireAddLenDialog()
        {
            InitializeComponent();

            // Both values are whole numbers starting at 0, and the percentage is capped at 100.
            this.se_Abs.Properties.MinValue = 0;
            this.se_Percnt.Properties.MinValue = 0;
            this.se_Percnt.Properties.MaxValue = 100;
            this.se_Abs.Properties.IsFloatValue = false;
            this.se_Percnt.Properties.IsFloatValue = false;

            this.KeyDown += InsertWireAddLenDialog_KeyDown;
            this.se_Abs.KeyDown += SpinEditAbs_KeyDown;
            this.se_Percnt.KeyDown += SpinEditPercnt_KeyDown;
        }
        private void InsertWireAddLenDialog_KeyDown(object sender, KeyEventArgs e)
        {
            this.FireBtnOk(e.KeyCode);
        }
        private void SpinEditAbs_KeyDown(object sender, KeyEventArgs e)
        {
            this.FireBtnOk(e.KeyCode);
        }
        private void SpinEditPercnt_KeyDown(object sender, KeyEventArgs e)
        {
            this.FireBtnOk(e.KeyCode);
        }
        private void FireBtnOk(Keys keyCode)
        {
            if (keyCode == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
            if (keyCode == Keys.Enter)
            {
                this.BtnOk.PerformClick();
            }
        }
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (ce_Abs.Checked)
            {
                // Zero is inside the spin range but fails this check, so entering 0 shows the
                // error and keeps the dialog open.
                if (!(this.Abs_Len > 0))
                    ShowMessage();
            }
            if (ce_Percnt.Checked)
            {
                if (!(this.Percnt_Len > 0))
                    ShowMessage();
            }
        }
        private void ShowMessage()
        {
            MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
            string message = localizer.GetCaption(MenuStrings.MESSAGE_WIRE_ADD_LEN_CHECK_INPUT_VALUE);
            string caption = localizer.GetCaption(MenuStrings.LABEL_MENU_ERROR);
            DevExpress.XtraEditors.XtraMessageBox.Show(message, caption,
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
            // None overrides the OK button's result, so the form stays open for correction.
            this.DialogResult = DialogResult.None;
        }
        public int Abs_Len
        {
            get { return (int)this.se_Abs.Value; }
        }
        public int Percnt_Len
        {
            get { return (int)this.se_Percnt.Value; }
        }
        /// <summary>
        /// Mode chosen by the check boxes: 1 while ce_Abs is checked and 2 while ce_Percnt is
        /// checked. It starts at 1.
        /// </summary>
        public int _type = 1;
        private void ce_Abs_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking one box checks the other, so the mode switches instead of leaving both
            // boxes unchecked.
            if (ce_Abs.Checked)
                TypeChk(ce_Percnt, se_Percnt, false, se_Abs, 1);
            else
                TypeChk(ce_Percnt, se_Percnt, true, se_Abs, 2);
        }
        private void ce_Percnt_CheckedChanged(object sender, EventArgs e)
        {
            if (ce_Percnt.Checked)
                TypeChk(ce_Abs, se_Abs, false, se_Percnt, 2);
            else
                TypeChk(ce_Abs, se_Abs, true, se_Percnt, 1);
        }
        private void TypeChk(CheckEdit ce, SpinEdit se, bool b, SpinEdit se2, int type)
        {
            // Setting the other box's Checked can raise that box's CheckedChanged, which calls
            // back here with mirrored arguments. It reaches the same enabled editors and _type, so
            // the outer call's remaining steps agree with it.
            ce.Checked = b;
            se.Enabled = b; 
            se2.Enabled = !b;
            _type = type;
        }
    }
}
