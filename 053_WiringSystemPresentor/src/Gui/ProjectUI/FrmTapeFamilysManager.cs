/*
 * Lets the user pick a saved tape set from the left-hand list, edit its name, description, joint,
 * option and spot tapes and its segment tape grid, and then create or update that set in the BOM
 * database. The constructor loads every library tape into four popup grids and loads the saved
 * sets into the list box, in that order. Selecting a set, or pressing Reset, rebuilds the segment
 * grid as a fresh DataTable through SetTapeGrid. Save reads that table back through GetTapeGrid,
 * so the segment grid must have been filled once before Save can store anything. Popup grids write
 * the chosen tape back into their editor or grid row when Enter is pressed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using WiringSystem.Model.Parts;
using System.Data;
using WiringSystem.Presentor.Management;
using DevExpress.XtraGrid.Columns;
using System.Linq;
using WiringSystem.Presentor.Library_UI_UserControl;
// using WiringSystem.Model.Data; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid;

namespace WiringSystem.Presentor.Gui.ProjectUI
{
    public partial class FrmTapeFamilysManager : XtraForm
    {
        /// <summary>
        /// Set names in the same order as the list box items, rebuilt on each load.
        /// </summary>
        private List<string> tapeFamilyData;
        /// <summary>
        /// Tape Ids resolved from the three internal-number boxes during Save; all three are reset
        /// to null at the start of each save attempt.
        /// </summary>
        private string JointTapeIDString;
        private string OptionTapeIDString;
        private string SpotTapeIDString;
        /// <summary>
        /// Every tape part from the part database, filled by InitPopup; selection, reset, save and
        /// the segment popup all search this list by Id or internal number.
        /// </summary>
        private IList<Tape> tapeLibrary;
        /// <summary>
        /// Saved tape sets as last loaded; Save uses it to decide between create and update by
        /// exact name match.
        /// </summary>
        private IList<MFGTapeManager> tapeFamilyMgr;
        /// <summary>
        /// Rows shown in all four popup grids, one per library tape; the same list object is bound
        /// to each popup.
        /// </summary>
        private ArrayList LibTapeList = new ArrayList();
        /// <summary>
        /// Right-click menu for the segment grid, rebuilt on every right click.
        /// </summary>
        private ContextMenu m_cxtMenu;
        
        /// <summary>
        /// setName preselects a set with that name once the list is loaded.
        /// </summary>
        public FrmTapeFamilysManager(string setName)
        {
            // InitPopup must run before the list is loaded and a selection is made, because the
            // selection handler looks up tapes in tapeLibrary.
            InitializeComponent();
            //객체 팝업 초기화
            InitPopup();
            // Returns the list position of the matching set, or -1 when no set has that name.
            int popupindex = loadTapeFamily(setName);
            if (!string.IsNullOrEmpty(setName) && popupindex > 0)
            {
                // Selecting an item raises SelectedValueChanged, which fills the edit fields and
                // the segment grid for that set.
                tapeFamilyList.SetSelected(popupindex, true);
            }
        }

        /// <summary>
        /// Clears and refills the list box from the database and returns the position of the set
        /// named setName. If several sets share that name, the last one wins. Example: for sets A,
        /// B, C and setName "C" it returns 2.
        /// </summary>
        private int loadTapeFamily(String setName)
        {
            int popupindex = -1;
            tapeFamilyList.Items.Clear();
            tapeFamilyData = new List<string>();

            // Replaces the cached set list, so later name lookups see newly created records.
            tapeFamilyMgr = HarnessAppSettings.BomManagerDB.Items<MFGTapeManager>();
            for (int i = 0; i < tapeFamilyMgr.Count; i++)
            {
                if (tapeFamilyMgr[i].name == setName) popupindex = i;
                tapeFamilyList.Items.Add(tapeFamilyMgr[i].name);
                tapeFamilyData.Add(tapeFamilyMgr[i].name);
            }
            return popupindex;
        }


        #region Popup Grid control
        /// <summary>
        /// Resizes the four popups, loads the tape library, and binds the same row list to each
        /// popup grid. The view columns are looked up by name, so those names must match the
        /// property names of TapeGridmaster.
        /// </summary>
        private void InitPopup()
        {
            //팝업창 크기 설정
            popUpSTape.Size = new System.Drawing.Size(420, 250);
            popUpOTape.Size = new System.Drawing.Size(420, 250);
            popUpJTape.Size = new System.Drawing.Size(420, 250);
            popUpSegTape.Size = new System.Drawing.Size(420, 250);

            //데이터 로드
            tapeLibrary = HarnessAppSettings.PartDB.Parts<Tape>();
            // Rebuilt from scratch so repeated calls do not duplicate rows.
            LibTapeList = new ArrayList();
            foreach (Tape tape in tapeLibrary)
            {
                LibTapeList.Add(new TapeGridmaster(tape.Id, tape.InternalNumber, tape.ManufacturerNumber, tape.MaterialCode, tape.Unit, tape.Width, tape.Length));
            }

            // The popup columns exist only after binding, so each DataSource is set before its
            // Columns lookups below.
            popupSTapeControl.DataSource = LibTapeList;

            //팝업 STape 설정
            popupSTapeView.Columns["ID"].Visible = false;
            // The four popups get identical settings: ID and MaterialCode are hidden, and Unit is
            // the only column left editable.
            popupSTapeView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            popupSTapeView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            popupSTapeView.Columns["MaterialCode"].Visible = false;
            popupSTapeView.Columns["Unit"].OptionsColumn.ReadOnly = false;
            popupSTapeView.Columns["Width"].OptionsColumn.ReadOnly = true;
            popupSTapeView.Columns["Length"].OptionsColumn.ReadOnly = true;
            popupSTapeView.BestFitColumns();


            popupOTapeControl.DataSource = LibTapeList;

            //팝업 OTape 설정
            popupOTapeView.Columns["ID"].Visible = false;
            popupOTapeView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            popupOTapeView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            popupOTapeView.Columns["MaterialCode"].Visible = false;
            popupOTapeView.Columns["Unit"].OptionsColumn.ReadOnly = false;
            popupOTapeView.Columns["Width"].OptionsColumn.ReadOnly = true;
            popupOTapeView.Columns["Length"].OptionsColumn.ReadOnly = true;
            popupOTapeView.BestFitColumns();

            popupJTapeControl.DataSource = LibTapeList;

            //팝업 JTape 설정
            popupJTapeView.Columns["ID"].Visible = false;
            popupJTapeView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            popupJTapeView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            popupJTapeView.Columns["MaterialCode"].Visible = false;
            popupJTapeView.Columns["Unit"].OptionsColumn.ReadOnly = false;
            popupJTapeView.Columns["Width"].OptionsColumn.ReadOnly = true;
            popupJTapeView.Columns["Length"].OptionsColumn.ReadOnly = true;
            popupJTapeView.BestFitColumns();

            popupSegTapeControl.DataSource = LibTapeList;

            //팝업 SegTape 설정
            popupSegTapeView.Columns["ID"].Visible = false;
            popupSegTapeView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            popupSegTapeView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            popupSegTapeView.Columns["MaterialCode"].Visible = false;
            popupSegTapeView.Columns["Unit"].OptionsColumn.ReadOnly = false;
            popupSegTapeView.Columns["Width"].OptionsColumn.ReadOnly = true;
            popupSegTapeView.Columns["Length"].OptionsColumn.ReadOnly = true;
            popupSegTapeView.BestFitColumns();
        }
        #endregion

        #region Button
        /// <summary>
        /// Fills the three tape boxes with fixed internal numbers and rebuilds the segment grid.
        /// The grid gets one row for each library tape that has a material code, ordered by that
        /// code. Example: codes B, A, B give the list [A, B], so the tape coded A comes first,
        /// followed by both tapes coded B.
        /// </summary>
        private void sbReset_Click(object sender, EventArgs e)
        {
            scJointTape.Text = "A0150-301B0";
            scOptionTape.Text = "A0410-201B0";
            scSpotTape.Text = "A0110-101B0";

            var stapeIDList = new Dictionary<string, string>();
            var stapeList = new List<string>();
            foreach (Tape tape in tapeLibrary)
            {
                // Tapes without a material code never reach the segment grid.
                if (string.IsNullOrEmpty(tape.MaterialCode))
                    continue;
                // Keeps each code only once, so the sort below orders distinct codes.
                if (stapeList.Contains(tape.MaterialCode))
                    continue;
                stapeList.Add(tape.MaterialCode);
            }

            stapeList.Sort();
            foreach (string stapecode in stapeList)
            {
                // Every tape sharing the code gets its own row, keyed by tape Id with the code as
                // value.
                foreach (Tape tape in tapeLibrary)
                {
                    if (stapecode.Equals(tape.MaterialCode))
                    {
                        stapeIDList.Add(tape.Id, stapecode);
                    }
                }
            }
            SetTapeGrid(stapeIDList);
        }

        /// <summary>
        /// Checks that all four text fields are non-empty, resolves the three internal numbers to
        /// tape Ids, and reads the segment grid. It then updates the set with the same name, or
        /// creates a new one when no set has that name. Each failed check shows a message, focuses
        /// the offending field and stops the save.
        /// </summary>
        private void sbSave_Click(object sender, EventArgs e)
        {
            if (familyName.Text == "")
            {
                XtraMessageBox.Show("Name을 입력하세요.");
                familyName.Focus();
                return;
            }
            if (scJointTape.Text == "")
            {
                XtraMessageBox.Show("Joint Tape를 입력하세요.");
                scJointTape.Focus();
                return;
            }

            if (scOptionTape.Text == "")
            {
                XtraMessageBox.Show("Option Tape를 입력하세요.");
                scOptionTape.Focus();
                return;
            }

            if (scSpotTape.Text == "")
            {
                XtraMessageBox.Show("Spot Tape를 입력하세요.");
                scSpotTape.Focus();
                return;
            }

            JointTapeIDString = null;
            OptionTapeIDString = null;
            SpotTapeIDString = null;
            // Each tape is matched against the boxes in this order, so one tape fills at most one
            // Id. If two boxes hold the same internal number, the later one stays null and the
            // checks below stop the save.
            foreach (Tape tape in tapeLibrary)
            {
                if (tape.InternalNumber == scJointTape.Text)
                {
                    JointTapeIDString = tape.Id;
                }
                else if (tape.InternalNumber == scOptionTape.Text)
                {
                    OptionTapeIDString = tape.Id;
                }
                else if (tape.InternalNumber == scSpotTape.Text)
                {
                    SpotTapeIDString = tape.Id;
                }
            }
            if (JointTapeIDString == null)
            {
                XtraMessageBox.Show("Joint Tape를 찾을 수 없습니다.");
                scJointTape.Focus();
                return;
            }
            else if (OptionTapeIDString == null)
            {
                XtraMessageBox.Show("Option Tape를 찾을 수 없습니다.");
                scOptionTape.Focus();
                return;
            }
            else if (SpotTapeIDString == null)
            {
                XtraMessageBox.Show("Spot Tape를 찾을 수 없습니다.");
                scSpotTape.Focus();
                return;
            }

            // The grid holds a DataTable only after a set was selected or Reset was pressed;
            // otherwise the save ends here without a message.
            var dataTable = gcTapeList.DataSource as DataTable;
            if (dataTable == null) return;
            var stapeList = GetTapeGrid(dataTable);
            // Null means GetTapeGrid found the same tape twice and has already shown a message.
            if (stapeList == null) return;

            var saveStatus = true;
            var selectTfm = new MFGTapeManager();
            // Takes the first stored set whose name equals the entered name. Finding one switches
            // from create to update.
            foreach (MFGTapeManager tfm in tapeFamilyMgr.Where(tfm => tfm.name.Equals(familyName.Text)))
            {
                saveStatus = false;
                selectTfm = tfm;
                break;
            }

            if (saveStatus)
            {
                selectTfm = new MFGTapeManager() { name = familyName.Text, description = description.Text, JointTapeID = JointTapeIDString, OptionTapeID = OptionTapeIDString, SpotTapeID = SpotTapeIDString, segmentTapeList = stapeList };
                HarnessAppSettings.BomManagerDB.Create<MFGTapeManager>(selectTfm);
                XtraMessageBox.Show(" 생성 완료 ");
            }
            else
            {
                // The matched record is changed in place and then written back, so the cached list
                // reflects the edit even before the reload below.
                selectTfm.description = description.Text;
                selectTfm.JointTapeID = JointTapeIDString;
                selectTfm.OptionTapeID = OptionTapeIDString;
                selectTfm.SpotTapeID = SpotTapeIDString;
                selectTfm.segmentTapeList = stapeList;

                HarnessAppSettings.BomManagerDB.Update<MFGTapeManager>(selectTfm);
                XtraMessageBox.Show(" 저장 완료 ");
            }

            // Reloads the list so a newly created set appears. Setting DialogResult closes the
            // form when it was opened as a dialog.
            int selectFamilyIndex = loadTapeFamily("");
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Turns the segment grid rows into a map from tape Id to the Code column. It returns null
        /// after a message as soon as an Id repeats. Example: rows with Ids 7, 9, 7 stop at the
        /// third row.
        /// </summary>
        private static Dictionary<string, string> GetTapeGrid(DataTable dataTable)
        {
            var gridItemValues = new Dictionary<string, string>();
            foreach (var row in dataTable.Rows.Cast<object>().Select(row => row as DataRow))
            {
                if (gridItemValues.ContainsKey(row["ID"].ToString()))
                {
                    XtraMessageBox.Show("동일한 테이프가 이미 사용중입니다.");
                    return null;
                }
                gridItemValues.Add(row["ID"].ToString(), row["Code"].ToString());
            }
            return gridItemValues;
        }
        #endregion
        /// <summary>
        /// Fills the edit fields from the set whose name equals the selected list item. If no set
        /// matches, a blank MFGTapeManager is shown instead.
        /// </summary>
        private void tapeFamilyList_SelectedValueChanged(object sender, EventArgs e)
        {
            var tapeName = tapeFamilyList.SelectedValue;
            MFGTapeManager selectTfm = new MFGTapeManager();
            foreach (MFGTapeManager tfm in tapeFamilyMgr.Where(tfm => tfm.name.Equals(tapeName)))
            {
                selectTfm = tfm;
                break;
            }
            familyName.Text = selectTfm.name;
            description.Text = selectTfm.description;

            // Stored tape Ids are converted back to internal numbers for display. A box is left
            // unchanged when its Id is not found in the library.
            foreach (Tape tape in tapeLibrary.Where(tape => tape.Id == selectTfm.JointTapeID))
            {
                scJointTape.Text = tape.InternalNumber;
            }

            foreach (Tape tape in tapeLibrary.Where(tape => tape.Id == selectTfm.OptionTapeID))
            {
                scOptionTape.Text = tape.InternalNumber;
            }

            foreach (Tape tape in tapeLibrary.Where(tape => tape.Id == selectTfm.SpotTapeID))
            {
                scSpotTape.Text = tape.InternalNumber;
            }

            // The segment map of the chosen set is turned into the grid's DataTable.
            SetTapeGrid(selectTfm.segmentTapeList);
        }

        /// <summary>
        /// Builds a new DataTable with ID, Code, InternalNumber, Width and Length, adds one row per
        /// map entry, and binds it to the segment grid. Save and the segment popup both read and
        /// write this same table.
        /// </summary>
        private void SetTapeGrid(Dictionary<string, string> segmentTapeList)
        {
            // Clearing the columns lets the grid create them again from the new table's columns
            // when the DataSource is set.
            gcTapeView.Columns.Clear();

            //gridview 에 표시하기 위한 1차 작업
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Code");
            dt.Columns.Add("InternalNumber");
            dt.Columns.Add("Width");
            dt.Columns.Add("Length");

            foreach (var stape in segmentTapeList)
            {
                Tape tape = new Tape();
                // When several library tapes share the Id, the last one fills the row. When none
                // does, the row is filled from a blank Tape, while Code still comes from the map.
                foreach (Tape selectstape in tapeLibrary.Where(selectstape => selectstape.Id == stape.Key))
                {
                    tape = selectstape;
                }

                DataRow dr = dt.NewRow();
                dr["ID"] = tape.Id;
                dr["Code"] = stape.Value;
                dr["InternalNumber"] = tape.InternalNumber;
                dr["Width"] = tape.Width;
                dr["Length"] = tape.Length;
                dt.Rows.Add(dr);
            }
            gcTapeList.DataSource = dt;
            gridviewColumnset();
        }

        /// <summary>
        /// Formats the columns that binding created. Code is pinned on the left, and InternalNumber
        /// edits open the segment tape popup. ID is hidden after best fit, so it does not affect
        /// the widths.
        /// </summary>
        private void gridviewColumnset()
        {
            foreach (var c in gcTapeView.Columns)
            {
                GridColumn column = c as GridColumn;
                // Column 헤어 the text 용 정렬
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                column.AppearanceHeader.Options.UseFont = true;
                column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;

                switch (column.FieldName)
                {
                    case "Code":
                        column.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        break;
                    case "InternalNumber":
                        column.ColumnEdit = scSegmentTape;
                        break;
                    case "Width" :
                        break;
                    case "Length" :
                        break;
                }
            }
            gcTapeView.BestFitColumns();
            gcTapeView.Columns["ID"].Visible = false;
        }

        /// <summary>
        /// Only a right click opens the Add/Delete menu at the cursor position.
        /// </summary>
        private void gcTapeList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                InitControls();

                m_cxtMenu.Show(gcTapeList, new System.Drawing.Point(e.X, e.Y));

            }
        }

        private void InitControls()
        {
            m_cxtMenu = new System.Windows.Forms.ContextMenu();
            m_cxtMenu.MenuItems.Add("Tape 추가", new EventHandler(CxtMenu_AddRow_Click));
            m_cxtMenu.MenuItems.Add("Tape 삭제", new EventHandler(CxtMenu_DeleteRow_Click));
        }

        /// <summary>
        /// Adds a new row to the focused grid view; its cells are then filled by pressing Enter in
        /// the segment popup.
        /// </summary>
        private void CxtMenu_AddRow_Click(object sender, EventArgs e)
        {
            var view = (GridView)gcTapeList.FocusedView;
            view.AddNewRow();

        }

        /// <summary>
        /// Asks for confirmation, then removes whichever segment row has focus.
        /// </summary>
        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {
            var isDeleteResult = XtraMessageBox.Show(" 삭제하시겠습니까?", "Tape 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            if (!isDeleteResult) return;
            gcTapeView.DeleteRow(gcTapeView.FocusedRowHandle);
        }

        #region popupgridview
        /// <summary>
        /// Enter copies the focused library row's internal number into the spot tape box and closes
        /// its popup.
        /// </summary>
        private void popupSTapeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var internalNumber = popupSTapeView.GetRowCellValue(popupSTapeView.FocusedRowHandle, "InternalNumber").ToString();
                scSpotTape.Text = internalNumber;
                scSpotTape.ClosePopup();
            }
        }

        /// <summary>
        /// Enter in the joint tape popup only shows a message and never changes the joint tape box.
        /// </summary>
        private void popupJTapeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                XtraMessageBox.Show("조인트 테이프는 Shirink Tube Library에서 수정하세요.");
            }
        }

        /// <summary>
        /// Enter copies the focused library row's internal number into the option tape box and
        /// closes its popup.
        /// </summary>
        private void popupOTapeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var internalNumber = popupOTapeView.GetRowCellValue(popupOTapeView.FocusedRowHandle, "InternalNumber").ToString();
                scOptionTape.Text = internalNumber;
                scOptionTape.ClosePopup();
            }
        }

        /// <summary>
        /// Enter puts the focused library tape into the focused segment grid row, but only when no
        /// row in the table already has that Id. The Code cell is not set here; it keeps whatever
        /// value the row already had.
        /// </summary>
        private void popupSegTapeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var tapeid = popupSegTapeView.GetRowCellValue(popupSegTapeView.FocusedRowHandle, "ID").ToString();
                var dataTable = gcTapeList.DataSource as DataTable;
                // Scans every row of the bound DataTable, including the row being edited, for the
                // same Id.
                if (dataTable.Rows.Cast<object>().Select(row => row as DataRow).Any(dataRow => tapeid.Equals(dataRow["ID"].ToString())))
                {
                    XtraMessageBox.Show("동일한 테이프가 이미 사용중입니다.");
                    return;
                }
                Tape tape = new Tape();

                // Looks up the full tape by Id so that Width and Length come from the library
                // rather than from the popup row.
                foreach (Tape selectstape in tapeLibrary.Where(selectstape => selectstape.Id == tapeid))
                {
                    tape = selectstape;
                    break;
                }
                gcTapeView.SetRowCellValue(gcTapeView.FocusedRowHandle, "ID", tape.Id);
                gcTapeView.SetRowCellValue(gcTapeView.FocusedRowHandle, "InternalNumber", tape.InternalNumber);
                gcTapeView.SetRowCellValue(gcTapeView.FocusedRowHandle, "Width", tape.Width);
                gcTapeView.SetRowCellValue(gcTapeView.FocusedRowHandle, "Length", tape.Length);
            }
        }
        #endregion
    }
}
