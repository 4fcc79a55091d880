/*
 * A modal dialog for entering a folder or item name, optionally prefilled from the constructor
 * argument. In the text box, Enter clicks OK and Escape cancels. The OK handler refuses an empty
 * name by showing a localized warning and resetting DialogResult to None, so the form stays open.
 * Callers read the name through GetName after ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;

namespace ProjectSystem.UI
{
    public partial class FrmFolder : XtraForm
    {
        #region Construction

        /// <summary>
        /// 初始化類別的新執行個體。
        /// </summary>
        /// <param name="name">項目名稱</param>
        public FrmFolder(string name = null)
        {
            InitializeComponent();

            // A null or empty name leaves the text box as the designer set it.
            if (!string.IsNullOrEmpty(name))
            {
                this.TxtName.Text = name;
            }
            
            this.TxtName.Focus();
            this.TxtName.KeyDown += TxtEditName_KeyDown;
        }

        #endregion

        void TxtEditName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.BtnOk.PerformClick();
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #region Methods
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.GetName()))
            {
                MenuLocalizer menuLocalizer = LocalizerUtil.GetMenuLocalizer();
                string nameNullInfo = menuLocalizer.GetCaption(MenuStrings.NameNullInfo);
                string nullInfo = menuLocalizer.GetCaption(MenuStrings.NullInfo);
                XtraMessageBox.Show(nameNullInfo, nullInfo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The OK button's own DialogResult would close the dialog; setting None keeps it
                // open so the user can try again.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                this.TxtName.Focus();
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// 取得將更改為<paramref name="name"/>的名字
        /// </summary>
        /// <returns>名字</returns>
        public string GetName()
        {
            return TxtName.Text.ToString();
        }
        #endregion
    }
}
