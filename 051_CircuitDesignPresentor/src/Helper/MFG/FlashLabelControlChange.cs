/*
 * Shows a changed numeric value in a label and flashes it: green and bold when the new value is
 * larger, red otherwise, then regular black text after two 200 ms ticks. Both strings are parsed
 * to doubles first; equal values leave the label text unchanged and start no timer.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG {
    public class FlashLabelControlChange {
        private LabelControl _label;
        private double _dOri;
        private double _dChange;
        private Timer timer1 = new Timer();
        private int cnt = 0;
        public FlashLabelControlChange(LabelControl label, string oriStr, string changeStr) {
            _dOri = MFGHelper.StringToDouble(oriStr);
            _dChange = MFGHelper.StringToDouble(changeStr);
            if (_dOri == _dChange) return;
            _label = label;
            _label.Text = changeStr;
            timer1.Interval = 200;
            timer1.Tick -= new System.EventHandler(timer1_Tick);
            timer1.Tick += new System.EventHandler(timer1_Tick);
            timer1.Start();
        }

        /// <summary>
        /// The highlight appears on the first tick and is reset on the second, so it shows from
        /// about 200 ms to 400 ms. For example, 10 changed to 12 flashes green, and 12 changed to
        /// 10 flashes red.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            cnt++;
            _label.Font = new Font(_label.Font, FontStyle.Bold);
            if (_dOri < _dChange) _label.ForeColor = System.Drawing.Color.Green;
            else _label.ForeColor = System.Drawing.Color.Red;
            if (cnt == 2) {
                _label.Font = new Font(_label.Font, FontStyle.Regular);
                _label.ForeColor = System.Drawing.Color.Black;
                timer1.Stop();
                timer1.Tick -= new System.EventHandler(timer1_Tick);
                timer1.Dispose();
                timer1 = null;
            }
        }
    }
}
