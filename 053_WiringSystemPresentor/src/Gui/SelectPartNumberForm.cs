/*
 * Shows a checklist of part numbers and returns the checked ones in selPtnList when OK is clicked.
 * rvPtnList decides which items appear and cbPtnList decides which start checked. The list
 * constructor copies one input into both, so every item starts checked; the Revision constructor
 * takes items from PartList and check marks from CreatedBomList. The buttons invert the marks,
 * check or uncheck all, or rebuild the starting state. Ctrl+C and Ctrl+V on the list copy the
 * checked names out or check the pasted names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using WiringSystem.Presentor.Management;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace WiringSystem.Presentor.Gui
{
    public partial class SelectPartNumberForm : XtraForm
    {
        /// <summary>
        /// Set only in Btn_Ok_Click, so it stays null if the dialog closes another way.
        /// </summary>
        public List<string> selPtnList;	//선택한 품번들 List

        private List<string> rvPtnList;	//op의 품번 List
        private List<string> cbPtnList;	//boms속의 이전에 조합한 품번들 List

        /// <summary>
        /// Both lists hold the same names, so every item starts checked.
        /// </summary>
        public SelectPartNumberForm(IList<string> partlist)
        {
            InitializeComponent();

			rvPtnList = partlist.ToList();
            cbPtnList =  partlist.ToList();

            setItemList();
        }

        public SelectPartNumberForm(Revision revision)
        {
            InitializeComponent();

            rvPtnList = new List<string>();
            cbPtnList = new List<string>();

            // Each PartList entry adds its PartNumber in order, so a repeated number becomes two
            // items.
            foreach (PartList part in revision.PartList)
            {
                rvPtnList.Add(part.PartNumber);
            }

            // List에생성된 부품이 있으면 해당 품번을 check상태로 초기화한다
            cbPtnList = revision.CreatedBomList.ToList();

            setItemList();
        }

        /// <summary>
        ///리스트박스의 초기화
        /// rvPtnList : 품번 라인업  cbPtnList: 생성된 품번
        /// </summary>
        private void setItemList()
        {
            // Items keep rvPtnList order; names in cbPtnList that are not in rvPtnList are
            // ignored.
            foreach(string nm in rvPtnList)
            {
                bool isChecked = cbPtnList.Contains(nm);
                PN_CheckListBox.Items.Add(nm, isChecked);
            }
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            selPtnList = new List<string>();

            // Each checked entry's ToString gives its part number text.
            CheckedListBoxControl.CheckedItemCollection checkedPtn = PN_CheckListBox.CheckedItems;
            foreach (var checkedpartnumber in checkedPtn)
            {
				selPtnList.Add(checkedpartnumber.ToString());
            }

			DialogResult = DialogResult.OK;
        }

        private void button_invert_Click(object sender, EventArgs e)
        {
            // Only Checked and Unchecked are swapped; an indeterminate item is left as it is.
            // Example: A checked and B unchecked become A unchecked and B checked.
            foreach (CheckedListBoxItem item in PN_CheckListBox.Items)
            {
                if (item.CheckState == CheckState.Unchecked)
                {
                    item.CheckState = CheckState.Checked;
                }
                else if (item.CheckState == CheckState.Checked)
                {
                    item.CheckState = CheckState.Unchecked;
                }
            }
        }

        private void button_selectAll_Click(object sender, EventArgs e)
        {
            // Works as a toggle: with 3 of 3 checked it clears all, and with 2 of 3 it checks all;
            // an empty list gives 0 == 0 and nothing changes.
            if (PN_CheckListBox.Items.Count == PN_CheckListBox.CheckedItemsCount)
                // all items checked
                PN_CheckListBox.UnCheckAll();
            else
                // at least one item unchecked
                PN_CheckListBox.CheckAll();
        }

        private void button_reload_Click(object sender, EventArgs e)
        {
            // Drops any changes and rebuilds the starting state the same way setItemList does.
            PN_CheckListBox.Items.Clear();
            foreach (string nm in rvPtnList)
            {
                bool isChecked = cbPtnList.Contains(nm);
                PN_CheckListBox.Items.Add(nm, isChecked);
            }
        }
       
        #region "Clipboard 기능~!!"

        /// <summary>
        /// Hooked to the list box's KeyDown, so the shortcuts work only while the list has focus.
        /// </summary>
        private void form_KeyDown_Event(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                Cursor.Current = Cursors.WaitCursor;

                //clipboard에 있는값을 읽어들임.
                PasteClipboard();
                PN_CheckListBox.Refresh();

                Cursor.Current = Cursors.Default;
            }

            if (e.Control && e.KeyCode == Keys.C)
            {
                Cursor.Current = Cursors.WaitCursor;

                //clipboard에 복사로직 추가
                CopyClipboard();

                Cursor.Current = Cursors.Default;
            }
        }

        private void CopyClipboard()
        {
            try
            {
                // Names are joined with CRLF and no trailing break, so checked A and C give
                // "A\r\nC". With nothing checked the text is empty, Clipboard.SetText throws, and
                // the catch below swallows it.
                string sData = "";
                for (int lv = 0; lv < PN_CheckListBox.Items.Count; lv++)
                {
                    if (PN_CheckListBox.GetItemChecked(lv) == false) continue;

                    string str = PN_CheckListBox.GetItemText(lv);
                    if (!string.IsNullOrEmpty(sData))
                        sData += "\r\n";
                    sData += str;
                }

                Clipboard.SetText(sData);
            }
            catch (Exception)
            {
                // 어떤걸 복사하겠습니까..?  복사할게 없어요..
            }
        }

        private void  PasteClipboard()
        {
            int updateCnt = 0;
		
            try
            {
                string str = Clipboard.GetText(); //Clipboard의 내용 읽어옴
                
                // 개행이나 탭 단위로 자름
			    string[] splitrow = str.Split('\n');
                List<string> spList = new List<string>();
                // Splitting on '\n' and then '\t', dropping empty pieces and removing '\r' turns
                // "A\tB\r\nC" into A, B and C. Spaces are not trimmed, so " A" will not match A.
                foreach(var spr in splitrow)
                {
                    string[] item = spr.Split('\t');
                    foreach(var i in item)
                    {
                        if(string.IsNullOrEmpty(i)) continue;
                        
                        spList.Add(i.Replace("\r","")); 
                    }
                }
                

                // 선택된 item 모두 unCheck 처리
                PN_CheckListBox.UnCheckAll();

                // item 명단과 검사
                for (int i = 0; i < PN_CheckListBox.Items.Count; i++)
                {
                    CheckedListBoxItem item =  PN_CheckListBox.Items[i];
                    // Matching is exact and case-sensitive against the item text. Because of the
                    // UnCheckAll above, the result reflects only the paste.
                    if (!spList.Contains(item.ToString()))
                        continue;

                    PN_CheckListBox.SetItemChecked(i, true);
                    updateCnt++;
                }
            }
            catch (FormatException)
            {
                // Only FormatException is handled here; the return skips the count message.
                return;
            }

            // If nothing matched, every item is now unchecked and no message is shown.
            if (updateCnt > 0)
            {                
                XtraMessageBox.Show(updateCnt.ToString() + " items have been checked.");
            }
        }
        #endregion
    }
}
