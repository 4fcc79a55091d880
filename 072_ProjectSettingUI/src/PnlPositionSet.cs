/*
 * Grid panel for position settings. Key presses in the grid view go to a KeyEditController built
 * for PanelKeys.Position. A cell editor's change handler pushes the new value into the row at
 * once.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;

namespace ProjectSettingUI
{
    [Localizable(true)]
    public partial class PnlPositionSet : DevExpress.XtraEditors.XtraUserControl
    {
        private KeyEditController _kec;

        public PnlPositionSet()
        {
            InitializeComponent();

            // Must come after InitializeComponent, because gc and gv are created there.
            _kec = new KeyEditController(PanelKeys.Position, gc, gv);

            gv.KeyDown += new KeyEventHandler(gv_KeyDown);
        }

        private void gv_KeyDown(object sender, KeyEventArgs e)
        {
            _kec.Do(e);
        }

        public void ricb_EditValueChanged(object sender, EventArgs e)
        {
            BaseEdit ric = (BaseEdit)sender;
            string sState = (string)ric.EditValue;

            // Posting here commits the cell editor's value to the row without waiting for the cell
            // to lose focus.
            gv.PostEditor();
        }

    }
}
