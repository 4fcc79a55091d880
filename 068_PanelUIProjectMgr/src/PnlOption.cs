/*
 * Shows the options of one selected project in a grid and lets the user add, edit, remove, copy
 * and paste them. Each grid row has six columns: name, description, obsolete flag, variant flag, a
 * hidden row id and a hidden old name. The control does not store changes itself. It raises events
 * carrying the project id and the affected rows, and the host pushes data back through
 * LoadProjects, SetOptionsToGrid and UpdateOptToGrid. Localize must run before any of this,
 * because it fills the column names that every table here is built from and sets _app, which the
 * edit checks use. Row ids the host marks as duplicates are drawn red, left out of the names sent
 * on removal and skipped when copying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CircuitDesignPackage.Document;
using LocalizationPackage;
using Localization;
using CircuitDesignPackage.Foundation;
using DevExpress.XtraBars;

namespace PanelUI.ProjectMgr
{
    [Localizable(true)]
    public partial class PnlOption : XtraUserControl
    {
        #region Fields


        /// <summary>
        /// Raised after the add/edit dialog closes with OK. rowId is read from the hidden id column
        /// before the new values are written. When adding, dr is created by NewRow and is not added
        /// to the grid table here. When editing, dr is the grid's own row, already holding the new
        /// values.
        /// </summary>
        public delegate void UpdateOptionHandler(string projectId, int rowId, DataRow dr, bool IsAdd);
        public event UpdateOptionHandler UpdateOptionEvent;

        /// <summary>
        /// Carries the names of the selected options. Rows with an empty name and rows whose id is
        /// marked duplicate are left out.
        /// </summary>
        public delegate void DeleteOptionHandler(string projectId, List<string> options);
        public event DeleteOptionHandler DeleteOptionEvent;

        /// <summary>
        /// The table holds only the rows actually pasted, each with the new row id it was given in
        /// the grid.
        /// </summary>
        public delegate void PasteOptionHandler(string projectId, DataTable dt);
        public event PasteOptionHandler PasteOptionEvent;

        /// <summary>
        /// Raised with the project id when the combo selection changes and by ExistOpt.
        /// </summary>
        public delegate void RefreshHandler(string projectId);
        public event RefreshHandler OptionRefreshEvent;

        /// <summary>
        /// Raised by the refresh bar button so the host can supply a new project list.
        /// </summary>
        public delegate void RefreshProjectsHandler();
        public event RefreshProjectsHandler RefreshProjectsEvent;


        /// <summary>
        /// Maps combo display names to project ids. LoadProjects replaces the reference with the
        /// caller's dictionary.
        /// </summary>
        Dictionary<string, string> _projectNameToIdMap = new Dictionary<string, string>();

        /// <summary>
        /// Set by Localize. Handlers that post messages or check authorization and read-only state
        /// read it without a null check.
        /// </summary>
        private IApp _app;
        /// <summary>
        /// Used as a set of row ids; each value equals its key. The host maintains it through the
        /// three duplicate-id methods below.
        /// </summary>
        private Dictionary<int, int> _duplicateOptionRowIds = new Dictionary<int,int>();

        #region Container of copy&paste opotions
        /// <summary>
        /// Holds the rows from the last copy, using the same six columns as the grid. Copied rows
        /// carry row id -1 and an empty old name.
        /// </summary>
        private DataTable _copyDataTable = new DataTable();
        /// <summary>
        /// Message shown when pasting into the project the rows were copied from; _c is that
        /// message box's caption.
        /// </summary>
        private LocMenu _err;
        private string _c;
        #endregion


        #region Localizable Container
        /// <summary>
        /// Order is fixed: name, description, obsolete, variant, "ID", "Old Name". Every column
        /// index 0–5 used below relies on this order.
        /// </summary>
        List<string> _fieldNames = new List<string>();
        /// <summary>
        /// Captions for add, delete, copy and paste in that order, matched by index to
        /// ImgCollOption images 0–3.
        /// </summary>
        List<string> _cxtMenuNames = new List<string>();
        #endregion
        /// <summary>
        /// Project id recorded at copy time; PasteOptions refuses to paste when the current project
        /// equals it.
        /// </summary>
        private string _copyProjectId = "";
        /// <summary>
        /// Empty when no project is selected or the chosen name is not in the map; add, remove and
        /// paste then return early.
        /// </summary>
        private string _selProjectId = "";

        #endregion
      

        #region Constructor
        public PnlOption()
        {
            // Creates the designer controls, which must exist before the handlers below are
            // attached.
            InitializeComponent();

            
            // Lets remove and copy act on several rows at once.
            GridViewOption.OptionsSelection.MultiSelect = true;

            //This way user can open 'Find Panel' instead of pressing ctrl + F.
            GridViewOption.OptionsFind.AlwaysVisible = true;

           // The combo handlers are attached to the repository item, so they apply to the editor
           // shown in the bar.
           CbxProject.SelectedIndexChanged += new EventHandler(CbxProject_SelectedIndexChanged);
           CbxProject.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(CbxProject_ButtonClick);
           GridViewOption.KeyDown += new KeyEventHandler(GridViewOption_KeyDown);

           GridViewOption.MouseDown += new MouseEventHandler(GridViewOption_MouseDown);

           // Colors duplicate rows; see GridViewOption_RowCellStyle.
           GridViewOption.RowCellStyle += new RowCellStyleEventHandler(GridViewOption_RowCellStyle);
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Intended to run once. A second call would append the names again and add columns that
        /// already exist to _copyDataTable, which DataTable rejects.
        /// </summary>
        public void Localize(IApp app)
        {
             _app = app;
            //Context menu strip item localization
            MenuLocalizer localizer = app.Localizer;

            LocMenu loc = null;
       

            // Obtain field names from localizer DB.
            loc = localizer.GetMenu(MenuStrings.OptionHeaderName);
            // The first four captions become the names of the name, description, obsolete and
            // variant columns.
            _fieldNames.Add(loc.Caption);

            loc = localizer.GetMenu(MenuStrings.OptionHeaderDescription);
            _fieldNames.Add(loc.Caption);

            loc = localizer.GetMenu(MenuStrings.OptionHeaderObsolete);
            _fieldNames.Add(loc.Caption);

            loc = localizer.GetMenu(MenuStrings.OptionHeaderVariant);
            _fieldNames.Add(loc.Caption);

            // The two hidden columns use fixed, unlocalized names.
            _fieldNames.Add("ID");
            _fieldNames.Add("Old Name");

            // Needs all six names gathered above; binds a new empty table to the grid.
            InitGridColumns();

            // Gives the copy buffer the grid's schema so copied values can be added by position.
            InitOptionTable(_copyDataTable);

            ////////////////////////////////////////////////////////////////
            ///
            /// <summary>
            ///     Context Menu Strip Items.
            /// </summary>

           
            loc = localizer.GetMenu(MenuStrings.cmnuAddOption);
            _cxtMenuNames.Add(loc.Caption);

            loc = localizer.GetMenu(MenuStrings.cmnuDelOption);
            _cxtMenuNames.Add(loc.Caption);

            loc = localizer.GetMenu(MenuStrings.cmnuCopyOption);
            _cxtMenuNames.Add(loc.Caption);

            loc = localizer.GetMenu(MenuStrings.cmnuPasteOption);
            _cxtMenuNames.Add(loc.Caption);

 
            // Both are kept for the same-project error in PasteOptions.
            _err = localizer.GetMenu(MenuStrings.cmnuErrpaste);
            _c = localizer.GetCaption(MenuStrings.cmnuCaption);

            // Caption shown beside the project combo in the bar.
            BarEditProject.Caption = localizer.GetCaption(MenuStrings.OptionBtnProjectID);
     
            //Finally assign cxt menu
            ((Control)GridViewOption.GridControl).ContextMenuStrip = CreateCtxMenuStrip();
        }

        /// <summary>
        /// This populate projects in the project combo box
        /// </summary>
        public void LoadProjects(Dictionary<string, string> projectNameToIdMap, string currSelProjectName)
        {
            // A null or empty map leaves the combo, the map and the selection as they were.
            if (projectNameToIdMap == null) return;

            if (projectNameToIdMap.Count == 0) return;

            // The name already shown is kept if it still exists in the new map. For example, with
            // "A" shown and a new map of "A" and "B", "A" stays selected even when
            // currSelProjectName is "B".
            string curName = BarEditProject.EditValue as string;
            if (curName == null) curName = string.Empty;

            _projectNameToIdMap = projectNameToIdMap;
            CbxProject.Items.Clear();
            foreach (string name in _projectNameToIdMap.Keys)
            {
                CbxProject.Items.Add(name);
            }
            // Falls back to the caller's name only when the shown name is empty or gone.
            if (string.IsNullOrEmpty(curName) || !_projectNameToIdMap.ContainsKey(curName))
                curName = currSelProjectName;

            // If the fallback name is also missing, the id stays empty while the combo keeps its
            // old text, so edits return early.
            _selProjectId = "";
            if (_projectNameToIdMap.ContainsKey(curName))
            {
                _selProjectId = _projectNameToIdMap[curName];
                BarEditProject.EditValue = curName;
                // Enables or disables the add and remove bar buttons for the chosen project.
                EnforceEnableButton(_selProjectId);
            }
        }

        /// <summary>
        /// Sorts the caller's list in place. Each option's position after sorting becomes its row
        /// id, and its old name starts equal to its Id. For example, ids "B" and "A" become rows A
        /// (id 0) and B (id 1).
        /// </summary>
        public void SetOptionsToGrid(List<Option> options)
        {
            options.Sort(CompareOption);

            DataTable table = GridCtlOption.DataSource as DataTable;
            // Creates the table on first use; this needs Localize to have filled _fieldNames.
            if (table == null)
            {
                InitGridColumns();
                table = GridCtlOption.DataSource as DataTable;
            }
            // Clearing restarts row ids at 0. _duplicateOptionRowIds is not touched, so its
            // entries now match the new rows that reuse those ids.
            table.Clear();

            int count = options.Count;
            for (int i = 0; i < count; i++)
            {
                Option option = options[i];
                table.Rows.Add(option.Id, option.Description, option.Obsolute, option.Variant, i, option.Id);
            }

            GridCtlOption.DataSource = table;
        }

        /// <param name="opt"></param>
        /// <param name="desc"></param>
        /// <param name="obsolete"></param>
        /// <param name="variant"></param>
        /// <param name="row"></param>
        public void UpdateOptToGrid(string opt, string desc, bool obsolete, bool variant, int row, bool IsAdd)
        {
            // Adding writes into the view's new item row; updating edits the bound table directly.
            if (IsAdd)
            {
                GridViewOption.AddNewRow();
                // The values are written only if this handle is the view's new item row; otherwise
                // none are set.
                int rowHandle = GridViewOption.GetRowHandle(GridViewOption.DataRowCount);
                if (GridViewOption.IsNewItemRow(rowHandle))
                {
                    GridViewOption.SetRowCellValue(rowHandle, GridViewOption.Columns[0], opt);
                    GridViewOption.SetRowCellValue(rowHandle, GridViewOption.Columns[1], desc);
                    GridViewOption.SetRowCellValue(rowHandle, GridViewOption.Columns[2], obsolete);
                    GridViewOption.SetRowCellValue(rowHandle, GridViewOption.Columns[3], variant);
                    // The new row's id follows the highest row id in the grid table.
                    GridViewOption.SetRowCellValue(rowHandle, GridViewOption.Columns[4], NextRowId(GridCtlOption.DataSource as DataTable));

                    // A new row starts with its old name equal to its name.
                    GridViewOption.SetRowCellValue(rowHandle, GridViewOption.Columns[5], opt);

                }
            }
            else
            {
                // Here row is the row id in column 4, which is left unchanged; the row holding it
                // is updated and its old-name column is refreshed.
                DataTable table = GridCtlOption.DataSource as DataTable;
                // With no table bound there is nothing to update.
                if (table == null) return;
                foreach (DataRow r in table.Rows)
                {
                    // Deleted rows are skipped because their fields cannot be read. row is
                    // compared with the boxed int in column 4, and only the first matching row is
                    // changed. If no row matches, nothing changes.
                    if (r.RowState == DataRowState.Deleted || !row.Equals(r[4])) continue;
                    r[0] = opt;
                    r[1] = desc;
                    r[2] = obsolete;
                    r[3] = variant;
                    // After an update the old name equals the current name.
                    r[5] = opt;
                    break;
                }
            }

        }

        /// <summary>
        /// Returns an empty string when no project is selected.
        /// </summary>
        public string CurrentProjectId 
        { 
            get { return _selProjectId;} 
        }

        /// <summary>
        /// Write-only. It sets only the shown combo value and does not assign _selProjectId itself.
        /// </summary>
        public string CurrentProjectName
        {
            set
            {
                string name = value;
                BarEditProject.EditValue = name;
            }
        }

        /// <summary>
        /// Returns false when the id is already marked. Neither this method nor RmvDuplicateRowId
        /// repaints the grid, so the red color changes on the next paint.
        /// </summary>
        public bool AddDupulicateRowId(int rowId)
        {
            if (!_duplicateOptionRowIds.ContainsKey(rowId))
            {
                _duplicateOptionRowIds.Add(rowId, rowId);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Returns whether the id was present before removal.
        /// </summary>
        public bool RmvDuplicateRowId(int rowId)
        {
            if (_duplicateOptionRowIds.ContainsKey(rowId))
            {
                _duplicateOptionRowIds.Remove(rowId);
                return true;
            }
            else
                return false;
        }
        public bool ContainsDuplicateRowId(int rowId)
        {
            return _duplicateOptionRowIds.ContainsKey(rowId);
        }

        /// <summary>
        /// Clears the items, the shown name and the grid data. The name map and _selProjectId are
        /// left as they were. The next SetOptionsToGrid builds a fresh table.
        /// </summary>
        public void ClearCombo()
        {
            CbxProject.Items.Clear();
            BarEditProject.EditValue = string.Empty;
            GridCtlOption.DataSource = null;
        }

        /// <summary>
        /// Raises the refresh event for the current id, even when it is empty.
        /// </summary>
        public void ExistOpt()
        {
            if (OptionRefreshEvent != null)
                OptionRefreshEvent(CurrentProjectId);
        }
        #endregion

        #region Assistant Methods

        /// <summary>
        /// Replaces any bound table with a new empty six-column table. The code then relies on the
        /// view having one column per table column, in the same order.
        /// </summary>
        private void InitGridColumns()
        {
            DataTable table = new DataTable();
            table.Columns.Add(_fieldNames[0], typeof(string));
            table.Columns.Add(_fieldNames[1], typeof(string));
            table.Columns.Add(_fieldNames[2], typeof(bool));
            table.Columns.Add(_fieldNames[3], typeof(bool));
            table.Columns.Add(_fieldNames[4], typeof(int));
            table.Columns.Add(_fieldNames[5], typeof(string));

            GridCtlOption.DataSource = table;

            // Points the first view column at the OptionHeaderName caption from LocalizerUtil's
            // localizer. It stays bound to table column 0 while that caption equals
            // _fieldNames[0].
            GridViewOption.Columns[0].FieldName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.OptionHeaderName);
            // The id and old-name columns stay in the data but are hidden.
            GridViewOption.Columns[4].Visible = false;
            GridViewOption.Columns[5].Visible = false;
        }


        /// <summary>
        /// Adds the grid's six columns to the given table, which must not already have columns with
        /// these names.
        /// </summary>
        private void InitOptionTable(DataTable dt)
        {
            //  Init columns
            dt.Columns.Add(_fieldNames[0], typeof(string));
            dt.Columns.Add(_fieldNames[1], typeof(string));
            dt.Columns.Add(_fieldNames[2], typeof(bool));
            dt.Columns.Add(_fieldNames[3], typeof(bool));
            dt.Columns.Add(_fieldNames[4], typeof(int));  //  Invisible column to identify rows for each options
            dt.Columns.Add(_fieldNames[5], typeof(string));  //  Invisible column to identify rows for labeling options
        }


        /// <summary>
        /// Each item takes its caption and image from the same index. The shortcuts shown match the
        /// keys GridViewOption_KeyDown handles.
        /// </summary>
        private ContextMenuStrip CreateCtxMenuStrip()
        {
            ContextMenuStrip ctxStrip = new ContextMenuStrip();

            //Create menu items and assign event handlers to their ItemClicked events...
            ToolStripMenuItem menuItemAddOption = new ToolStripMenuItem(_cxtMenuNames[0], 
                ImgCollOption.Images[0], AddOption_Click, 
                (Keys)((Keys.A | Keys.Shift | Keys.Control))) { ShowShortcutKeys = true };

            ToolStripMenuItem menuItemDelOption = new ToolStripMenuItem(_cxtMenuNames[1], 
                ImgCollOption.Images[1], DelOption_Click, Keys.Delete) { ShowShortcutKeys = true };

            ToolStripMenuItem menuItemCopyOption = new ToolStripMenuItem(_cxtMenuNames[2],
                ImgCollOption.Images[2], CopyOption_Click, 
                (Keys)((Keys.C | Keys.Control))) { ShowShortcutKeys = true };

            ToolStripMenuItem menuItemPasteOption = new ToolStripMenuItem(_cxtMenuNames[3],
                ImgCollOption.Images[3], PasteOption_Click, 
                (Keys)((Keys.V | Keys.Control))) { ShowShortcutKeys = true};

            ctxStrip.Items.Add(menuItemAddOption);
            ctxStrip.Items.Add(menuItemDelOption);
            ctxStrip.Items.Add(menuItemCopyOption);
            ctxStrip.Items.Add(menuItemPasteOption);

            return ctxStrip;
        }
        #endregion

        #region Events Handler
        private void GridViewOption_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the first (name) column is styled.
            if (e.Column.AbsoluteIndex != 0) return;

            int rowHandle = e.RowHandle;

            // Rows without an id, such as the new item row, give -1 and keep the default color.
            int rowId = RowId(rowHandle);
            if (rowId < 0) return;

            if (_duplicateOptionRowIds.ContainsKey(rowId))
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        private void CbxProject_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clicking the combo button with no projects loaded only writes a message to the
            // output.
            if (CbxProject.Items.Count <= 0)
            {
                string msg = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ProjctAddOptForbid);
                _app.AppendOutputTxt(msg);
            }
        }

        private void CbxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = sender as ComboBoxEdit;

            string name = cb.EditValue as string;
            if (string.IsNullOrEmpty(name)) return;

            // The id is cleared first. If no handler is attached to OptionRefreshEvent, or the
            // combo is empty, it stays empty and edits are blocked.
            _selProjectId = "";
            if (OptionRefreshEvent != null)
            {
                if (CbxProject.Items.Count <= 0) return;

                if (_projectNameToIdMap.ContainsKey(name))
                {
                    string id = _projectNameToIdMap[name];
                    _selProjectId = id;
                    // The host reloads the options before the bar buttons are enabled or disabled.
                    OptionRefreshEvent(id);
                    EnforceEnableButton(id);
                }
            }
        }

        /// <summary>
        /// For Keyboard shortcuts and select nonexist focus row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridViewOption_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes, Ctrl+Shift+A adds, and Ctrl+C and Ctrl+V copy and paste. The checks
            // are separate, but no key matches more than one of them.
            if (e.KeyCode == Keys.Delete)
            {
                RmvOptions();
            }

            if (e.Control && e.Shift && e.KeyCode == Keys.A)
            {
                AddOption(true);
            }

            if (e.Control)
            {
                switch(e.KeyCode)
                {
                    case Keys.C:
                        CopyOptions();
                        break;

                    case Keys.V:
                        PasteOptions();
                        break;
                }
            }
        }

        private void GridViewOption_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a double left click inside a row cell opens the edit dialog for that row; other
            // clicks are ignored.
            if (e.Button == MouseButtons.Left)
            {
                //Check double click for editing cell...
                if (e.Clicks > 1)
                {
                    GridView gv = sender as GridView;
                    GridHitInfo hitInfo = gv.CalcHitInfo(new Point(e.X, e.Y));

                    if (hitInfo.InRowCell)
                        AddOption(false, hitInfo.RowHandle);
                }
            }
        }

        /// <summary>
        /// Does not reload the options itself; it leaves the project list to the host.
        /// </summary>
        private void BarBtnRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (RefreshProjectsEvent != null)
            {
                RefreshProjectsEvent();
            }
        }

        private void BarBtnUpload_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void BarBtnAddOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddOption(true);
        }

        private void BarBtnRmvOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RmvOptions();
        }
        #endregion

        #region Context Menu Events Linked.
        /// <summary>
        /// Context menu items call the same methods as the bar buttons and keys.
        /// </summary>
        private void AddOption_Click(object sender, EventArgs e)
        {
            AddOption(true);
        }

        private void DelOption_Click(object sender, EventArgs e)
        {
            RmvOptions();
        }

        private void CopyOption_Click(object sender, EventArgs e)
        {
            CopyOptions();
        }

        private void PasteOption_Click(object sender, EventArgs e)
        {
            PasteOptions();
        }
        #endregion

        #region BarEdit Methods

        /// <summary>
        /// With IsAdd true the dialog opens empty. With IsAdd false, row is the handle of the row
        /// to edit. The guards run in order: empty shown name, empty project id, authorization,
        /// then read-only project.
        /// </summary>
        private void AddOption(bool IsAdd, int row = -1)
        {
            object obj = BarEditProject.EditValue;
            // A null shown value skips the message but still stops at the empty project id check.
            if (obj != null)
            {
                if (string.IsNullOrEmpty(obj.ToString()))
                {
                    _app.AppendOutputTxt(MenuStrings.ProjctSelNull);
                    return;
                }
            }

            string projectId = CurrentProjectId;
            if (string.IsNullOrEmpty(projectId)) return;

            if (!_app.EnabledByAuth("Edit Project", true))
                return;

            if (_app.IsReadOnlyProject(projectId)) return;

            List<object> debugInfo = new List<object>();
            DataRow drOld = null;
            // When editing, the row's current four values are handed to FrmOpt.
            if(row != -1)
            {
                drOld = GridViewOption.GetDataRow(row);
                debugInfo.Add(drOld[0]);
                debugInfo.Add(drOld[1]);
                debugInfo.Add(drOld[2]);
                debugInfo.Add(drOld[3]);
            }

            Point loc = this.PointToScreen(this.Location);
            FrmOpt fo = new FrmOpt(IsAdd, loc, debugInfo);
            // Anything but OK leaves the grid unchanged.
            if (fo.ShowDialog() == DialogResult.OK) 
            {
                DataTable table = GridCtlOption.DataSource as DataTable;
                if (table == null)
                {
                    InitGridColumns();
                    table = GridCtlOption.DataSource as DataTable;
                }

                // With no handler attached, the dialog's values are discarded.
                if (UpdateOptionEvent != null)
                {
                    int handler = 0;  //row number...
                    DataRow dr = null; 

                    if (IsAdd)
                    {
                        // This handle is for the position after the last row counted by the view.
                        handler = GridViewOption.GetRowHandle(GridViewOption.RowCount);
                        dr = table.NewRow();
                    }
                    else
                    {
                        // Editing writes straight into the bound row, so the grid shows the new
                        // values before the event is raised.
                        handler = row;
                        dr = GridViewOption.GetDataRow(handler);

                        //[5] is the old name column...
                        dr[5] = dr[0];
                    }

                    // GetDataRow gives null when the handle is not a data row.
                    if (dr == null) return;

                    // The id is read before dr[4] is set for a new row, so UpdateOptionEvent
                    // receives the row's existing id. When adding, the handle points past the last
                    // row and RowId may give -1.
                    int currentId = RowId(handler);
                    dr[0] = fo.Option;
                    dr[1] = fo.Desc;
                    dr[2] = fo.Obsolete;
                    dr[3] = fo.Variant;
                    // For example, with 3 rows in the view the new row gets id 3.
                    if (IsAdd) dr[4] = GridViewOption.RowCount;    //Invisible column to identify this row number...
                  
                   

                    // When editing, currentId is the row's unchanged hidden id.
                    UpdateOptionEvent(projectId, currentId, dr, IsAdd);
                }
            }
        }

        private void RmvOptions()
        {
            // An empty combo means no project list is loaded, so nothing is removed.
            if (CbxProject.Items.Count == 0) return;

            string projectId = CurrentProjectId;
            if (string.IsNullOrEmpty(projectId)) return;

            if (!_app.EnabledByAuth("Edit Project", true))
                return;

            if (_app.IsReadOnlyProject(projectId)) return;


            // Handles of all selected rows, in the view's order.
            int[] selRows = GridViewOption.GetSelectedRows();
            int selRowCount = selRows.Length;
            if (selRowCount == 0) return;

            List<string> removedOptions = new List<string>();

            GridColumn col = GridViewOption.Columns[0]; 

            //Even if handle all opetions we need the row id to handle the duplicated rows...
            for (int i = 0; i < selRowCount; i++)
            {
                int rowHandle = selRows[i];
                string name = GridViewOption.GetRowCellValue(rowHandle, col) as string;
                // Rows without a name, such as an unfilled new row, are not reported.
                if (string.IsNullOrEmpty(name)) continue;

                //Check uncommited rows and asleep rows before removals
                int rowId = RowId(rowHandle);
                // Duplicate-marked rows are not reported to the host, but DeleteSelectedRows below
                // still removes them from the view.
                bool removed = ContainsDuplicateRowId(rowId);
                if (removed) continue;
                removedOptions.Add(name);
            }
            // The event is raised even when the list is empty. It fires before the rows leave the
            // view, so handlers still see them in the grid.
            if (DeleteOptionEvent != null)
            {
                DeleteOptionEvent(CurrentProjectId, removedOptions);
            }

            //remove...
            GridViewOption.DeleteSelectedRows();
        }

        /// <summary>
        /// For sorting...
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        private int CompareOption(Option o1, Option o2)
        {
            // Ascending order by Id, using Id's own CompareTo.
            return o1.Id.CompareTo(o2.Id);
        }

       /// <summary>
       /// the row id is kept in each row as invisible column[4].
       /// </summary>
        private int RowId(int rowHandle)
        {
            // A handle that is not a data row gives null, and a row with no id gives DBNull. Both
            // map to -1.
            object val = GridViewOption.GetRowCellValue(rowHandle, GridViewOption.Columns[4]);
            if (val == null) return -1;
            else if (val is DBNull) return -1;
            else return (int)val;
        }

        /// <summary>
        /// One more than the highest row id in the table, so a new row never takes the id of a
        /// row that is still there. Deleted rows and rows without an id are passed over.
        /// </summary>
        private int NextRowId(DataTable table)
        {
            // For example, ids 0, 1 and 4 give 5, and an empty table gives 0.
            int next = 0;
            foreach (DataRow r in table.Rows)
                if (r.RowState != DataRowState.Deleted && !(r[4] is DBNull)) next = Math.Max(next, (int)r[4] + 1);
            return next;
        }

        private bool IsBooleanColumn(int colIdx)
        {
            // Columns 2 and 3 are the two bool-typed columns, obsolete and variant.
            if (colIdx == 2 || colIdx == 3)
            {
                return true;
            }
            else
                return false;
        }

        private void CopyOptions()
        {
            //Need to copy...
            int[] selRows = GridViewOption.GetSelectedRows();
            int selRowCount = selRows.Length;
            // With nothing selected, the previous copy and its project id are kept.
            if (selRowCount == 0) return;


            _copyDataTable.Clear();
            // There is no project check, so copying is allowed even in a read-only project.
            _copyProjectId = CurrentProjectId;

            for (int i = 0; i < selRowCount; i++)
            {
                int rowHandle = selRows[i];
                DataRow dr = GridViewOption.GetDataRow(rowHandle);

                //Check uncommited rows and asleep rows before copy
                int rowId = RowId(rowHandle);
                // Duplicate-marked rows are not copied.
                bool removed = ContainsDuplicateRowId(rowId);
                if (removed) continue;

                // Id -1 and an empty old name mark copied rows; PasteOptions assigns new ids.
                _copyDataTable.Rows.Add(
                    dr[0],
                    dr[1],
                    dr[2],
                    dr[3],
                    -1,
                    ""
                    );
            }
        }

        private void PasteOptions()
        {
            string projectId = CurrentProjectId;
            if (string.IsNullOrEmpty(projectId)) return;

            if (!_app.EnabledByAuth("Edit Project", true))
                return;

            if (_app.IsReadOnlyProject(projectId)) return;

            // Pasting back into the source project is refused. For example, copying in P1 and
            // pasting in P1 shows the error, while pasting in P2 proceeds.
            if (projectId.Equals(_copyProjectId))
            {
                XtraMessageBox.Show(_err.Content, _c, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //This table only need setup the ID mannually(incremently...)
            DataTable copyTable = new DataTable();
            // Collects only the rows actually pasted, for the host.
            InitOptionTable(copyTable);

            // //Get the names of options in the GridView and make sure the options are
            // pasted into 'this' grid view has unique names.
            Dictionary<string, int> gridPathDic = new Dictionary<string, int>();
            DataTable table = GridCtlOption.DataSource as DataTable;
            if (table == null)
            {
                InitGridColumns();
                table = GridCtlOption.DataSource as DataTable;
            }
            // New row ids continue after the highest row id in the grid table. If the highest id
            // is 2 the first pasted option gets id 3 and the next gets 4.
            int maxRowId = NextRowId(table) - 1;
            // The names are read from the table, so rows the find panel hides are counted too.
            foreach (DataRow gridRow in table.Rows)
            {
                // Deleted rows are skipped because their fields cannot be read.
                if (gridRow.RowState == DataRowState.Deleted) continue;
                string opt = gridRow[0] as string;
                if (!string.IsNullOrEmpty(opt))
                {
                    if (!gridPathDic.ContainsKey(opt))
                    {
                        gridPathDic.Add(opt, 0);
                    }
                }
            }

            int rowCount = _copyDataTable.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = _copyDataTable.Rows[i];
                string opt = (string)dr[0];
                // Names are matched with the dictionary's default, case-sensitive comparer. For
                // example, with "A" and "B" in the grid and "B" and "C" copied, only "C" is
                // pasted.
                if (gridPathDic.ContainsKey(opt))
                {
                    continue;
                }

                // Ids count up from the table's highest id, so pasted rows never reuse an existing
                // id.
                maxRowId++;

                copyTable.Rows.Add(
                    dr[0],
                    dr[1],
                    dr[2],
                    dr[3],
                    maxRowId,
                    dr[5]
                    );

                // Each pasted row goes into the grid table at once, with the same id as the copy
                // sent to the host.
                table.Rows.Add(
                    dr[0],
                    dr[1],
                    dr[2],
                    dr[3],
                    maxRowId,
                    dr[5]
                    );
            }

            GridCtlOption.DataSource = table;

            if (PasteOptionEvent != null)
            {
                // The host receives only the newly pasted rows, not the whole grid.
                PasteOptionEvent(projectId, copyTable);
            }
        }

        
        #endregion
        /// <summary>
        /// Affects only the add and remove bar buttons. The context menu and keys run their own
        /// checks in AddOption, RmvOptions and PasteOptions.
        /// </summary>
        private void EnforceEnableButton( string projectId)
        {
            bool isEditable = true;

            //property is writeable
            if (!_app.EnabledByAuth("Edit Project", true))
                isEditable = false;

            if (_app.IsReadOnlyProject(projectId))
                isEditable = false;

            BarBtnAddOption.Enabled = isEditable;
            BarBtnRmvOption.Enabled = isEditable;
        }
    }
}
