/*
 * Shows the options of one selected project in a grid and lets the user add, edit, delete, copy
 * and paste them, but persists nothing itself: each action raises an event carrying the project id
 * and the affected rows, and the host writes results back through SetOptionsToGrid or
 * UpdateOptToGrid. Localize must run first, because it stores the app object used by every
 * permission check and fills the name lists from which the grid table, the copy buffer and the
 * context menu are built. LoadProjects fills the project combo, and the id of the chosen project
 * in _selProjectId gates every edit action. Rows are identified by a hidden integer row id in
 * column 4, not by grid row handle; row ids marked as duplicates are painted red and left out of
 * delete and copy.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Localization;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    [Localizable(true)]
    public partial class PnlOption : DevExpress.XtraEditors.XtraUserControl
    {
        #region Delegate
        /// <summary>
        /// Asks the host to reload the options of the given project id.
        /// </summary>
        public delegate void RefreshHandler(string projectId);
        /// <summary>
        /// rowId is the hidden row id from column 4; for an add, dr comes from DataTable.NewRow and
        /// is not put into the table here.
        /// </summary>
        public delegate void UpdateOptionHandler(string projectId, int rowId, DataRow dr, bool IsAdd);
        /// <summary>
        /// The list holds option names from column 0, not row ids.
        /// </summary>
        public delegate void DeleteOptionHandler(string projectId, List<string> options);
        /// <summary>
        /// dt holds only the rows actually pasted, in the same six-column layout as the grid table.
        /// </summary>
        public delegate void PasteOptionHandler(string projectId, DataTable dt);
        public delegate void RefreshProjectsHandler();

        #endregion
        #region Events
        /// <summary>
        /// Raised by AddOption only after the dialog returns OK; AddOption does not add the new row
        /// to the grid table itself.
        /// </summary>
        public event UpdateOptionHandler UpdateOptionEvent;
        /// <summary>
        /// Raised by RmvOptions before the selected rows are removed from the grid.
        /// </summary>
        public event DeleteOptionHandler DeleteOptionEvent;
        /// <summary>
        /// Raised by PasteOptions after the new rows have been appended to the grid table.
        /// </summary>
        public event PasteOptionHandler PasteOptionEvent;
        /// <summary>
        /// Raised when the combo switches to a known project and by ExistOpt.
        /// </summary>
        public event RefreshHandler OptionRefreshEvent;
        /// <summary>
        /// Raised only by the refresh bar button.
        /// </summary>
        public event RefreshProjectsHandler RefreshProjectsEvent;
        #endregion
        #region Fields
        /// <summary>
        /// 옵션을 현재 프로젝트에 추가할 수 있도록 합니다.
        /// </summary>
        private IApp _app = null;
        /// <summary>
        /// Its Content is the message shown when pasting into the project the options were copied
        /// from.
        /// </summary>
        private LocMenu _err;
        /// <summary>
        /// Caption of that same message box.
        /// </summary>
        private string _c;

        /// <summary>
        /// key = 프로젝트 이름, value = 프로젝트 Id
        /// </summary>
        /// 
        private Dictionary<string, string> _projectNameToIdMap = 
            new Dictionary<string, string>();

        /// <summary>
        /// 중복된 옵션의 RowId의 모음
        /// </summary>
        private Dictionary<int, int> _duplicateOptionRowIds =
            new Dictionary<int, int>();

        /// <summary>
        /// 옵션 복사를 하기위한 데이터 테이블.
        /// 원래 DataBinding 소스는 DataTable이지만,
        /// ctrl+c -> ctrl +v 작업의 일부를 실행할 때, DataTable이 의도하지 않게 변질되는 것을 피하기 위해
        /// 자료형이 다른 별도의 DataTable 인스턴스를 생성해 사용함.
        /// </summary>
        private DataTable _copyDataTable =
            new DataTable();

        /// <summary>
        /// Column names of the six-column option table, in order: name, description, two bool
        /// flags, hidden row id, hidden previous name. Filled by Localize; InitGridColumns and
        /// InitOptionTable index it up to 5, so it must be filled before either runs.
        /// </summary>
        private List<string> _fieldNames =
            new List<string>();

        /// <summary>
        /// 0 = 추가, 1 = 삭제, 2 = 복사, 3 = 붙이기 
        /// </summary>
        private List<string> _cxtMenuNames =
            new List<string>();

        /// <summary>
        /// 옵션을 복사할 프로젝트의 Id
        /// </summary>
        private string _copyProjectId = "";

        /// <summary>
        /// 현재 선택한 프로젝트의 Id
        /// </summary>
        private string _selProjectId = "";

        #endregion
        #region Constructor
        public PnlOption()
        {
            InitializeComponent();

            // Lets delete and copy act on several rows at once through GetSelectedRows.
            GridViewOption.OptionsSelection.MultiSelect = true;
            // The find panel can hide rows, so code that must see every row reads the DataTable
            // rather than the visible rows.
            GridViewOption.OptionsFind.AlwaysVisible = true;

            CbxProject.SelectedIndexChanged += CbxProject_SelectedIndexChanged;
            CbxProject.ButtonClick += CbxProject_ButtonClick;

            GridViewOption.KeyDown += GridViewOption_KeyDown;
            GridViewOption.MouseDown += GridViewOption_MouseDown;
            GridViewOption.RowCellStyle += GridViewOption_RowCellStyle;
        }
        #endregion
        #region Interfaces
        /// <summary>
        /// The order of steps matters: the six field names are added before InitGridColumns and
        /// InitOptionTable read them, and the four menu names are added before CreateCtxMenuStrip
        /// reads them by index 0 to 3.
        /// </summary>
        public void Localize(IApp app)
        {
            _app = app;
            MenuLocalizer ml = app.Localizer;

            LocMenu lm = ml.GetMenu(MenuStrings.Caption_202);
            _fieldNames.Add(lm.Caption);

            lm = ml.GetMenu(MenuStrings.Caption_207);
            _fieldNames.Add(lm.Caption);

            lm = ml.GetMenu(MenuStrings.Caption_209);
            _fieldNames.Add(lm.Caption);

            lm = ml.GetMenu(MenuStrings.Caption_242);
            _fieldNames.Add(lm.Caption);

            // The last two column names are fixed, not localized: hidden row id and hidden
            // previous name.
            _fieldNames.Add("ID");
            _fieldNames.Add("Old Name");

            // Binds a new empty table, replacing any earlier data source.
            InitGridColumns();
            // Gives the copy buffer the same layout, so copied rows can be added by position.
            InitOptionTable(_copyDataTable);

            lm = ml.GetMenu(MenuStrings.Caption_245);
            _cxtMenuNames.Add(lm.Caption);

            lm = ml.GetMenu(MenuStrings.Caption_246);
            _cxtMenuNames.Add(lm.Caption);

            lm = ml.GetMenu(MenuStrings.Caption_243);
            _cxtMenuNames.Add(lm.Caption);

            lm = ml.GetMenu(MenuStrings.Caption_244);
            _cxtMenuNames.Add(lm.Caption);

            _err = ml.GetMenu(MenuStrings.Warning_1234);
            _c = ml.GetCaption(MenuStrings.Caption_257);

            BarEditProject.Caption =
                ml.GetCaption(MenuStrings.Caption_270);

            // The same menu offers add, delete, copy and paste with the keyboard shortcuts also
            // handled in GridViewOption_KeyDown.
            GridViewOption.GridControl.ContextMenuStrip =
                CreateCtxMenuStrip();
        }

        /// <summary>
        /// A null or empty map leaves the combo, map and selection unchanged. The name now in the
        /// combo is kept if the new map still has it; otherwise currSelProjectName is used.
        /// Example: combo shows "A", map holds "B" and "C", currSelProjectName is "C": combo
        /// becomes "C" and _selProjectId the id of "C". If neither name is in the map,
        /// _selProjectId stays empty.
        /// </summary>
        public void LoadProjects
            (Dictionary<string, string> projectNameToIdMap, string currSelProjectName)
        {
            if (projectNameToIdMap == null) return;
            if (projectNameToIdMap.Count == 0) return;

            string lCurrProjectName = BarEditProject.EditValue as string;
            //현재 선택되어있는 프로젝트 이름. 이걸 그대로 유지해야 함.

            if (string.IsNullOrEmpty(lCurrProjectName) || !projectNameToIdMap.ContainsKey(lCurrProjectName)) lCurrProjectName = currSelProjectName;

            // Stores the caller's dictionary reference, not a copy.
            this._projectNameToIdMap = projectNameToIdMap;
            CbxProject.Items.Clear();
            foreach (string keyName in _projectNameToIdMap.Keys)
            {
                CbxProject.Items.Add(keyName);
            }

            // Cleared first so an id from the previous map never survives when the kept name is
            // missing.
            _selProjectId = "";
            if (_projectNameToIdMap.ContainsKey(lCurrProjectName))
            {
                _selProjectId = _projectNameToIdMap[lCurrProjectName];
                BarEditProject.EditValue = lCurrProjectName;
                // Re-evaluates the add and remove buttons for the newly selected project.
                EnforceEnableButton(_selProjectId);
            }            
        }
        /// <summary>
        /// Sorts the caller's list in place, then gives each row its sorted index as row id, so at
        /// load time row ids 0..n-1 match the table's row positions. Example: options "B","A"
        /// become rows ("A",…,0,"A") and ("B",…,1,"B"). The existing bound table is reused, or a
        /// new one is built if none is bound.
        /// </summary>
        public void SetOptionsToGrid(List<Option> options)
        {
            options.Sort(CompareOption);

            DataTable dt = GridCtlOption.DataSource as DataTable;
            if(dt == null)
            {
                InitGridColumns();
                dt = GridCtlOption.DataSource as DataTable;
            }
            // Only rows are removed; _duplicateOptionRowIds is left as is, so its marks apply to
            // the row ids 0..n-1 of the new rows.
            dt.Clear();
            int count = options.Count;

            for (int i = 0; i < count; i++)
            {
                Option lOption = options[i];
                dt.Rows.Add(new object[] { 
                    lOption.Id,
                    lOption.Description, 
                    lOption.Obsolute,
                    lOption.Variant,
                    i,
                    lOption.Id  //이름 변경된 옵션 이름 갱신을 위한 변수.                    
                });
            }
            GridCtlOption.DataSource = dt;
        }
        
        /// <summary>
        /// For an add, the values go into the grid's new item row, only when the handle after the
        /// last data row is that new item row. For an edit, the first non-deleted row whose row id
        /// equals row is overwritten and the rest are left alone; if none matches, nothing changes.
        /// </summary>
        public void UpdateOptToGrid(string opt, string desc, bool obsolete, bool variant, int row, bool IsAdd)
        {
            if (IsAdd)
            {
                GridViewOption.AddNewRow();
                int newRow = GridViewOption.GetRowHandle(GridViewOption.DataRowCount);
                if (GridViewOption.IsNewItemRow(newRow))
                {
                    GridViewOption.SetRowCellValue(newRow, GridViewOption.Columns[0], opt);
                    GridViewOption.SetRowCellValue(newRow, GridViewOption.Columns[1], desc);
                    GridViewOption.SetRowCellValue(newRow, GridViewOption.Columns[2], obsolete);
                    GridViewOption.SetRowCellValue(newRow, GridViewOption.Columns[3], variant);
                    // The new row's id follows the highest row id in the grid table.
                    GridViewOption.SetRowCellValue(newRow, GridViewOption.Columns[4], NextRowId(GridCtlOption.DataSource as DataTable));
                    GridViewOption.SetRowCellValue(newRow, GridViewOption.Columns[5], opt);
                }
            }
            else
            {
                // The row whose row id matches row is updated.
                DataTable dt = GridCtlOption.DataSource as DataTable;
                if (dt == null)
                    return;
                foreach (DataRow r in dt.Rows)
                {
                    // row.Equals(r[4]) is true only for a boxed int of the same value, so a DBNull
                    // row id never matches.
                    if (r.RowState == DataRowState.Deleted || !row.Equals(r[4]))
                        continue;
                    r[0] = opt;
                    r[1] = desc;
                    r[2] = obsolete;
                    r[3] = variant;
                    // Column 5 is set to the new name, so after the update the previous-name
                    // column equals the current name.
                    r[5] = opt;
                    break;
                }
            }
        }
        
        /// <summary>
        /// 현재 프로젝트 Id를 받음.
        /// </summary>
        public string CurrentProjectId
        {
            // Empty until a project known to the map is selected.
            get { return _selProjectId; }
        }
        /// <summary>
        /// Only sets the combo text; _selProjectId is not changed here.
        /// </summary>
        public string CurrentProjectName
        {
            set
            {
                string projectName = value;
                BarEditProject.EditValue = projectName;
            }
        }

        /// <summary>
        /// 중복된 옵션을 저장해 두는 부분.
        /// rowId = 그리드 컨트롤의 RowHandle이 아니라, DataTable.Rows의 Indexer일 것.
        /// </summary>
        public bool AddDupulicateRowId(int rowId)
        {
            // The dictionary is used as a set with key equal to value; returns true only when the
            // id was newly added.
            if (!_duplicateOptionRowIds.ContainsKey(rowId))
            {
                _duplicateOptionRowIds.Add(rowId, rowId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 중복을 해제한 후, 리스트에서 제거합니다.
        /// rowId = 그리드 컨트롤의 RowHandle이 아니라, DataTable.Rows의 Indexer일 것.
        /// </summary>
        public bool RmvDuplicateRowId(int rowId)
        {
            // Returns false when the id was not marked.
            if (_duplicateOptionRowIds.ContainsKey(rowId))
            {
                _duplicateOptionRowIds.Remove(rowId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// rowId = 그리드 컨트롤의 RowHandle이 아니라, DataTable.Rows의 Indexer일 것.
        /// </summary>
        public bool ContainsDuplicateRowId(int rowId)
        {
            // Read by cell painting, delete and copy.
            return _duplicateOptionRowIds.ContainsKey(rowId);
        }
        public void ClearCombo()
        {
            // Unbinds the grid too; _selProjectId keeps its previous value, and SetOptionsToGrid
            // later rebuilds a table because none is bound.
            CbxProject.Items.Clear();
            BarEditProject.EditValue = string.Empty;

            GridCtlOption.DataSource = null;
        }

        public void ExistOpt()
        {
            // Raised even when CurrentProjectId is empty.
            if (OptionRefreshEvent != null) OptionRefreshEvent(CurrentProjectId);
        }
        #endregion
        #region PrivateFunctions
        /// <summary>
        /// Builds a fresh six-column table and binds it; the grid view then has columns at indexes
        /// 0 to 5, which the following lines rely on. Column 0's FieldName is reset from the global
        /// localizer using the same key Localize used for _fieldNames[0]. Columns 4 and 5 hold the
        /// row id and previous name and are hidden.
        /// </summary>
        private void InitGridColumns()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add(_fieldNames[0], typeof(string));
            dt.Columns.Add(_fieldNames[1], typeof(string));
            dt.Columns.Add(_fieldNames[2], typeof(bool));
            dt.Columns.Add(_fieldNames[3], typeof(bool));
            dt.Columns.Add(_fieldNames[4], typeof(int));
            dt.Columns.Add(_fieldNames[5], typeof(string));            
            GridCtlOption.DataSource = dt;

            GridViewOption.Columns[0].FieldName =
                LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Caption_202);
            GridViewOption.Columns[4].Visible = false;
            GridViewOption.Columns[5].Visible = false;
        }

        /// <summary>
        /// The table must have no columns yet, since DataTable rejects a second column with the
        /// same name.
        /// </summary>
        private void InitOptionTable(DataTable dt)
        {
            dt.Columns.Add(_fieldNames[0], typeof(string));
            dt.Columns.Add(_fieldNames[1], typeof(string));
            dt.Columns.Add(_fieldNames[2], typeof(bool));
            dt.Columns.Add(_fieldNames[3], typeof(bool));
            dt.Columns.Add(_fieldNames[4], typeof(int));
            dt.Columns.Add(_fieldNames[5], typeof(string));
        }

        /// <summary>
        /// Menu names at indexes 0 to 3 are add, delete, copy, paste, and ImgCollOption holds add,
        /// cancel, copy and paste images at the same indexes.
        /// </summary>
        private ContextMenuStrip CreateCtxMenuStrip()
        {
            ContextMenuStrip retVal = new ContextMenuStrip();

            ToolStripMenuItem itemAdd = new ToolStripMenuItem(
                _cxtMenuNames[0], ImgCollOption.Images[0], AddOption_Click,
                (Keys)(Keys.A | Keys.Shift | Keys.Control)) { ShowShortcutKeys = true };
            ToolStripMenuItem itemDel = new ToolStripMenuItem(
                _cxtMenuNames[1], ImgCollOption.Images[1], DelOption_Click,
                Keys.Delete) { ShowShortcutKeys = true };
            ToolStripMenuItem itemCopy = new ToolStripMenuItem(
                _cxtMenuNames[2], ImgCollOption.Images[2], CopyOption_Click,
                (Keys)(Keys.C | Keys.Control)) { ShowShortcutKeys = true };
            ToolStripMenuItem itemPaste = new ToolStripMenuItem(
                _cxtMenuNames[3], ImgCollOption.Images[3], PasteOption_Click,
                (Keys)(Keys.V | Keys.Control)) { ShowShortcutKeys = true };
            retVal.Items.Add(itemAdd);
            retVal.Items.Add(itemDel);
            retVal.Items.Add(itemCopy);
            retVal.Items.Add(itemPaste);
            return retVal;
        }
        #endregion
        #region Event
        /// <summary>
        /// Only the name column is painted; rows with no row id (RowId gives -1) are skipped, and
        /// marked duplicates get red text.
        /// </summary>
        private void GridViewOption_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.AbsoluteIndex != 0) return;
            int rowHandle = e.RowHandle;
            int rowId = RowId(rowHandle);

            if (rowId < 0) return;

            if (_duplicateOptionRowIds.ContainsKey(rowId))            
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }
        /// <summary>
        /// Prints a localized message when the project list is empty; _app is only set by Localize.
        /// </summary>
        private void CbxProject_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (CbxProject.Items.Count <= 0)
            {
                string message = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Message_1106);
                _app.AppendOutputTxt(message);
            }
        }

        /// <summary>
        /// _selProjectId is cleared first and set again only when a refresh handler is attached,
        /// the combo has items and the name is in the map. With no handler attached,
        /// CurrentProjectId becomes empty and add, delete and paste stop at their project id check.
        /// </summary>
        private void CbxProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cbxEdit = sender as DevExpress.XtraEditors.ComboBoxEdit;
            string editValue = cbxEdit.EditValue as string;
            if (string.IsNullOrEmpty(editValue)) return;

            _selProjectId = "";

            if (OptionRefreshEvent != null)
            {
                if (CbxProject.Items.Count <= 0) return;

                if (_projectNameToIdMap.ContainsKey(editValue))
                {
                    string id = _projectNameToIdMap[editValue];                    
                    _selProjectId = id;
                     
                    OptionRefreshEvent(id);
                    EnforceEnableButton(id);
                }
            }
        }
        
        /// <summary>
        /// Delete and Ctrl+Shift+A are checked independently of the Ctrl switch below; Ctrl+Shift+A
        /// also reaches that switch and leaves through its default branch.
        /// </summary>
        private void GridViewOption_KeyDown(object sender, KeyEventArgs e)
        {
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
                switch (e.KeyCode)
                {
                    case Keys.C:
                        CopyOptions();
                        break;
                    case Keys.V:
                        PasteOptions();
                        break;
                    default:
                        return;
                }
            }
        }
        /// <summary>
        /// A left double click on a data cell opens the edit dialog for that row; clicks on headers
        /// or empty space are ignored.
        /// </summary>
        private void GridViewOption_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks > 1)
                {
                    GridView view = sender as GridView;
                    GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
                    if (hitInfo.InRowCell) AddOption(false, hitInfo.RowHandle);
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

        private void BarBtnUpload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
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
        #region PrivateFunc
        /// <summary>
        /// Shared by add (IsAdd true, row -1) and edit (IsAdd false, row = clicked row handle).
        /// Guards run in order: empty combo text prints a message; no project id returns silently;
        /// any open live design shows a warning box; missing "Edit Project" permission or a
        /// read-only project returns. For an edit, the first four cells prefill the dialog.
        /// </summary>
        private void AddOption(bool IsAdd, int row = -1)
        {
            //컨트롤에 설정된 프로젝트 아이디를 받음.
            object nameObj = BarEditProject.EditValue;
            if(nameObj != null)
            {
                string name_ = nameObj.ToString();
                if (string.IsNullOrEmpty(name_))
                {
                    _app.AppendOutputTxt(MenuStrings.Message_1089);
                    return;
                }
            }

            string currProjectId = CurrentProjectId;
            if (string.IsNullOrEmpty(currProjectId)) return;

            // Any live design id blocks editing.
            List<string> ids = new List<string>(_app.Project.LiveDesignIds);
            if (ids.Count > 0)
            {
                string caption =
                            _app.Localizer.GetCaption(MenuStrings.Message_1059);
                string message =
                    _app.Localizer.GetCaption(MenuStrings.Message_1060);
                XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            if (!_app.EnabledByAuth("Edit Project", true))
                return;
            if (_app.IsReadOnlyProject(currProjectId))
                return;

            List<object> content = new List<object>();
            if(row != -1)
            {
                DataRow dr = GridViewOption.GetDataRow(row);
                content.Add(dr[0]);
                content.Add(dr[1]);
                content.Add(dr[2]);
                content.Add(dr[3]);                
            }
            
            Point lpt = PointToScreen(Location);
            // FrmOpt gets the mode, a screen point and the prefill values, empty for an add.
            FrmOpt lfrm = new FrmOpt(IsAdd, lpt, content);
            
            //만약 항목을 수정한다면 gridview의 datatable에도 변동을 줘야함 같은아이디 변경.
            if (lfrm.ShowDialog() == DialogResult.OK)
            {
                // The table is rebuilt if none is bound, so dr below always has the six-column
                // layout.
                DataTable dataTable = GridCtlOption.DataSource as DataTable;
                if(dataTable == null)
                {
                    InitGridColumns();
                    dataTable = GridCtlOption.DataSource as DataTable;
                }


                if (UpdateOptionEvent != null)
                {
                    int currentRow = 0;
                    DataRow dr = null;
                    // For an add, dr is a new detached row and its row id column is set to the
                    // grid's current row count.
                    if (IsAdd)
                    {
                        currentRow = GridViewOption.GetRowHandle(GridViewOption.RowCount);
                        dr = dataTable.NewRow();
                    }
                    else
                    {
                        currentRow = row;
                        dr = GridViewOption.GetDataRow(currentRow);
                        // The old name is saved into column 5 before column 0 is overwritten, so
                        // the handler sees both. Example: renaming "X" to "Y" gives dr[5]="X" and
                        // dr[0]="Y". The edit writes into the bound row, so the grid shows it at
                        // once.
                        dr[5] = dr[0];
                    }
                    // GetDataRow gives null when the handle does not map to a data row.
                    if (dr == null) return;

                    int rowId = RowId(currentRow);

                    dr[0] = lfrm.Option;
                    dr[1] = lfrm.Desc;
                    dr[2] = lfrm.Obsolete;
                    dr[3] = lfrm.Variant;
                    if (IsAdd) dr[4] = GridViewOption.RowCount;

                    UpdateOptionEvent(currProjectId, rowId, dr, IsAdd);
                }
            }
        }
        /// <summary>
        /// Guards mirror AddOption without the live design check. Names of the selected rows are
        /// collected for the handler, leaving out empty names and rows marked as duplicates, and
        /// then the selected rows are removed from the grid.
        /// </summary>
        private void RmvOptions()
        {
            if (CbxProject.Items.Count == 0) return;
            string currProjectId = CurrentProjectId;
            if (string.IsNullOrEmpty(currProjectId)) return;

            if (!_app.EnabledByAuth("Edit Project", true))
                return;
            if (_app.IsReadOnlyProject(currProjectId))
                return;

            // Row handles of the selected rows, not table indexes.
            int[] rows = GridViewOption.GetSelectedRows();
            int count = rows.Length;

            if (count == 0) return;
            //아이디로 하는게아니라 옵션이름으로 하게 바껴서 리스트에
            //아이디들이 아니라 이름들을 처음에 불러올때 담아서
            //리스트에있는거로 체크하기 
            List<string> Options = new List<string>();
            GridColumn gridColumn = GridViewOption.Columns[0];

            for (int i = 0; i < count; i++)
            {
                int rowHandle = rows[i];
                string name = GridViewOption.GetRowCellValue(rowHandle, gridColumn) as string;
                if (string.IsNullOrEmpty(name)) continue;
                int rowId = RowId(rowHandle);
                bool contains = ContainsDuplicateRowId(rowId);
                if (contains) continue;
                Options.Add(name);
            }
            if (DeleteOptionEvent != null)
            {
                DeleteOptionEvent(CurrentProjectId, Options);
            }

            GridViewOption.DeleteSelectedRows();
        }

        /// <summary>
        /// option의 string 부분으로 오름차순 정렬합니다.
        /// </summary>
        private int CompareOption(Option o1, Option o2)
        {            
            // string.CompareTo uses culture-sensitive comparison, ascending.
            return o1.Id.CompareTo(o2.Id);
        }

        /// <summary>
        /// 그리드 컨트롤에 있는 값을 기반으로 Id값을 가져옴.
        /// </summary>
        private int RowId(int rowHandle)
        {
            // Column 4 is the hidden row id; null, when the handle has no row, and DBNull both
            // give -1.
            object val = GridViewOption.GetRowCellValue(rowHandle, GridViewOption.Columns[4]);
            if (val == null) return -1;
            if (val is DBNull) return -1;
            // Unboxing works because InitGridColumns declares column 4 as int.
            return (int)val;
        }

        /// <summary>
        /// One more than the highest row id in the table, so a new row never takes the id of a
        /// row that is still there. Deleted rows and rows without an id are passed over.
        /// </summary>
        private int NextRowId(DataTable table)
        {
            // Example: row ids 0, 1 and 4 give 5; an empty table gives 0.
            int next = 0;
            foreach (DataRow r in table.Rows)
                if (r.RowState != DataRowState.Deleted && !(r[4] is DBNull)) next = Math.Max(next, (int)r[4] + 1);
            return next;
        }

        private bool IsBooleanColumn(int colIdx)
        {
            // Indexes 2 and 3 are the two bool columns of the six-column layout.
            if (colIdx == 2 || colIdx == 3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The buffer is cleared and the source project id recorded before any row is checked, so a
        /// selection of only marked duplicates leaves an empty buffer. Copied rows get row id -1
        /// and an empty previous name; paste assigns new row ids.
        /// </summary>
        private void CopyOptions()
        {
            int[] rows = GridViewOption.GetSelectedRows();
            int count = rows.Length;
            if (count == 0) return;

            _copyDataTable.Clear();
            _copyProjectId = CurrentProjectId;
            for(int i = 0; i < count; i++)
            {
                int rowHandle = rows[i];
                DataRow dr = GridViewOption.GetDataRow(rowHandle);
                int rowId = RowId(rowHandle);
                bool contains = ContainsDuplicateRowId(rowId);
                if (contains) continue;

                _copyDataTable.Rows.Add(new object[]
                { dr[0], dr[1], dr[2], dr[3], -1,""});
            }
        }

        /// <summary>
        /// Guards mirror RmvOptions; pasting into the project the buffer came from shows an error
        /// instead. Otherwise buffer rows whose name is not already in the grid table are appended
        /// both to the grid table and to dt, and dt is passed to the handler. An empty buffer still
        /// raises the event with an empty dt.
        /// </summary>
        private void PasteOptions()
        {
            string currProjectId = CurrentProjectId;
            if (string.IsNullOrEmpty(currProjectId)) return;

            if (!_app.EnabledByAuth("Edit Project", true))
                return;
            if (_app.IsReadOnlyProject(currProjectId))
                return;

            string copyProjectId = _copyProjectId;
            
            //같은 프로젝트 내에서 붙여넣기 차단
            if (currProjectId.Equals(_copyProjectId))
            {
                // Both strings were read once in Localize.
                XtraMessageBox.Show(_err.Content, _c,MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DataTable dt = new DataTable();
                InitOptionTable(dt);

                //복사를 시도할 때 (붙여넣기 직전) 현재 프로젝트에 있는 옵션의 Dictionary
                Dictionary<string, int> existOpts = new Dictionary<string, int>();
                var dataSource = GridCtlOption.DataSource as DataTable;
                if (dataSource == null)
                {
                    InitGridColumns();
                    dataSource = GridCtlOption.DataSource as DataTable;
                }
                // New row ids continue after the highest row id in the grid table. For example,
                // with ids up to 4, maxRow starts at 4, and two pasted rows get ids 5 and 6.
                int maxRow = NextRowId(dataSource) - 1;

                // Builds the set of names already in the grid table before pasting, so duplicates
                // are checked against every row, also those the find panel hides, before any new
                // row is added.
                foreach (DataRow gridRow in dataSource.Rows)
                {
                    if (gridRow.RowState == DataRowState.Deleted) continue;
                    string name = gridRow[0] as string;
                    if (!string.IsNullOrEmpty(name))
                    {
                        if (!existOpts.ContainsKey(name))
                        {
                            existOpts.Add(name, 0);
                        }
                    }
                }
                int count = _copyDataTable.Rows.Count;

                for (int i = 0; i < count; i++)
                {
                    DataRow dr = _copyDataTable.Rows[i];
                    // Names are compared exactly, since existOpts uses the default string
                    // comparer.
                    string nameFld = (string)dr[0];

                    if (existOpts.ContainsKey(nameFld)) continue;

                    maxRow++;
                    dt.Rows.Add(new object[]
                    { dr[0], dr[1], dr[2], dr[3], maxRow,dr[5] });
                    dataSource.Rows.Add(new object[]
                    { dr[0], dr[1], dr[2], dr[3], maxRow, dr[5] });
                }

                // Rebinding the same table refreshes the grid with the appended rows.
                GridCtlOption.DataSource = dataSource;

                if (PasteOptionEvent != null)
                {
                    PasteOptionEvent(currProjectId, dt);
                }
            }
        }

        /// <summary>
        /// isTotalRO ends true only when the user has "Edit Project" permission and the project is
        /// not read-only, and that value becomes the enabled state of the add and remove buttons;
        /// other buttons are untouched.
        /// </summary>
        private void EnforceEnableButton(string projectId)
        {
            bool isTotalRO = true;
            if (!_app.EnabledByAuth("Edit Project", true)) isTotalRO = false;
            if (_app.IsReadOnlyProject(projectId)) isTotalRO = false;            
            
            BarBtnAddOption.Enabled = isTotalRO;
            BarBtnRmvOption.Enabled = isTotalRO;
        }
        #endregion
    }
}
