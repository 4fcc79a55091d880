/*
 * Shows a grid of harness codes, each row paired with a boolean tick column, and lets the user
 * tick rows before closing with OK or Escape. The caller binds a DataTable to the public grid's
 * DataSource. The toggle button then writes one value into every row, and GetFilteredHarnessCode
 * reads back the names of the ticked rows. The column names are localized captions, so the bound
 * table must name its columns with the same captions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using LocalizationPackage;
using Localization;


namespace DialogUI
{
    public partial class HarnessCodeSelectionFilterDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Caption for each toggle state: true (all ticked) shows the uncheck-all text, and false
        /// shows the check-all text.
        /// </summary>
        Dictionary<bool, string> _chkBtnTexts;
        /// <summary>
        /// Localized captions used as DataTable column names, one for the name column and one for
        /// the boolean tick column.
        /// </summary>
        string _harnessCodeName = "";
        string _apply = "";
        public HarnessCodeSelectionFilterDialog()
        {

            InitializeComponent();

            MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();

            string title = localizer.GetCaption(MenuStrings.SELECTION_FILTER_BY_HARNESSCODE);
            string uncheckMenuString = localizer.GetCaption(MenuStrings.METATOOLBAR_TEXT_BTN_UNCHECK_ALL);
            string checkMenuString = localizer.GetCaption(MenuStrings.METATOOLBAR_TEXT_BTN_CHECK_ALL);
            string closeBtnText = localizer.GetCaption(MenuStrings.METTOOLBAR_TEXT_BTN_OK);

            _harnessCodeName = localizer.GetCaption(MenuStrings._Name);
            _apply = localizer.GetCaption(MenuStrings._Show);

            _chkBtnTexts = new Dictionary<bool, string>();
            _chkBtnTexts.Add(true, uncheckMenuString);
            _chkBtnTexts.Add(false, checkMenuString);

            // The designer starts the toggle checked, so the first caption is the uncheck-all
            // text.
            this.chk_btn_select_all.Text = _chkBtnTexts[true];
            this.sbOk.Text = closeBtnText;

            this.Text = title;

            this.ActiveControl = this.chk_btn_select_all;
        }
        protected override bool ProcessCmdKey(ref Message nm, Keys keyData)
        {
            // KeyPreview is on, so Escape reaches here from any child control and cancels the
            // dialog.
            if (keyData == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
            return base.ProcessCmdKey(ref nm, keyData);
        }
        private void chk_btn_select_all_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dt = gridHarnessCodeFilter.DataSource as DataTable;
            // With no DataTable bound, the caption is also left unchanged.
            if (dt == null)
                return;

            bool bChecked = chk_btn_select_all.Checked;
            chk_btn_select_all.Text = _chkBtnTexts[bChecked];

            foreach (var row in dt.Rows)
            {
                DataRow dr = row as DataRow;
                if (dr != null)
                {
                    // Writes the toggle state into every row; for example, unchecking sets every
                    // row to false.
                    dr[_apply] = bChecked;
                }
            }
        }
        public List<string> GetFilteredHarnessCode()
        {
            List<string> ret = new List<string>();
            DataTable dt = gridHarnessCodeFilter.DataSource as DataTable;
            if (dt == null)
                return ret;

            foreach (DataRow dr in dt.Rows)
            {
                // The cast requires each row's tick value to be a non-null bool.
                bool selected = (bool)dr[_apply];
                if (selected)
                    ret.Add(dr[_harnessCodeName] as string);
            }
            return ret;
        }
        private int DataRowCount() // count all
        {
            DataTable dt = gridHarnessCodeFilter.DataSource as DataTable;
            if (dt == null)
                return 0;

            return dt.Rows.Count;
        }
        private int CheckCount(bool select)
        {
            DataTable dt = gridHarnessCodeFilter.DataSource as DataTable;
            if (dt == null)
                return 0;

            int count = 0;
            foreach(DataRow dr in dt.Rows)
            {
                if (dr != null)
                {
                    // Reads the tick value by column position 1 rather than by caption, so the
                    // tick column must be the second column.
                    bool value = (bool)dr[1];
                    // Counts rows whose value matches select: true counts ticked rows and false
                    // counts unticked ones.
                    if (value && select)
                        count++;
                    if (!value && !select)
                        count++;
                }
            }
            return count;
        }

    }
}
