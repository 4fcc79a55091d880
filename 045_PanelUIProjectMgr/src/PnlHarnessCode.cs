// using Circuit; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// Panel to manipulate HarnessCode
    /// </summary>
    [Localizable(true)]
    public partial class PnlHarnessCode : DevExpress.XtraEditors.XtraUserControl
    {
        public delegate void UpdateHncHandler(string projectId, int rowId, DataRow dr, bool IsAdd);
        public delegate void DeleteHncHandler(string projectId, List<string> hncs);
        public delegate void PasteHncHandler(string projectId, DataTable dt);
        public delegate void RefreshHandler(string projectId);
        public delegate void RefreshProjectsHandler();

        public event UpdateHncHandler UpdateHarnessCodeEvent;
        public event DeleteHncHandler DeleteHarnessCodeEvent;
        public event PasteHncHandler PasteHarnessCodeEvent;
        public event RefreshHandler HarnessCodeRefreshEvent;
        public event RefreshProjectsHandler RefreshProjectsEvent;

        private IApp _app;

        private LocMenu _err;
        private string _c;

        private Dictionary<string, string> _projectNameToIdMap = new Dictionary<string, string>();
        // duplicated harnessCode row id
        private Dictionary<int, int> _duplicateHncRowIds  = new Dictionary<int, int>();
        // gridview 2 datatable for cut/copy/paste
        private DataTable _copyDataTable = new DataTable();
        private List<string> _fieldNames = new List<string>();
        private List<string> _cxtMenuNames = new List<string>();
        private string _copyProjectId = "";
        private string _selProjectId = "";

        public PnlHarnessCode()
        {
            InitializeComponent();

            GridViewHnc.OptionsSelection.MultiSelect = true;
            GridViewHnc.OptionsFind.AlwaysVisible = true;
            CbxProject.SelectedIndexChanged += CbxProject_SelectedIndexChanged;
            CbxProject.ButtonClick += CbxProject_ButtonClick;
            GridViewHnc.KeyDown += GridViewHnc_KeyDown;
            GridViewHnc.MouseDown += GridViewHnc_MouseDown;
            GridViewHnc.RowCellStyle += GridViewHnc_RowCellStyle;
        }

        /// <summary>
        /// Localized for the control
        /// </summary>
        /// <param name="app"></param>
        public void Localize(IApp app)
        {
            _app = app;
            //
            LocMenu LMenu;
            MenuLocalizer loc = app.Localizer;
            // Set Grid with 4 fields, 
            // "code", "description", rowId, "old_code"
            LMenu = loc.GetMenu(LocalizationPackage.MenuStrings.Code);
            // The order of these four names defines the column order used by InitGridColumns and
            // InitHncTable, which are called right after.
            _fieldNames.Add(LMenu.Caption);
            LMenu = loc.GetMenu(LocalizationPackage.MenuStrings.Description);
            _fieldNames.Add(LMenu.Caption);
            _fieldNames.Add("ID");
            _fieldNames.Add("Old Name");
            InitGridColumns();
            // Init _copyDataTable
            InitHncTable(_copyDataTable);

            // context menus
            LMenu = loc.GetMenu(LocalizationPackage.MenuStrings.Add);
            // The order here must match the indices read in CreateCtxMenuStrip: 0 add, 1 delete, 2
            // copy, 3 paste.
            _cxtMenuNames.Add(LMenu.Caption);
            LMenu = loc.GetMenu(LocalizationPackage.MenuStrings.Delete);
            _cxtMenuNames.Add(LMenu.Caption);
            LMenu = loc.GetMenu(LocalizationPackage.MenuStrings.Copy);
            _cxtMenuNames.Add(LMenu.Caption);
            LMenu = loc.GetMenu(LocalizationPackage.MenuStrings.Paste);
            _cxtMenuNames.Add(LMenu.Caption);

            // some other texts

            _err = loc.GetMenu(LocalizationPackage.MenuStrings.IDSTR_InvalidSelectedObject);
            _c = loc.GetCaption(LocalizationPackage.MenuStrings.Info);
            BarEditProject.Caption = loc.GetCaption(LocalizationPackage.MenuStrings.Project);

            //construct context menu
            GridViewHnc.GridControl.ContextMenuStrip = CreateCtxMenuStrip();
        }

        /// <summary>
        /// Load the projects into the ComboEditBox
        /// </summary>
        /// <param name="projectNameToIdMap">project name to project id map</param>
        /// <param name="currSelProjectName"></param>
        public void LoadProjects(Dictionary<string, string> projectNameToIdMap, string currSelProjectName)
        {
            // A null or empty map returns before anything changes, so the old list and selection
            // stay as they were.
            if (projectNameToIdMap == null)
                return;

            if (projectNameToIdMap.Count == 0)
                return;

            string s = BarEditProject.EditValue as string;
            if (s == null)
                s = string.Empty;

            _projectNameToIdMap = projectNameToIdMap; 

            // refill
            CbxProject.Items.Clear();
            foreach (string pn in _projectNameToIdMap.Keys)
            {
                CbxProject.Items.Add(pn);
            }

            if (string.IsNullOrEmpty(s) || !_projectNameToIdMap.ContainsKey(s))
                s = currSelProjectName;
            
            // The id is cleared first, so a name missing from the new map leaves no project
            // selected and the buttons keep their previous state.
            _selProjectId = "";
            if (_projectNameToIdMap.ContainsKey(s))
            {
                _selProjectId = _projectNameToIdMap[s];
                BarEditProject.EditValue = s;
                EnforceEnableButton(_selProjectId);
            }
        }

        /// <summary>
        /// After get the list of harnessCodes, load the list into the grid view
        /// </summary>
        /// <param name="hncs"></param>
        public void SetHncsToGrid(List<HarnessCode> hncs)
        {
            // Rows are ordered by Id, and each row's hidden row id is its index after this sort,
            // for example three codes get 0, 1 and 2. Duplicate marks are keyed by these ids, so
            // they must be set against the same order.
            hncs.Sort(CompareHnc);

            DataTable dt = GridCtlHnc.DataSource as DataTable;
            if (dt == null)
            {
                InitGridColumns();
                dt = GridCtlHnc.DataSource as DataTable;
            }

            dt.Clear();
            int cnt = hncs.Count;
            int i;

            for (i = 0; i < cnt; i++)
            {
                HarnessCode hnc = hncs[i];
                // code, desc old_code
                dt.Rows.Add(new object[] { hnc.Name, hnc.Description, i, hnc.Name });
            }

            GridCtlHnc.DataSource = dt;
        }

        /// <summary>
        /// currently the data is already synchronized
        /// </summary>
        /// <param name="hnc"></param>
        /// <param name="desc"></param>
        /// <param name="rowId"></param>
        /// <param name="IsAdd"></param>
        public void UpdateHncToGrid(string hnc, string desc, int rowId, bool IsAdd)
        {
            if (IsAdd)
            {
                // add one row to harness code
                GridViewHnc.AddNewRow();
                // The handle after the last data row is the new item row opened by AddNewRow;
                // values are written only if it really is that row.
                int rowHandle = GridViewHnc.GetRowHandle(GridViewHnc.DataRowCount);
                if (GridViewHnc.IsNewItemRow(rowHandle))
                {
                    // set name, description, row id and old name of the new row
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[0], hnc);
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[1], desc);
                    // The new row id follows the highest row id in the grid table, for example 4
                    // when the highest id is 3.
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[2], NextRowId(GridCtlHnc.DataSource as DataTable));
                    GridViewHnc.SetRowCellValue(rowHandle, GridViewHnc.Columns[3], hnc);
                }
            }
            else
            {
                // The row whose row id matches rowId is updated, and the old-name column is set to
                // the new code, so the next edit starts from it.
                DataTable dt = GridCtlHnc.DataSource as DataTable;
                if (dt == null)
                    return;
                foreach (DataRow r in dt.Rows)
                {
                    if (r.RowState == DataRowState.Deleted || !rowId.Equals(r[2]))
                        continue;
                    r[0] = hnc;
                    r[1] = desc;
                    r[3] = hnc;
                    break;
                }
            }
        }

        /// <summary>
        /// Get current displayed project Id
        /// </summary>
        public string CurrentProjectId
        {
            get
            {
                return _selProjectId;
            }
        }

        /// <summary>
        /// Current display Project Name
        /// </summary>
        public string CurrentProjectName
        {
            set
            {
                string s = value;
                BarEditProject.EditValue = s;
            }
        }

        /// <summary>
        /// Add duplicated row id; if succeed, return true,
        /// o.w. return false.
        /// </summary>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public bool AddDupulicateRowId(int rowId)
        {
            if (_duplicateHncRowIds.ContainsKey(rowId) == false)
            {
                _duplicateHncRowIds.Add(rowId, rowId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove the duplicate row id; if exist and succeed, 
        /// return true, o.w. return false
        /// </summary>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public bool RmvDuplicateRowId(int rowId)
        {
            if (_duplicateHncRowIds.ContainsKey(rowId))
            {
                _duplicateHncRowIds.Remove(rowId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determine whether contains duplicated rowId or not;
        /// </summary>
        /// <param name="rowId"></param>
        /// <returns></returns>
        public bool ContainsDuplicateRowId(int rowId)
        {
            return _duplicateHncRowIds.ContainsKey(rowId);
        }

        /// <summary>
        /// When deleting project, need to clear ComboCtl and empty the grid
        /// </summary>
        public void ClearCombo()
        {
            CbxProject.Items.Clear();
            BarEditProject.EditValue = string.Empty;
            // empty the Grid
            GridCtlHnc.DataSource = null;
        }

        /// <summary>
        /// Request a refresh of the harness codes of the current project
        /// </summary>
        public void ExistHnc()
        {
            if (HarnessCodeRefreshEvent != null)
                HarnessCodeRefreshEvent(CurrentProjectId);
        }

        private void InitGridColumns()
        {
            // Column order is fixed: 0 code, 1 description, 2 row id, 3 old name. Every
            // index-based access in this class relies on it, and _fieldNames must already hold
            // four names, so Localize has to run first.
            DataTable dt = new DataTable();
            dt.Columns.Add(_fieldNames[0], typeof(string));
            dt.Columns.Add(_fieldNames[1], typeof(string));
            dt.Columns.Add(_fieldNames[2], typeof(int));
            dt.Columns.Add(_fieldNames[3], typeof(string));

            GridCtlHnc.DataSource = dt;
            // hide rowId field and old_name field
            GridViewHnc.Columns[2].Visible = false;
            GridViewHnc.Columns[3].Visible = false;
        }

        private void InitHncTable(DataTable dt)
        {
            dt.Columns.Add(_fieldNames[0], typeof(string));
            dt.Columns.Add(_fieldNames[1], typeof(string));
            dt.Columns.Add(_fieldNames[2], typeof(int));
            dt.Columns.Add(_fieldNames[3], typeof(string));
        }

        /// <summary>
        /// Construct context menu
        /// </summary>
        /// <returns></returns>
        private ContextMenuStrip CreateCtxMenuStrip()
        {
            ContextMenuStrip ctxMenuStrip = new ContextMenuStrip();
            ToolStripItem tsi;
            // "Add"
            tsi = new ToolStripMenuItem(_cxtMenuNames[0], ImgColl.Images[0], AddHarnessCode_Click, (Keys.Control | Keys.A | Keys.Shift));
            ((ToolStripMenuItem)tsi).ShowShortcutKeys = true;
            // "Delete"
            ToolStripItem tsi2 = new ToolStripMenuItem(_cxtMenuNames[1], ImgColl.Images[1], DelHarnessCode_Click, Keys.Delete);
            ((ToolStripMenuItem)tsi2).ShowShortcutKeys = true;
            // Copy
            ToolStripItem tsi3 = new ToolStripMenuItem(_cxtMenuNames[2], ImgColl.Images[2], CopyHarnessCode_Click, (Keys.Control | Keys.C));
            ((ToolStripMenuItem)tsi3).ShowShortcutKeys = true;
            // Paste
            ToolStripItem tsi4 = new ToolStripMenuItem(_cxtMenuNames[3], ImgColl.Images[3], PasteHarnessCode_Click, (Keys.Control | Keys.V));
            ((ToolStripMenuItem)tsi4).ShowShortcutKeys = true;

            ctxMenuStrip.Items.Add(tsi);
            ctxMenuStrip.Items.Add(tsi2);
            ctxMenuStrip.Items.Add(tsi3);
            ctxMenuStrip.Items.Add(tsi4);

            return ctxMenuStrip;
        }

        /// <summary>
        /// For duplicate name, make the text color red
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridViewHnc_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the code column is colored; the other cells keep the default style.
            if (e.Column.AbsoluteIndex != 0)
                return;

            // may need to decide row id
            int rowHandle = e.RowHandle;
            int rowId = RowId(rowHandle);
            // Rows without a row id yet, such as an unfilled new row, return -1 and are never
            // marked.
            if (rowId < 0)
                return;
            if (_duplicateHncRowIds.ContainsKey(rowId))
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Enable the even to notify user that cannot add project
        /// if there is no any project
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbxProject_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (CbxProject.Items.Count <= 0)
            {
                string lb = LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.NoProject);
                _app.AppendOutputTxt(lb);
            }
        }

        /// <summary>
        /// Set the projectId of the selected project
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler only acts on a non-empty project name, and without a subscriber to
            // HarnessCodeRefreshEvent the selection stays cleared.
            ComboBoxEdit c = sender as ComboBoxEdit;
            string prjName = c.EditValue as string;
            if (string.IsNullOrEmpty(prjName))
                return;
            _selProjectId = "";
            if (HarnessCodeRefreshEvent != null)
            {
                if (CbxProject.Items.Count <= 0)
                    return;
                if (_projectNameToIdMap.ContainsKey(prjName))
                {
                    string prjId = _projectNameToIdMap[prjName];
                    _selProjectId = prjId;
                    HarnessCodeRefreshEvent(prjId);
                    EnforceEnableButton(prjId);
                }
            }
        }

        private void GridViewHnc_KeyDown(object sender, KeyEventArgs e)
        {
            // delete key
            if (e.KeyCode == Keys.Delete)
            {
                RmvHarnessCode();
            }
            // ctrl + shift + a
            if (e.Control && e.Shift && e.KeyCode == Keys.A)
            {
                AddHarnessCode(true);
            }
            // Ctrl+C and Ctrl+V are checked on their own, so they run whatever the Shift state.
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
        /// Give double mouse click to edit the harness code in the
        /// clicked row
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridViewHnc_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only a double left click on a data cell opens the dialog, in edit mode for that
                // row.
                if (e.Clicks > 1)
                {
                    GridView v = sender as GridView;
                    GridHitInfo ghi = v.CalcHitInfo(new Point(e.X, e.Y));
                    if (ghi.InRowCell)
                        AddHarnessCode(false, ghi.RowHandle);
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

        /// <summary>
        /// When press Add button, open the dialog to add a harness code
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BarBtnAddHarnessCode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddHarnessCode(true);
        }

        private void BarBtnRmvHarnessCode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RmvHarnessCode();
        }

        private void AddHarnessCode_Click(object sender, EventArgs e)
        {
            AddHarnessCode(true);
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
        /// We need screen localtion, and make sure in the grid
        /// </summary>
        /// <param name="IsAdd"></param>
        private void AddHarnessCode(bool IsAdd, int row = -1)
        {
            // A null edit value does not return here; the empty project id check below then stops
            // the call.
            object prjName = BarEditProject.EditValue;
            if (prjName != null)
            {
                if (string.IsNullOrEmpty(prjName.ToString()))
                {
                    _app.AppendOutputTxt(LocalizationPackage.MenuStrings.SelectProject);
                    return;
                }
            }

            string prjId = CurrentProjectId;
            if (string.IsNullOrEmpty(prjId))
                return;
            // check auth.
            if (!_app.EnabledByAuth("Edit Project", true))
                return;
            if (_app.IsReadOnlyProject(prjId))
                return;

            List<string> validNames = new List<string>();
            // In edit mode the dialog is given the row's current code and description.
            if (row != -1)
            {
                DataRow r = GridViewHnc.GetDataRow(row);
                validNames.Add(r[0].ToString());
                validNames.Add(r[1].ToString());
            }

            Point pt = this.PointToScreen(this.Location);
            FrmCode addHnc = new FrmCode(IsAdd, pt, validNames);
            addHnc.CodeType = "Harness";
            DialogResult dr = addHnc.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // if add, get data row from grid view data source, and then do real add
                // add to data source
                DataTable dt = GridCtlHnc.DataSource as DataTable;
                if (dt == null)
                {
                    InitGridColumns();
                    dt = GridCtlHnc.DataSource as DataTable;
                }

                if (UpdateHarnessCodeEvent != null)
                {
                    int rh = 0;
                    DataRow drow = null;
                    if (IsAdd)
                    {
                        // For an add, the row handle is the one after the last data row, so RowId
                        // below reads whatever that handle holds, which is -1 when it has no row
                        // id.
                        rh = GridViewHnc.GetRowHandle(GridViewHnc.DataRowCount);
                        drow = dt.NewRow();
                    }
                    else
                    {
                        rh = row;
                        drow = GridViewHnc.GetDataRow(rh);
                        // The current code is saved as the old name before it is overwritten, so
                        // the handler can find the code being renamed.
                        drow[3] = drow[0];
                    }
                    if (drow == null)
                        return;

                    // The row id is read before the row values change, so it names the row as it
                    // was before the edit.
                    int rowId = RowId(rh);
                    drow[0] = addHnc.Code;
                    drow[1] = addHnc.Desc;
                    // The row id column is set to the row count in add mode; in edit mode the row
                    // keeps its row id, and the handler receives rowId separately.
                    if (IsAdd)
                        drow[2] = GridViewHnc.RowCount;

                    // The grid itself is not changed here; the handler is expected to update it,
                    // for example through UpdateHncToGrid.
                    UpdateHarnessCodeEvent(prjId, rowId, drow, IsAdd);

                }
            }
        }
        /// <summary>
        /// Remove the selected rows
        /// </summary>
        private void RmvHarnessCode()
        {
            // An empty project list means nothing can be deleted.
            if (CbxProject.Items.Count == 0)
                return;
            string prjId = CurrentProjectId;
            if (string.IsNullOrEmpty(prjId))
                return;
            // check auth.
            if (!_app.EnabledByAuth("Edit Project", true))
                return;
            if (_app.IsReadOnlyProject(prjId))
                return;

            int[] selRows = GridViewHnc.GetSelectedRows();
            int n = selRows.Length;
            if (n == 0)
                return;
            List<string> delHncs = new List<string>();
            GridColumn gc = GridViewHnc.Columns[0];
            for (int i = 0; i < n; i++)
            {
                int rowHandle = selRows[i];
                string hnc = GridViewHnc.GetRowCellValue(rowHandle, gc) as string;
                if (string.IsNullOrEmpty(hnc))
                    continue;
                // not push duplicated name rows in
                int rowId = RowId(rowHandle); 
                if(ContainsDuplicateRowId(rowId))
                    continue;
                delHncs.Add(hnc);
            }

            if (DeleteHarnessCodeEvent != null)
            {
                DeleteHarnessCodeEvent(prjId, delHncs);
            }

            // Grid rows are removed even if no handler is attached.
            GridViewHnc.DeleteSelectedRows();
        }

        /// <summary>
        /// Compare HarnessCode instances to sort a list
        /// </summary>
        /// <param name="hnc1"></param>
        /// <param name="hnc2"></param>
        /// <returns></returns>
        private int CompareHnc(HarnessCode hnc1, HarnessCode hnc2)
        {
            return (hnc1.Id.CompareTo(hnc2.Id)); 
        }

        /// <summary>
        /// Returns -1 when the row has no row id, for example an invalid handle or an empty new
        /// row.
        /// </summary>
        private int RowId(int rowHandle)
        {
            object r = GridViewHnc.GetRowCellValue(rowHandle, GridViewHnc.Columns[2]);
            if (r == null)
                return -1;
            if (r is System.DBNull)
                return -1;

            return (int)r;
        }

        /// <summary>
        /// One more than the highest row id in the table, so a new row never takes the id of a
        /// row that is still there. Deleted rows and rows without an id are passed over.
        /// </summary>
        private int NextRowId(DataTable table)
        {
            int next = 0;
            foreach (DataRow r in table.Rows)
                if (r.RowState != DataRowState.Deleted && !(r[2] is DBNull)) next = Math.Max(next, (int)r[2] + 1);
            return next;
        }

        /// <summary>
        /// copy all selected rows, including the data - might need to go down to object
        /// </summary>
        private void CopyHarnessCode()
        {
            // With nothing selected, the previous copy is kept.
            int[] selRows = GridViewHnc.GetSelectedRows();
            int cnt = selRows.Length;
            if (cnt == 0)
                return;
            // clear all old data
            _copyDataTable.Clear();
            // The source project is stored so that pasting into the same project can be refused.
            _copyProjectId = CurrentProjectId;

            // copy
            for (int i = 0; i < cnt; i++)
            {
                int row = selRows[i];
                DataRow dr = GridViewHnc.GetDataRow(row);
                int rowId = RowId(row);

                // ignore duplicated row
                if (ContainsDuplicateRowId(rowId))
                    continue;
                // we need copy two fields
                _copyDataTable.Rows.Add(new object[] { dr[0], dr[1], -1, string.Empty });
            }
        }

        /// <summary>
        /// Paste to current project
        /// </summary>
        private void PasteHarnessCode()
        {
            string curPrjId = CurrentProjectId;
            if (string.IsNullOrEmpty(curPrjId))
                return;
            // check auth.
            if (!_app.EnabledByAuth("Edit Project", true))
                return;
            if (_app.IsReadOnlyProject(curPrjId))
                return;

            // Pasting into the project copied from shows an error and changes nothing.
            if (curPrjId.Equals(_copyProjectId) == true)
            {
                XtraMessageBox.Show(_err.Content, _c,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // tmp data table
            DataTable copycat = new DataTable();
            InitHncTable(copycat);

            // Get all the names and push into 
            // a small table (avoid deal with empty rows)
            Dictionary<string, int> hncAll = new Dictionary<string, int>();
            DataTable curCat = GridCtlHnc.DataSource as DataTable;
            if (curCat == null)
            {
                InitGridColumns();
                curCat = GridCtlHnc.DataSource as DataTable;
            }
            // New row ids continue after the highest row id in the grid table: with ids 0 to 4
            // taken, pasted rows get 5, 6 and so on.
            int lastActRowId = NextRowId(curCat) - 1;
            // a) for all hncs, read from the table so rows the find panel hides count too
            foreach (DataRow gridRow in curCat.Rows)
            {
                if (gridRow.RowState == DataRowState.Deleted) continue;
                // Existing names are collected once so pasted codes already in the project can be
                // skipped.
                string hnc = gridRow[0] as string;
                if (!string.IsNullOrEmpty(hnc))
                {
                    // if do not exist, add to the list
                    if (!hncAll.ContainsKey(hnc))
                    {
                        hncAll.Add(hnc, 0);
                    }
                }
            }
            // b) paste - added, current hncs
            int cnt2 = _copyDataTable.Rows.Count;
            for (int i = 0; i < cnt2; i++)
            {
                DataRow dataRow = _copyDataTable.Rows[i];
                // The code is cast straight to string; a copied row always holds a code taken from
                // column 0.
                string hnc = (string)dataRow[0];
                // if exist, skip
                if (hncAll.ContainsKey(hnc))
                    continue;

                lastActRowId++;
                copycat.Rows.Add(new object[] { dataRow[0], dataRow[1], lastActRowId, dataRow[3] });
                // The same row is added both to the grid and to the table sent to the handler, so
                // their row ids agree.
                curCat.Rows.Add(new object[] { dataRow[0], dataRow[1], lastActRowId, dataRow[3] });
            }

            // c) call service to push data actually
            this.GridCtlHnc.DataSource = curCat;
            if (PasteHarnessCodeEvent != null)
            {
                PasteHarnessCodeEvent(curPrjId, copycat);
            }
        }

        /// <summary>
        /// Disable the add and remove buttons without edit rights or for a read-only project
        /// </summary>
        private void EnforceEnableButton(string projectId)
        {
            // Buttons are enabled only when the user has edit rights and the project is not
            // read-only; both checks must pass.
            bool bAuth = true;
            if (!_app.EnabledByAuth("Edit Project", true))
                bAuth = false;
            if (_app.IsReadOnlyProject(projectId))
                bAuth = false;

            BarBtnAddHarnessCode.Enabled = bAuth;
            BarBtnRmvHarnessCode.Enabled = bAuth;
        }
    }
}
