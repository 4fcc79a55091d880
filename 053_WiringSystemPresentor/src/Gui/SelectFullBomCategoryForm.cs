/*
 * Dialog that lets the user tick which data categories to produce and exposes the ticks as four
 * public flags. The flags are copied only in the OK handler, so they stay false if the form closes
 * another way. Matrix can be ticked only when the form was built with isSingle true and Full BOM
 * is ticked.
 */
using System;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui
{
    public partial class selectFullBomCategoryForm : System.Windows.Forms.Form
    {
        public bool bomChk;
        public bool matChk;
        public bool subChk;
        public bool tubChk;

        private bool _isSingle;

        public selectFullBomCategoryForm(bool isSingle)
        {
            InitializeComponent();

            _isSingle = isSingle;
            // Full BOM starts ticked, so Matrix starts enabled exactly when isSingle is true.
            checkEditMatrix.Enabled = _isSingle;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            bomChk = checkEditBOM.Checked;
            matChk = checkEditMatrix.Checked;
            subChk = checkEditSUB.Checked;
            tubChk = checkEditTube.Checked;
        }

        private void checkEditBOM_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditBOM.Checked)
            {
                if (_isSingle) checkEditMatrix.Enabled = true;
            }
            else
            {
                // Unticking Full BOM also clears Matrix, so through these controls matChk cannot
                // end up true without bomChk.
                checkEditMatrix.Checked = false;
                checkEditMatrix.Enabled = false;
            }
        }
    }


}
