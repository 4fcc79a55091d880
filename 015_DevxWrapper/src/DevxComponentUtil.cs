/*
 * Helpers for DevExpress editors that check whether a spin or text editor holds a number at or
 * above a minimum, and that stop the value from dropping below it while the user edits. The
 * default minimum is 0.01.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace DevxWrapper
{
    public class DevxComponentUtil
    {
        public static bool ValidSpinEditDecimalVal(SpinEdit se, decimal min = 0.01M)
        {
            if (se == null)
                return false;

            decimal tv = se.Value;

            if (tv < min)
                return false;

            return true;
        }

        public static bool ValidTextEditDecimalVal(TextEdit te, double min = 0.01)
        {
            if (te == null)
                return false;

            double tv = 0.0;

            // Text that does not parse as a double counts as invalid rather than throwing.
            bool IsNumber = double.TryParse(Convert.ToString(te.EditValue), out tv);

            if (!IsNumber)
                return false;

            if (tv < min)
                return false;

            return true;
        }

        public static void SpinEditFitToMinWhenKeyUp(object spinEdit, KeyEventArgs e, decimal min = 0.01M)
        {
            SpinEdit se = spinEdit as SpinEdit;

            if (se == null)
                return;

            decimal tv = se.Value;

            // Only Backspace, Delete and the two zero keys trigger the clamp. For example, with
            // min 0.01, deleting down to 0 sets the value back to 0.01, while other keys leave a
            // low value alone.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.D0 || e.KeyCode == Keys.NumPad0)
            {
                if (tv < min)
                    se.Value = min;
            }
        }

        public static void TextEditFitToMinWhenValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e, double min = 0.01)
        {
            double n = 0.0;

            // Setting Cancel rejects the pending edit, so unparseable text and numbers below min
            // both keep the previous value.
            if (!double.TryParse(Convert.ToString(e.NewValue), out n) || (n < min))
            {
                e.Cancel = true;
            }
        }
    }
}
