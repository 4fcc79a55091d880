/*
 * Static helpers keep DevExpress spin and text editors at or above a minimum, 0.01 by default. The
 * Valid methods only report whether the current value passes. The two handlers act during editing:
 * one raises a spin value after an erasing key, and the other cancels a text change that falls
 * below the minimum.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace DevxWrapper
{
    public class DevxComponentUtil
    {
        /// <summary>
        /// The controll min value default 0.01
        /// </summary>
        public static bool ValidSpinEditDecimalVal(SpinEdit se, decimal min = 0.01m)
        {
            if (se == null) return false;
            decimal val = se.Value;
            if (val < min) return false;
            return true;
        }

        public static bool ValidTextEditDecimalVal(TextEdit te, double min = 0.01)
        {
            if (te == null) return false;
            double val = 0;
            if (!double.TryParse(Convert.ToString(te.EditValue), out val)) return false;

            if (val < min) return false;
            return true;
        }

        public static void SpinEditFitToMinWhenKeyUp(object spinEdit, KeyEventArgs e, decimal min = 0.01m)
        {
            SpinEdit se = spinEdit as SpinEdit;
            if (se == null) return;

            decimal val = se.Value;
            // True for Back, Delete, D0 or NumPad0; for example, erasing down to 0 sets the value
            // to 0.01 by default.
            if (!(e.KeyCode != Keys.Back
                && e.KeyCode != Keys.Delete
                && e.KeyCode != Keys.D0)
                || e.KeyCode == Keys.NumPad0)
            {
                if (val < min) se.Value = min;
            }
        }

        public static void TextEditFitToMinWhenValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e, double min = 0.01)
        {
            double val = 0;
            // Text that does not parse is let through; only a parsed value below min is cancelled.
            if (double.TryParse(Convert.ToString(e.NewValue), out val))
            {
                if (val < min) e.Cancel = true;
            }
        }
    }
}
