/*
 * Shows stroke style settings in a grid. Key handling is passed to a KeyEditController built for
 * PanelKeys.StrokeStyle with this grid control and view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    [Localizable(true)]
    public partial class PnlStrokeStyleSet : DevExpress.XtraEditors.XtraUserControl
    {
        KeyEditController _kec;

        public PnlStrokeStyleSet()
        {
            InitializeComponent();

            _kec = new KeyEditController(PanelKeys.StrokeStyle, this.gc, this.gv);

            this.gv.KeyDown += new KeyEventHandler(gv_KeyDown);
        }

        void gv_KeyDown(object sender, KeyEventArgs e)
        {
            _kec.Do(e);
        }

        /// <summary>
        /// Posts the active cell editor's value to the grid as soon as it changes, without waiting
        /// for the editor to close.
        /// </summary>
        public void ltrcb_EditValueChanged(object sender, EventArgs e)
        {
            this.gv.PostEditor();
        }

        public void lprcb_EditValueChanged(object sender, EventArgs e)
        {
            this.gv.PostEditor();
        }
    }
}
