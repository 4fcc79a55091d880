/*
 * Dialog for adding a color-set item, where the user picks a background color and a name. Picking
 * any color except Transparent writes a trimmed form of that color's string into the name box and
 * selects the text so it can be typed over. Picking Transparent puts the last accepted color back.
 * Pressing Return in a non-empty name box closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ProjectSettingUI
{
    public partial class AddColorSetItemDlg : XtraForm
    {
        /// <summary>
        /// Last color the picker accepted, put back whenever Transparent is picked.
        /// </summary>
        private Color _oldColor = new Color();

        public AddColorSetItemDlg()
        {
            InitializeComponent();
   
            // 默认颜色
            cpeBackground.EditValue = Color.WhiteSmoke;
            _oldColor = (Color)cpeBackground.EditValue;

            teName.KeyDown += new KeyEventHandler(teName_KeyDown);
        }

        void teName_KeyDown(object sender, KeyEventArgs e)
        {
            // Return does nothing while the name is empty, so the dialog can't close this way
            // without a name.
            if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(teName.Text))
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void cpeBackground_EditValueChanged(object sender, EventArgs e)
        {
            Color editValue = (Color)cpeBackground.EditValue;
            if (editValue.Equals(Color.Transparent)) // 透明背景色，就给个默认值算了
            {
                cpeBackground.EditValue = _oldColor; // 重置值
            }
            else // 不是透明色
            {
                string colorName = Utility.TrimColorString(editValue.ToString());
                teName.Text = colorName;

                _oldColor = (Color)cpeBackground.EditValue;
                teName.Focus();
                teName.SelectAll();
            }
        }
    }
}
