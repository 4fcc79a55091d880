/*
 * Dialog for choosing a paper size from a drop-down menu built from three series of size names, A,
 * B and C, plus an optional Default entry. Clicking an item only copies its caption onto the
 * drop-down button. The dialog closes with OK when Enter is pressed on the button or the form, or
 * when OK is clicked, and the caller then reads ddbPaperSize.Text.
 */
using DevExpress.Utils.Menu;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    public partial class AddPaperSizeDlg : DevExpress.XtraEditors.XtraForm
    {
        public AddPaperSizeDlg(bool backDataSetup)
        {
            InitializeComponent();

            SetDropDownOfPaperSize(backDataSetup);

            this.KeyDown += new KeyEventHandler(AddPaperSizeDlg_KeyDown);
        }

        private void SetDropDownOfPaperSize(bool backDataSetup)
        {
            List<string> a = CircuitDesignPackage.Setting.SettingFactory.CreatePaperSizeChars("A", 10);
            List<string> b = CircuitDesignPackage.Setting.SettingFactory.CreatePaperSizeChars("B", 10);
            List<string> c = CircuitDesignPackage.Setting.SettingFactory.CreatePaperSizeChars("C", 10);

            List<List<string>> dd = new List<List<string>>() { a, b, c };

            DXPopupMenu pm = new DXPopupMenu();

            // The bound of 3 matches the three lists held in dd.
            for (int i = 0; i < 3; i++)
            {
                List<string> strs = dd[i];
                for (int j = 0, len = strs.Count; j < len; j++)
                {
                    DXMenuItem sm = new DXMenuItem(strs[j], new EventHandler(PaperSize_Click));
                    // Each series after the first starts a new menu group, so a separator splits A
                    // from B and B from C.
                    if (i > 0 && j == 0)
                        sm.BeginGroup = true;
                    pm.Items.Add(sm);
                }
            }

            // Default is appended after all series, and only for back-data setup.
            if (backDataSetup)
            {
                DXMenuItem dm = new DXMenuItem("Default", new EventHandler(PaperSize_Click));
                pm.Items.Add(dm);
            }

            this.ddbPaperSize.DropDownControl = pm;
        }

        private void PaperSize_Click(object sender, EventArgs e)
        {
            string s = GetDropDownText(sender);
            this.ddbPaperSize.Text = s;
        }

        /// <summary>
        /// Any sender that is not a menu item yields an empty caption.
        /// </summary>
        private string GetDropDownText(object item)
        {
            if (item is DXMenuItem)
                return ((DXMenuItem)item).Caption;
            else
                return "";
        }

        private void ddbPaperSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;                
            }
        }

        void AddPaperSizeDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

    }
}
