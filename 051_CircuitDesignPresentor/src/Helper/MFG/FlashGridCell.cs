/*
 * Highlights chosen grid cells for a short moment. The constructor hooks the view's cell-style
 * event and starts a 200 ms timer, and the style handler paints each cell whose row handle and
 * column field are both listed. The second tick clears the lists, unhooks the handler and
 * refreshes, so the cells return to normal. The row and field lists are held by reference, so the
 * caller's lists are emptied when the flash ends.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace CircuitDesignPresentor.Helper.MFG {
    public class FlashGridCell {
        private GridView _view;
        /// <summary>
        /// Picks the colour: 1 is green, 2 is red and 3 is orange; any other value only makes the
        /// text bold.
        /// </summary>
        private int _intColor;
        private Timer timer1 = new Timer();
        private int cnt = 0;
        /// <summary>
        /// An alpha of 50 out of 255 makes the back colour a light tint of the fore colour.
        /// </summary>
        private int alpha = 50;
        List<int> _rowhandles = new List<int>();
        List<string> _fieldNames = new List<string>();
        public FlashGridCell(GridView view,
            List<int> rowhandles,
            List<string> fieldNames,
            int intColor = 1) {
            _view = view;
            _rowhandles = rowhandles;
            _fieldNames = fieldNames;
            _intColor = intColor;
            // The style handler is detached when the flash ends.
            _view.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(_view_RowCellStyle);
            timer1.Interval = 200;
            // Removing before adding keeps the handler from being attached twice.
            timer1.Tick -= new System.EventHandler(timer1_Tick);
            timer1.Tick += new System.EventHandler(timer1_Tick);
            timer1.Start();
            _view.RefreshData();
        }


        private void timer1_Tick(object sender, EventArgs e) {
            cnt++;
            // The flash lasts until the second tick, about 400 ms after construction.
            if (cnt == 2) {
                _rowhandles.Clear();
                _fieldNames.Clear();
                timer1.Stop();
                timer1.Tick -= new System.EventHandler(timer1_Tick);
                timer1.Dispose();
                timer1 = null;
                _view.RowCellStyle -= new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(_view_RowCellStyle);
                _view.RefreshData();
            }
        }
        private void _view_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            // Styling applies only to cells in both lists, and only once the grid control is
            // loaded.
            if (_rowhandles.Contains(e.RowHandle) && _fieldNames.Contains(e.Column.FieldName) && _view.GridControl.IsLoaded) {
                e.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
                if (_intColor == 1) {
                    e.Appearance.ForeColor = System.Drawing.Color.Green;
                    e.Appearance.BackColor = Color.FromArgb(alpha, Color.Green);
                }
                else if (_intColor == 2) {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                    e.Appearance.BackColor = Color.FromArgb(alpha, Color.Red);
                }
                else if (_intColor == 3) {
                    e.Appearance.ForeColor = System.Drawing.Color.Orange;
                    e.Appearance.BackColor = Color.FromArgb(alpha, Color.Orange);
                }

            }
        }
    }
}
