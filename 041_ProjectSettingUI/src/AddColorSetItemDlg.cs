/*
 * Dialog that collects a color and a name for a new color-set entry: picking a color fills the
 * name box with a text form of that color and selects it for editing. Enter in a non-empty name
 * box, or the OK button, accepts the dialog, and the caller reads teName and cpeBackground.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    public partial class AddColorSetItemDlg : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Last accepted color, kept so a pick of Transparent can be reverted to it.
        /// </summary>
        Color _oldColor;

        public AddColorSetItemDlg()
        {
            InitializeComponent();

            this.cpeBackground.EditValue = Color.WhiteSmoke;
            _oldColor = (Color)this.cpeBackground.EditValue;

            teName.KeyDown += new KeyEventHandler(teName_KeyDown);
        }

        void teName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter accepts only when a name has been typed; with an empty name the dialog stays
            // open.
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(this.teName.Text))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void cpeBackground_EditValueChanged(object sender, EventArgs e)
        {
            Color c = (Color)this.cpeBackground.EditValue;
            if (c.Equals(Color.Transparent))
            {
                this.cpeBackground.EditValue = _oldColor;
                return;//Not great at dealing unsupported color 'Transparent'
            }

            string s = Utility.TrimColorString(c.ToString());
            this.teName.Text = s;

            _oldColor = (Color)this.cpeBackground.EditValue;
            teName.Focus();
            teName.SelectAll();
        }

    }
}
