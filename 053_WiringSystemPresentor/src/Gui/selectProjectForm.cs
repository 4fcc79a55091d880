/*
 * Asks the user to pick one project path from a radio-style list. Checking an item clears all the
 * others and stores its index in selIndex, and Select closes with OK only after an item is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace WiringSystem.Presentor.Gui
{
    public partial class selectProjectForm : Form
    {
        /// <summary>
        /// Changes only when an item becomes checked.
        /// </summary>
        public int selIndex = 0;
        public selectProjectForm(List<string> projectList, string inputText)
        {
            InitializeComponent();
            Text = " Project path Selection [" + inputText + "]";

            foreach (string pj in projectList)
                checkedListBoxControl.Items.Add(pj);
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (checkedListBoxControl.CheckedItemsCount == 0)
            {
                XtraMessageBox.Show("아이템을 선택하세요.");
            }
            else
                DialogResult = DialogResult.OK;
        }

        private void checkedListBoxControl_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Unchecks made by the loop below re-enter this handler and return here.
            if (e.State != CheckState.Checked)
                return;

            // 체크가 될때만 인덱스를 구한다.
            selIndex = e.Index;
            // 다른 항목은 체크되지 않은 상태로 한다.
            CheckedListBoxControl chkListBox = sender as CheckedListBoxControl;
            for (int i = 0; i < chkListBox.ItemCount; i++)
            {
                if (i == e.Index)
                    continue;
                // This leaves at most one item checked.
                chkListBox.SetItemChecked(i, false);
            }
        }
    }
}
