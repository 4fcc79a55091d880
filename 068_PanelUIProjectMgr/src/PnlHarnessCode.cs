/*
 * Shows the harness codes of one selected project in a grid and turns user actions on them into
 * events for a host to carry out. The host first calls Localize, which fills the column and menu
 * captions that every later table build reads, then LoadProjects and SetHncsToGrid to fill the
 * project list and the rows. Picking a project raises HarnessCodeRefreshEvent. Adding or editing
 * through a FrmCode dialog, removing and pasting each check the chosen project ID, the "Edit
 * Project" permission and the project's read-only state before raising UpdateHarnessCodeEvent,
 * DeleteHarnessCodeEvent or PasteHarnessCodeEvent. Each row carries a hidden integer ID and old
 * name beside its code and description. A set of row IDs marked as duplicates colors those codes
 * red and keeps them out of deletes and copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Utility;
using Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LocalizationPackage;

namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// A user control with a project combo box in its bar and a grid of harness codes. Every table
    /// this control builds has four columns in the order code, description, integer row ID and old
    /// name, and the code reads them by index 0 to 3.
    /// </summary>
    [Localizable(true)]
    public class PnlHarnessCode : DevExpress.XtraEditors.XtraUserControl
    {
        private IApp _app;
        /// <summary>
        /// _err and _c hold the notice message and its caption, shown when a paste targets the
        /// project the rows were copied from.
        /// </summary>
        private LocMenu _err;
        private string _c;
        /// <summary>
        /// Project name to ID, as handed in by LoadProjects. The combo items are its keys, and
        /// selecting a name looks up its ID here.
        /// </summary>
        private Dictionary<string, string> _projectNameToIdMap = new Dictionary<string, string>();
        /// <summary>
        /// Row IDs (the hidden column 2 values) that the host marks as duplicates through
        /// AddDupulicateRowId; key and value are the same. Marked rows are drawn red and left out
        /// of the remove event's list and out of copies.
        /// </summary>
        private Dictionary<int, int> _duplicateHncRowIds = new Dictionary<int, int>();
        /// <summary>
        /// Holds the rows taken by the last copy, with the same four columns. It survives project
        /// switches, so the rows can be pasted into another project.
        /// </summary>
        private DataTable _copyDataTable = new DataTable();
        /// <summary>
        /// Column captions in this order: localized code caption, localized description caption,
        /// "ID", "Old Name". Localize fills them and table builds read them by index, so Localize
        /// must run before any grid table is built.
        /// </summary>
        private List<string> _fieldNames = new List<string>();
        /// <summary>
        /// Context menu captions in the order add, remove, copy, paste, matching the indices
        /// CreateCtxMenuStrip reads.
        /// </summary>
        private List<string> _cxtMenuNames = new List<string>();
        /// <summary>
        /// ID of the project that was current at the last copy; empty until a copy has been made.
        /// </summary>
        private string _copyProjectId = "";
        /// <summary>
        /// ID of the project whose codes are shown. It is empty while no mapped project is
        /// selected, which makes add, remove and paste return early.
        /// </summary>
        private string _selProjectId = "";
        
        /// <summary>
        /// Raised toward the host. Each raise is guarded by a null check, so without a subscriber
        /// only the grid itself may change.
        /// </summary>
        public event UpdateHncHandler UpdateHarnessCodeEvent;
        public event DeleteHncHandler DeleteHarnessCodeEvent;
        public event PasteHncHandler PasteHarnessCodeEvent;
        public event RefreshHandler HarnessCodeRefreshEvent;
        public event RefreshProjectsHandler RefreshProjectsEvent;

        /// <summary>
        /// Sets the grid for multiple selection with an always-visible find panel and wires the
        /// combo and grid events. The bar buttons are wired in InitializeComponent.
        /// </summary>
        public PnlHarnessCode()
        {
            InitializeComponent();

            GridViewHnc.OptionsSelection.MultiSelect = true;
            GridViewHnc.OptionsFind.AlwaysVisible = true;

            CbxProject.SelectedIndexChanged += new EventHandler(CbxProject_SelectedIndexChanged);
            CbxProject.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(CbxProject_ButtonClick);
            GridViewHnc.KeyDown += new KeyEventHandler(GridViewHnc_KeyDown);
            GridViewHnc.MouseDown += new MouseEventHandler(GridViewHnc_MouseDown);
            GridViewHnc.RowCellStyle += new RowCellStyleEventHandler(GridViewHnc_RowCellStyle);
        }
        
        /// <summary>
        /// Stores the application object and loads all localized captions. It builds the grid table
        /// and the copy table from _fieldNames, so it must run before SetHncsToGrid, AddHarnessCode
        /// or PasteHarnessCode build a table. The context menu is created last because it reads
        /// _cxtMenuNames.
        /// </summary>
        public void Localize(IApp app)
        {
            _app = app;

            MenuLocalizer localizer = app.Localizer;

            LocMenu locm = localizer.GetMenu(MenuStrings.Harness_Code);
            _fieldNames.Add(locm.Caption);
            locm = localizer.GetMenu(MenuStrings.Desc);
            _fieldNames.Add(locm.Caption);
            // The ID and old name columns keep fixed, unlocalized names; both are hidden in the
            // grid.
            _fieldNames.Add("ID");
            _fieldNames.Add("Old Name");

            InitGridColumns();
            InitHncTable(_copyDataTable);

            locm = localizer.GetMenu(MenuStrings.ADD);
            _cxtMenuNames.Add(locm.Caption);

            locm = localizer.GetMenu(MenuStrings.REMOVE);
            _cxtMenuNames.Add(locm.Caption);

            locm = localizer.GetMenu(MenuStrings.COPY);
            _cxtMenuNames.Add(locm.Caption);

            locm = localizer.GetMenu(MenuStrings.PASTE);
            _cxtMenuNames.Add(locm.Caption);

            _err = localizer.GetMenu(MenuStrings.NOTICE_MSG);
            _c = localizer.GetCaption(MenuStrings.INFORMATION);

            BarEditProject.Caption = localizer.GetCaption(MenuStrings.Project);

            GridViewHnc.GridControl.ContextMenuStrip = CreateCtxMenuStrip();
        }
        
        /// <summary>
        /// Refills the combo from the map and chooses a selection. The current combo value is kept
        /// if the new map still has it; otherwise currSelProjectName is used. For example, with "A"
        /// shown and a map holding only "B", passing "B" selects B. A null or empty map returns at
        /// once and leaves the old items and selection in place.
        /// </summary>
        public void LoadProjects(Dictionary<string, string> projectNameToIdMap, string currSelProjectName)
        {
            if (projectNameToIdMap == null) return;
            if (projectNameToIdMap.Count == 0) return;

            string selectedProjectName = BarEditProject.EditValue as string;
            if (selectedProjectName == null) selectedProjectName = string.Empty;

            // The map is kept by reference, so later lookups see the caller's dictionary.
            _projectNameToIdMap = projectNameToIdMap;
            CbxProject.Items.Clear();
            foreach (string projectName in _projectNameToIdMap.Keys)
            {
                CbxProject.Items.Add(projectName);
            }

            if (string.IsNullOrEmpty(selectedProjectName) || !_projectNameToIdMap.ContainsKey(selectedProjectName))
                selectedProjectName = currSelProjectName;

            // Cleared before the lookup, so a name missing from the map leaves no earlier project
            // ID behind.
            _selProjectId = "";

            if (_projectNameToIdMap.ContainsKey(selectedProjectName))
            {
                _selProjectId = _projectNameToIdMap[selectedProjectName];
                BarEditProject.EditValue = selectedProjectName;

                EnforceEnableButton(_selProjectId);
            }            
        }
        
        /// <summary>
        /// Replaces all grid rows with hncs sorted by Id; the list passed in is sorted in place.
        /// Each row's hidden ID is its position after sorting, 0 to Count - 1, and its old name
        /// starts equal to its code.
        /// </summary>
        public void SetHncsToGrid(List<HarnessCode> hncs)
        {
            hncs.Sort(CompareHnc);

            DataTable dt = GridCtlHnc.DataSource as DataTable;
            // A null data source, as after ClearCombo, is rebuilt with the four columns before
            // filling.
            if (dt == null)
            {
                InitGridColumns();
                dt = GridCtlHnc.DataSource as DataTable;
            }
            dt.Clear();

            int count = hncs.Count;
            for (int i = 0; i < count; i++)
            {
                HarnessCode hnc = hncs[i];
                dt.Rows.Add(new object[] { hnc.Name, hnc.Description, i, hnc.Name });
            }
            
            GridCtlHnc.DataSource = dt;
        }

        /// <summary>
        /// With IsAdd, appends a new-item row whose ID follows the highest ID. Otherwise the row
        /// whose ID is rowId is updated and its ID column is left unchanged. Both paths set the old
        /// name to the new code.
        /// </summary>
        public void UpdateHncToGrid(string hnc, string desc, int rowId, bool IsAdd)
        {
            if (IsAdd) {
                GridViewHnc.AddNewRow();
                // The handle after the last data row is looked up, and values are set only if that
                // handle is the new-item row.
                int rowHandle = GridViewHnc.GetRowHandle(GridViewHnc.DataRowCount);
                if (GridViewHnc.IsNewItemRow(rowHandle))
                {
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[0], hnc);
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[1], desc);
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[2], NextRowId(GridCtlHnc.DataSource as DataTable));
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[3], hnc);
                }
            } else {
                DataTable dt = GridCtlHnc.DataSource as DataTable;
                if (dt == null) return;
                foreach (DataRow r in dt.Rows)
                {
                    // Rows are matched on the hidden ID. rowId.Equals(r[2]) is true only for a
                    // boxed int of the same value, so rows with a DBNull ID never match. Only the
                    // first match is changed.
                    if (r.RowState == DataRowState.Deleted || !rowId.Equals(r[2])) continue;
                    r[0] = hnc;
                    r[1] = desc;
                    r[3] = hnc;
                    break;
                }
            }

        }

        public string CurrentProjectId
        {
            get
            {
                return _selProjectId;
            }
        }

        /// <summary>
        /// Write-only; sets the value shown in the bar's project editor.
        /// </summary>
        public string CurrentProjectName
        {
            set
            {
                string sPrjName = value;
                BarEditProject.EditValue = sPrjName;
            }
        }

        /// <summary>
        /// Marks a row ID as duplicate. Returns true only when the ID was newly added, and false
        /// when it was already marked.
        /// </summary>
        public bool AddDupulicateRowId(int rowId)
        {
            if (!(_duplicateHncRowIds.ContainsKey(rowId)))
            {
                _duplicateHncRowIds.Add(rowId, rowId);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns true only when the ID was marked and is now unmarked.
        /// </summary>
        public bool RmvDuplicateRowId(int rowId)
        {
            if (_duplicateHncRowIds.ContainsKey(rowId))
            {
                _duplicateHncRowIds.Remove(rowId);
                return true;
            }
            else
                return false;
        }

        public bool ContainsDuplicateRowId(int rowId)
        {
            return _duplicateHncRowIds.ContainsKey(rowId);
        }

        /// <summary>
        /// Empties the project list, the selection and the grid, and the next table-building call
        /// recreates the table through InitGridColumns. The project map and _selProjectId are kept.
        /// </summary>
        public void ClearCombo()
        {
            CbxProject.Items.Clear();
            BarEditProject.EditValue = string.Empty; 
            GridCtlHnc.DataSource = null;
        }

        /// <summary>
        /// Asks the host to reload codes for the current project ID, which may be empty.
        /// </summary>
        public void ExistHnc()
        {
            if (HarnessCodeRefreshEvent != null)
                HarnessCodeRefreshEvent(CurrentProjectId);
        }

        #region Gridview Initialize 
        //==============================================================================

        private void InitGridColumns()
        {
            // Builds a fresh four-column table and binds it, which discards any rows the grid
            // showed before. It then hides the ID and old-name columns by index.
            DataTable dt = new DataTable();
            dt.Columns.Add(_fieldNames[0], typeof(string));
            dt.Columns.Add(_fieldNames[1], typeof(string));
            dt.Columns.Add(_fieldNames[2], typeof(int));
            dt.Columns.Add(_fieldNames[3], typeof(string));

            GridCtlHnc.DataSource = dt;

            // The first view column's field name is set from the caption given by LocalizerUtil's
            // localizer, not from _fieldNames.
            GridViewHnc.Columns[0].FieldName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Harness_Code);
            GridViewHnc.Columns[2].Visible = false;
            GridViewHnc.Columns[3].Visible = false;
        }

        /// <summary>
        /// Adds the same four columns, in the same order, to a table that is not bound to the grid;
        /// it is used for the copy buffer and for paste results.
        /// </summary>
        private void InitHncTable(DataTable dt)
        {
            dt.Columns.Add(_fieldNames[0], typeof(string));
            dt.Columns.Add(_fieldNames[1], typeof(string));
            dt.Columns.Add(_fieldNames[2], typeof(int));
            dt.Columns.Add(_fieldNames[3], typeof(string));
        }

        /// <summary>
        /// Menu items take their caption and image by the same index 0 to 3 (add, remove, copy,
        /// paste), so ImgColl must keep its images in that order. The shortcut keys shown match the
        /// ones GridViewHnc_KeyDown handles.
        /// </summary>
        private ContextMenuStrip CreateCtxMenuStrip()
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            ToolStripMenuItem addItem = new ToolStripMenuItem(_cxtMenuNames[0], ImgColl.Images[0], new EventHandler(AddHarnessCode_Click), (Keys.Control | Keys.Shift | Keys.A)) { ShowShortcutKeys = true };
            ToolStripMenuItem removeItem = new ToolStripMenuItem(_cxtMenuNames[1], ImgColl.Images[1], new EventHandler(DelHarnessCode_Click), (Keys.Delete)) { ShowShortcutKeys = true };
            ToolStripMenuItem copyItem = new ToolStripMenuItem(_cxtMenuNames[2], ImgColl.Images[2], new System.EventHandler(CopyHarnessCode_Click), (Keys.Control | Keys.C)) { ShowShortcutKeys = true };
            ToolStripMenuItem pasteItem = new ToolStripMenuItem(_cxtMenuNames[3], ImgColl.Images[3], new System.EventHandler(PasteHarnessCode_Click), (Keys.Control | Keys.V)) { ShowShortcutKeys = true };
            
            strip.Items.Add(addItem);
            strip.Items.Add(removeItem);
            strip.Items.Add(copyItem);
            strip.Items.Add(pasteItem);
            
            return strip;
        }
        
        #endregion

        #region Methods for Events' Handling
        //==============================================================================
        private void GridViewHnc_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the code column is styled, and a row is painted red when its hidden ID is
            // marked duplicate. Rows without an ID (RowId -1) are skipped.
            if (e.Column.AbsoluteIndex != 0) return;
            int row = e.RowHandle;
            int rowId = RowId(row);
            if (rowId < 0) return;

            if (_duplicateHncRowIds.ContainsKey(rowId))
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }
        
        private void CbxProject_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Opening the combo with no projects writes a notice to the app's output instead.
            if (CbxProject.Items.Count <= 0)
            {
                var msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.NO_PROJECT_OPENED_STATUS_MSG);
                _app.AppendOutputTxt(msg);
            }
        }

        /// <summary>
        /// Clears the project ID first, then sets it only when a refresh handler is attached, the
        /// list is not empty and the name is in the map. Without a handler the ID stays empty, so
        /// the edit actions stop early. On success the host reloads the codes, and the add and
        /// remove buttons follow the project's permissions.
        /// </summary>
        private void CbxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit comboBox = sender as DevExpress.XtraEditors.ComboBoxEdit;
            string sPrjName = comboBox.EditValue as string;
            if (string.IsNullOrEmpty(sPrjName)) return;

            _selProjectId = "";
            if (HarnessCodeRefreshEvent != null)
            {
                if (CbxProject.Items.Count <= 0) return;
                if (_projectNameToIdMap.ContainsKey(sPrjName))
                {
                    string sPrjId = _projectNameToIdMap[sPrjName];
                    _selProjectId = sPrjId;
                    HarnessCodeRefreshEvent(sPrjId);

                    EnforceEnableButton(sPrjId);
                }
            }
        }

        /// <summary>
        /// Delete removes, Ctrl+Shift+A opens the add dialog, Ctrl+C copies and Ctrl+V pastes. The
        /// checks are independent ifs, but Ctrl+Shift+A reaches the switch with key A, which
        /// matches no case.
        /// </summary>
        private void GridViewHnc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RmvHarnessCode();
            }

            if (e.Control && e.Shift && e.KeyCode == Keys.A)
            {
                AddHarnessCode(true, -1);
            }

            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        CopyHarnessCode();
                        break;
                    case Keys.V:
                        PasteHarnessCode();
                        break;
                }
            }
        }
        
        /// <summary>
        /// A left double click on a data cell opens the dialog in edit mode for that row. Clicks
        /// anywhere else are ignored.
        /// </summary>
        private void GridViewHnc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (e.Clicks > 1)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridInfo = gridView.CalcHitInfo(new Point(e.X, e.Y));
                    if (gridInfo.InRowCell)
                        AddHarnessCode(false, gridInfo.RowHandle);
                }
            }
        }
        
        private void BarBtnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (RefreshProjectsEvent != null)
            {
                RefreshProjectsEvent();
            }            
        }
        
        private void BarBtnAddHarnessCode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddHarnessCode(true, -1);
        }

        private void BarBtnRmvHarnessCode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RmvHarnessCode();
        }
        
        private void AddHarnessCode_Click(object sender, EventArgs e)
        {
            AddHarnessCode(true, -1);
        }

        private void DelHarnessCode_Click(object sender, EventArgs e)
        {
            RmvHarnessCode();
        }

        private void CopyHarnessCode_Click(object sender, EventArgs e)
        {
            CopyHarnessCode();
        }

        private void PasteHarnessCode_Click(object sender, EventArgs e)
        {
            PasteHarnessCode();
        }
        
        /// <summary>
        /// Opens FrmCode to add a code (IsAdd) or to edit the row at handle row, prefilled with its
        /// code and description. It returns early when the project name is empty (with a notice),
        /// when no project ID is set, when the user lacks "Edit Project" or when the project is
        /// read-only. After OK it raises UpdateHarnessCodeEvent with the row; nothing happens when
        /// no handler is attached.
        /// </summary>
        private void AddHarnessCode(bool IsAdd, int row = -1)
        {
            object prjName = BarEditProject.EditValue;
            // A null value passes this check; only an empty string triggers the notice.
            if (prjName != null)
            {
                if (string.IsNullOrEmpty(prjName.ToString()))
                {
                    _app.AppendOutputTxt(MenuStrings.NO_PROJECT_HNC);                    
                    return;
                }
            }            
            string prjId = CurrentProjectId;
            if (string.IsNullOrEmpty(prjId)) return;
            if (!_app.EnabledByAuth("Edit Project", true)) return;
            if (_app.IsReadOnlyProject(prjId)) return;

            List<string> hncdescs = new List<string>();
            if (row != -1)
            {
                // row is a grid row handle, so GetDataRow reads the row as the view shows it.
                DataRow dr = GridViewHnc.GetDataRow(row);
                hncdescs.Add(dr[0].ToString());
                hncdescs.Add(dr[1].ToString());
            }

            Point p = this.PointToScreen(Location);
            FrmCode frm = new FrmCode(IsAdd, p, hncdescs);
            frm.CodeType = "Harness";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = GridCtlHnc.DataSource as DataTable;
                if (dt == null) 
                {
                    InitGridColumns();
                    dt = GridCtlHnc.DataSource as DataTable;
                }
                
                if (UpdateHarnessCodeEvent != null)
                {
                    int rowHandle = 0;
                    DataRow dr = null;
                    if (IsAdd)
                    {
                        rowHandle = GridViewHnc.GetRowHandle(GridViewHnc.DataRowCount);
                        // A new row is created from the table's schema but not added to it. Adding
                        // it to the grid is left to the handler.
                        dr = dt.NewRow();
                    }
                    else
                    {
                        rowHandle = row;
                        dr = GridViewHnc.GetDataRow(rowHandle);
                        // The current code is saved as the old name before the edit overwrites it,
                        // so the handler can tell which code was renamed. This is the live table
                        // row, so the grid shows the new values even before the handler runs.
                        dr[3] = dr[0];
                    }
                    if (dr == null) return;

                    int rowId = RowId(rowHandle);

                    dr[0] = frm.Code;
                    dr[1] = frm.Desc;
                    // The ID column is set to RowCount when adding; an edited row keeps its ID. The
                    // rowId passed on is the one read before this change.
                    if (IsAdd) dr[2] = GridViewHnc.RowCount;

                    UpdateHarnessCodeEvent(prjId, rowId, dr, IsAdd);
                }
            }
        }
        
        /// <summary>
        /// Raises DeleteHarnessCodeEvent with the codes of the selected rows, then deletes every
        /// selected row from the grid. Empty codes and duplicate-marked rows are left out of the
        /// event's list but are still deleted from the grid. The event is raised even when the list
        /// is empty.
        /// </summary>
        private void RmvHarnessCode()
        {
            // Stops when no projects are loaded, no project is selected, the user lacks "Edit
            // Project" or the project is read-only.
            if (CbxProject.Items.Count == 0) return;
            string prjId = CurrentProjectId;
            if (string.IsNullOrEmpty(prjId)) return;
            if (!_app.EnabledByAuth("Edit Project", true)) return;
            if (_app.IsReadOnlyProject(prjId)) return;

            int[] selectedRows = GridViewHnc.GetSelectedRows();
            int selCount = selectedRows.Length;

            if (selCount == 0) return;

            List<string> deleteHncs = new List<string>();
            GridColumn hncCol = GridViewHnc.Columns[0];

            for (int i = 0; i < selCount; i++)
            {
                int row = selectedRows[i];                
                string hnc = GridViewHnc.GetRowCellValue(row, hncCol) as string;
                if (string.IsNullOrEmpty(hnc)) continue;

                int rowId = RowId(row);
                bool isDup = ContainsDuplicateRowId(rowId);
                if (isDup) continue; 

                deleteHncs.Add(hnc);
            }

            if (DeleteHarnessCodeEvent != null)
            {
                DeleteHarnessCodeEvent(prjId, deleteHncs);
            }

            GridViewHnc.DeleteSelectedRows();
        }

        /// <summary>
        /// Orders codes by ascending Id; SetHncsToGrid passes it to List.Sort.
        /// </summary>
        private int CompareHnc(HarnessCode hnc1, HarnessCode hnc2)
        {
            return hnc1.Id.CompareTo(hnc2.Id);
        }

        /// <summary>
        /// Reads the hidden ID column for a grid row handle. Returns -1 when the cell is null or
        /// DBNull.
        /// </summary>
        private int RowId(int rowHandle)
        {
            object o = GridViewHnc.GetRowCellValue(rowHandle, GridViewHnc.Columns[2]);
            if (o == null) return -1;
            else if (o is DBNull) return -1;
            else return (int)o;
        }

        /// <summary>
        /// One more than the highest row ID in the table, so a new row never takes the ID of a
        /// row that is still there. Deleted rows and rows without an ID are passed over.
        /// </summary>
        private int NextRowId(DataTable table)
        {
            // Starts at 0, so an empty table gives 0. For IDs 0, 1 and 4 the loop gives 5.
            int next = 0;
            foreach (DataRow r in table.Rows)
                if (r.RowState != DataRowState.Deleted && !(r[2] is DBNull)) next = Math.Max(next, (int)r[2] + 1);
            return next;
        }

        /// <summary>
        /// Copies the code and description of the selected rows into _copyDataTable, replacing the
        /// last copy, and records the current project as the source. Duplicate-marked rows are
        /// skipped, and the copied rows get ID -1 and an empty old name. No permission check is
        /// made, and the source project is recorded even if no row was taken.
        /// </summary>
        private void CopyHarnessCode()
        {
            int[] selectedRows = GridViewHnc.GetSelectedRows();
            int selCount = selectedRows.Length;

            if (selCount == 0) return;

            _copyDataTable.Clear();
            _copyProjectId = CurrentProjectId;

            for (int i = 0; i < selCount; i++)
            {
                int row = selectedRows[i];
                DataRow dr = GridViewHnc.GetDataRow(row);
                int rowId = RowId(row);

                bool isDup = ContainsDuplicateRowId(rowId);
                if (isDup) continue;

                _copyDataTable.Rows.Add(new object[] { dr[0], dr[1], -1, string.Empty });
            }
        }

        /// <summary>
        /// Pasting into the copy's own project is refused with a notice. Otherwise, each copied
        /// code not already in the grid is appended, with IDs continuing after the highest ID in the
        /// grid table. For example, with a highest ID of 4 the pasted rows get IDs 5, 6, and so on.
        /// Only the appended rows are sent to the handler.
        /// </summary>
        private void PasteHarnessCode()
        {
            string prjId = CurrentProjectId;
            if (string.IsNullOrEmpty(prjId)) return;
            if (!_app.EnabledByAuth("Edit Project", true)) return;
            if (_app.IsReadOnlyProject(prjId)) return;

            // Pasting back into the source project shows the notice and adds nothing.
            // _copyProjectId is empty before any copy, so a paste then goes on with an empty
            // buffer and raises the event with no rows.
            if (prjId.Equals(_copyProjectId))
            {
                XtraMessageBox.Show(
                    _err.Content,
                    _c,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                DataTable dt = new DataTable();                
                InitHncTable(dt);

                // Set of the codes already in the grid; only the keys matter.
                Dictionary<string, int> hncNames = new Dictionary<string, int>();
                DataTable allTable = GridCtlHnc.DataSource as DataTable;
                if (allTable == null)
                {
                    InitGridColumns();
                    allTable = GridCtlHnc.DataSource as DataTable;
                }
                // Pasted rows take the IDs after the highest ID in the grid table, and the codes
                // are read from the table, so rows the find panel hides count too.
                int rowId = NextRowId(allTable) - 1;

                foreach (DataRow gridRow in allTable.Rows)
                {
                    if (gridRow.RowState == DataRowState.Deleted) continue;
                    string hncName = gridRow[0] as string;

                    if (!string.IsNullOrEmpty(hncName))
                    {
                        if (!(hncNames.ContainsKey(hncName)))
                        {
                            hncNames.Add(hncName, 0);
                        }
                    }
                }
                // Copied codes already present are skipped. Each other row gets the next ID and is
                // added both to dt, which is sent to the handler, and to the bound table.
                int copyRowCount = _copyDataTable.Rows.Count;
                for (int i = 0; i < copyRowCount; i++)
                {
                    DataRow dr = _copyDataTable.Rows[i];
                    string hnc = (string)dr[0];

                    if (hncNames.ContainsKey(hnc))
                        continue;

                    rowId++;                    
                    // The old name column carries the copy's empty string, not the code.
                    dt.Rows.Add(new object[] { dr[0], dr[1], rowId, dr[3] });
                    allTable.Rows.Add(new object[] { dr[0], dr[1], rowId, dr[3] });
                }

                GridCtlHnc.DataSource = allTable;

                if (PasteHarnessCodeEvent != null)
                {
                    PasteHarnessCodeEvent(prjId, dt);
                }
            }
        }
        
        /// <summary>
        /// Enables the toolbar add and remove buttons only when the user has "Edit Project" and
        /// projectId is not read-only. The context menu is not touched here; add, remove and paste
        /// repeat these checks themselves.
        /// </summary>
        private void EnforceEnableButton(string projectId)
        {
            bool enable = true;
            if (!_app.EnabledByAuth("Edit Project", true)) enable = false;
            if (_app.IsReadOnlyProject(projectId)) enable = false;
            this.BarBtnAddHarnessCode.Enabled = enable;
            this.BarBtnRmvHarnessCode.Enabled = enable;
        }

        #endregion

        #region Extra codes created by Designer for dispose or for customizing layout
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl GridCtlHnc;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewHnc;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarEditItem BarEditProject;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox CbxProject;
        /// <summary>
        /// These buttons are public; EnforceEnableButton sets their Enabled state on each project
        /// change.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem BarBtnAddHarnessCode;
        public DevExpress.XtraBars.BarButtonItem BarBtnRmvHarnessCode;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        public DevExpress.XtraBars.BarButtonItem BarBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem BarBtnUpload;
        /// <summary>
        /// Images 0 to 3 are add, cancel, copy and paste, and the context menu items use them by
        /// index.
        /// </summary>
        private DevExpress.Utils.ImageCollection ImgColl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The grid is read-only with the find panel's buttons hidden, the
        /// top bar holds the project editor, add, remove and refresh, and the bottom status bar is
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlHarnessCode));
            this.GridCtlHnc = new DevExpress.XtraGrid.GridControl();
            this.GridViewHnc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.BarEditProject = new DevExpress.XtraBars.BarEditItem();
            this.CbxProject = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.BarBtnAddHarnessCode = new DevExpress.XtraBars.BarButtonItem();
            this.BarBtnRmvHarnessCode = new DevExpress.XtraBars.BarButtonItem();
            this.BarBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.BarBtnUpload = new DevExpress.XtraBars.BarButtonItem();
            this.ImgColl = new DevExpress.Utils.ImageCollection();
            ((System.ComponentModel.ISupportInitialize)(this.GridCtlHnc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewHnc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbxProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).BeginInit();
            this.SuspendLayout();
            // 
            // GridCtlHnc
            // 
            this.GridCtlHnc.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.GridCtlHnc, "GridCtlHnc");
            this.GridCtlHnc.MainView = this.GridViewHnc;
            this.GridCtlHnc.Name = "GridCtlHnc";
            this.GridCtlHnc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewHnc});
            // 
            // GridViewHnc
            // 
            this.GridViewHnc.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("GridViewHnc.Appearance.ColumnFilterButton.GradientMode")));
            this.GridViewHnc.GridControl = this.GridCtlHnc;
            this.GridViewHnc.Name = "GridViewHnc";
            this.GridViewHnc.OptionsBehavior.Editable = false;
            this.GridViewHnc.OptionsFind.ShowClearButton = false;
            this.GridViewHnc.OptionsFind.ShowCloseButton = false;
            this.GridViewHnc.OptionsFind.ShowFindButton = false;
            this.GridViewHnc.OptionsView.ShowGroupPanel = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarBtnAddHarnessCode,
            this.BarBtnRmvHarnessCode,
            this.BarEditProject,
            this.BarBtnRefresh,
            this.BarBtnUpload});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CbxProject});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarEditProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnAddHarnessCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnRmvHarnessCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnRefresh)});
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // BarEditProject
            // 
            this.BarEditProject.Edit = this.CbxProject;
            this.BarEditProject.Id = 2;
            this.BarEditProject.Name = "BarEditProject";
            resources.ApplyResources(this.BarEditProject, "BarEditProject");
            // 
            // CbxProject
            // 
            resources.ApplyResources(this.CbxProject, "CbxProject");
            this.CbxProject.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("CbxProject.Buttons"))))});
            this.CbxProject.Name = "CbxProject";
            // 
            // BarBtnAddHarnessCode
            // 
            resources.ApplyResources(this.BarBtnAddHarnessCode, "BarBtnAddHarnessCode");
            this.BarBtnAddHarnessCode.Glyph = ((System.Drawing.Image)(resources.GetObject("BarBtnAddHarnessCode.Glyph")));
            this.BarBtnAddHarnessCode.Id = 0;
            this.BarBtnAddHarnessCode.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("BarBtnAddHarnessCode.LargeGlyph")));
            this.BarBtnAddHarnessCode.Name = "BarBtnAddHarnessCode";
            this.BarBtnAddHarnessCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnAddHarnessCode_ItemClick);
            // 
            // BarBtnRmvHarnessCode
            // 
            resources.ApplyResources(this.BarBtnRmvHarnessCode, "BarBtnRmvHarnessCode");
            this.BarBtnRmvHarnessCode.Glyph = ((System.Drawing.Image)(resources.GetObject("BarBtnRmvHarnessCode.Glyph")));
            this.BarBtnRmvHarnessCode.Id = 1;
            this.BarBtnRmvHarnessCode.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("BarBtnRmvHarnessCode.LargeGlyph")));
            this.BarBtnRmvHarnessCode.Name = "BarBtnRmvHarnessCode";
            this.BarBtnRmvHarnessCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnRmvHarnessCode_ItemClick);
            // 
            // BarBtnRefresh
            // 
            resources.ApplyResources(this.BarBtnRefresh, "BarBtnRefresh");
            this.BarBtnRefresh.Glyph = ((System.Drawing.Image)(resources.GetObject("BarBtnRefresh.Glyph")));
            this.BarBtnRefresh.Id = 3;
            this.BarBtnRefresh.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("BarBtnRefresh.LargeGlyph")));
            this.BarBtnRefresh.Name = "BarBtnRefresh";
            this.BarBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnRefresh_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            this.bar3.Visible = false;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "Skin";
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // BarBtnUpload
            // 
            resources.ApplyResources(this.BarBtnUpload, "BarBtnUpload");
            this.BarBtnUpload.Glyph = ((System.Drawing.Image)(resources.GetObject("BarBtnUpload.Glyph")));
            this.BarBtnUpload.Id = 4;
            this.BarBtnUpload.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("BarBtnUpload.LargeGlyph")));
            this.BarBtnUpload.Name = "BarBtnUpload";
            // 
            // ImgColl
            // 
            this.ImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgColl.ImageStream")));
            this.ImgColl.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 0);
            this.ImgColl.Images.SetKeyName(0, "add_16x16.png");
            this.ImgColl.InsertGalleryImage("cancel_16x16.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 1);
            this.ImgColl.Images.SetKeyName(1, "cancel_16x16.png");
            this.ImgColl.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 2);
            this.ImgColl.Images.SetKeyName(2, "copy_16x16.png");
            this.ImgColl.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 3);
            this.ImgColl.Images.SetKeyName(3, "paste_16x16.png");
            // 
            // PnlHarnessCode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridCtlHnc);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PnlHarnessCode";
            ((System.ComponentModel.ISupportInitialize)(this.GridCtlHnc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewHnc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbxProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        
        #region Delegate for this class
        /// <summary>
        /// Delegates for the events above. rowId is the hidden row ID, dr is the added or edited
        /// row, hncs are the codes to delete and dt holds the pasted rows with their new IDs.
        /// </summary>
        public delegate void UpdateHncHandler(string projectId, int rowId, DataRow dr, bool IsAdd);
        public delegate void DeleteHncHandler(string projectId, List<string> hncs);
        public delegate void PasteHncHandler(string projectId, DataTable dt);
        public delegate void RefreshHandler(string projectId);
        public delegate void RefreshProjectsHandler();

        #endregion
    }
}
