/*
 * Lets a user browse the revision history of library parts of one chosen type and compare each
 * part's latest data with its earlier revisions. Choosing a type in PartTypeComboBox sets
 * _partType and the per-type cache _lift. Search then loads the type's revision map into _revs and
 * fills the checkable part list (gridControl) from _lift's page cache. Checking parts and clicking
 * labelSearch, or double-clicking a row, loads _latestlis and _revisionlis for those ids and
 * builds the upper grid (gcData). Clicking a gcData row fills the lower grid (gcRevisionDtl) with
 * one row per stored revision, and clicking a revision row shows that snapshot in detailTree
 * inside PropertyPanel. The caches must be filled in that order, because each later step looks up
 * ids that the step before it stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignMain.Gui.Editor.Library.Data;
using CircuitDesignMain.Gui.Editor.Library.UI.RevisionUI;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Gui.Library.Event;
using LocalizationPackage;
using Lemonade;
using Localization;
using NetDataPkg;
using NetDataAccess;
using NetDataPkg.LibBaseData;
using ProjectSystem;

namespace CircuitDesignMain.Gui.Editor.Library.UC
{
    [Localizable(true)]
    public partial class ucRevision : XtraUserControl
    {
        public delegate void MyEventHandler(object sender, bool isRevision);
        /// <summary>
        /// Value type of _treeCmds; each entry takes a tree node.
        /// </summary>
        private delegate void OnChecked(TreeListNode tln);

        /// <summary>
        /// Set from the constructor's IApp with an 'as' cast, so it is null when the caller passes
        /// another IApp type. Its LibraryManager.Attr supplies the captions, visibility and
        /// alignment applied to every grid.
        /// </summary>
        private AboveApp _app;
        private List<TreeList> _trees;
        private Dictionary<string, OnChecked> _treeCmds;
        /// <summary>
        /// Revision records keyed by library id, replaced on every Search. Its keys are the ids
        /// listed in the part grid, and its values drive which rows DataTableExceptWire and
        /// DataTableWithWire produce and whether a part counts as deleted.
        /// </summary>
        private Dictionary<string, Revision> _revs;
        /// <summary>
        /// Latest library info by library id, for the ids last passed to SetLibraryData.
        /// GetLibraryInfo and the gcData table builders look here first.
        /// </summary>
        private Dictionary<string, LibraryInfo> _latestlis;
        /// <summary>
        /// For each library id, a map from revision number to the LibraryInfo snapshot saved at
        /// that revision. It is the fallback when an id has no latest entry, and the source of
        /// every gcRevisionDtl row.
        /// </summary>
        private Dictionary<string, Dictionary<int, LibraryInfo>> _revisionlis;
        /// <summary>
        /// Cavity ids gathered by SetCavityDetailEnabled, which SetCavityDetailInfo later reads to
        /// load cavity revisions.
        /// </summary>
        private List<string> _cavityIds;
        /// <summary>
        /// Cavity revision records and cavity snapshots loaded by SetCavityDetailInfo and handed
        /// together to the cavity detail dialog.
        /// </summary>
        private Dictionary<string, Revision> _cavityRevs;
        private Dictionary<string, CavityData> _cavities;
        /// <summary>
        /// User records by Id, loaded once in Init. They turn a history's user id into the display
        /// name shown in the EditUser column.
        /// </summary>
        private Dictionary<string, SzUser> _users;
        private RepositoryItemCheckEdit Rice;
        private MenuLocalizer _loc;
        /// <summary>
        /// Combo text captured when the selection changes. It chooses the wire or non-wire column
        /// layout in SetLibraryData and enables the Housing-only connect menu items.
        /// </summary>
        private string _partType;
        /// <summary>
        /// Localized Update and Delete captions written into the OperationStatus column of revision
        /// rows.
        /// </summary>
        private string _uptType;
        private string _delType;
        /// <summary>
        /// Focused row handles recorded by the two KeyUp handlers. Both start at -1, meaning no row
        /// has been visited yet.
        /// </summary>
        private int _prevRowHandle;
        private int _detailPrevRowHandle;
        /// <summary>
        /// Running count shared between the phases of gridView_CustomSummaryCalculate.
        /// </summary>
        private int _selectionCount;
        /// <summary>
        /// Paging state. _maxPage is the revision count divided by 1000 with integer division, and
        /// the page label shows _page over _maxPage + 1.
        /// </summary>
        private int _maxPage;
        private int _page;
        /// <summary>
        /// One cache per part type name, holding that type's part list by page in
        /// LibraryInfoForPage.
        /// </summary>
        private Dictionary<string, LibraryInfoForType> _libraryInfoForType;
        /// <summary>
        /// Cache entry for the current part type, or null when the combo text is not a key of
        /// _libraryInfoForType. SetLibraryDataInGridControl does nothing while it is null.
        /// </summary>
        private LibraryInfoForType _lift;
        private ui_searchCondition _usc;

        /// <summary>
        /// Builds the controls first, because Init, InitEvent and InitComboBox attach handlers to
        /// them and fill them.
        /// </summary>
        public ucRevision(IApp app)
        {
            InitializeComponent();

            _app = app as ProjectSystem.AboveApp;

            // Paging starts on page 1 of a single page, so SetPageLabel shows "1 / 1" until a
            // count is known.
            _maxPage = 0;
            _page = 1;

            Tag = "Revision";

            _libraryInfoForType = new Dictionary<string, LibraryInfoForType>();

            // These keys must equal the combo item values set in InitComboBox, so that
            // PartTypeComboBox_SelectedIndexChanged can find a cache for every selectable type.
            _libraryInfoForType.Add("Device", new LibraryInfoForType());
            _libraryInfoForType.Add("Housing", new LibraryInfoForType());
            _libraryInfoForType.Add("Joint", new LibraryInfoForType());
            _libraryInfoForType.Add("Jig", new LibraryInfoForType());
            _libraryInfoForType.Add("Wire", new LibraryInfoForType());
            _libraryInfoForType.Add("Cable", new LibraryInfoForType());
            _libraryInfoForType.Add("Terminal", new LibraryInfoForType());
            _libraryInfoForType.Add("Seal", new LibraryInfoForType());
            _libraryInfoForType.Add("Tube", new LibraryInfoForType());
            _libraryInfoForType.Add("Tape", new LibraryInfoForType());
            _libraryInfoForType.Add("Clip", new LibraryInfoForType());
            _libraryInfoForType.Add("Element", new LibraryInfoForType());
            _libraryInfoForType.Add("Exterior", new LibraryInfoForType());
            _libraryInfoForType.Add("ETC", new LibraryInfoForType());

            // Init has to run before the handlers are wired, because it creates _loc and the
            // dictionaries that those handlers read.
            Init();
            InitEvent();
            InitComboBox();
        }

        [Browsable(true)]
        public event MyEventHandler myEvent;
        /// <summary>
        /// Shows the detail tree for gvData's focused row as latest data. It reads the row's
        /// RealId, resolves it through GetLibraryInfo (latest entry first, else the last revision
        /// snapshot), and passes the result to SetDetailTreeData. SetDetailTreeData returns at once
        /// while PropertyPanel is hidden.
        /// </summary>
        public void DataDetail()
        {
            var rowHandle = gvData.FocusedRowHandle;

            // A negative handle, meaning no focused row, falls back to the first row. For example,
            // right after binding the focus is -1, so row 0 is shown.
            if (rowHandle < 0)
                rowHandle = 0;

            // RealId exists only in tables built by DataTableExceptWire or DataTableWithWire. For
            // a deleted part it holds the revision key instead of the library's own Id.
            var dataIdObj = gvData.GetRowCellValue(rowHandle, gvData.Columns["RealId"]);
            // An empty grid yields null here, and the tree is left as it was.
            if (dataIdObj == null) return;

            var li = GetLibraryInfo(dataIdObj.ToString());
            if (li != null)
                SetDetailTreeData(li, dataIdObj.ToString(), true);
        }

        /// <summary>
        /// Prepares localization, empty caches, row-tracking state and the user lookup. It runs
        /// once, from the constructor.
        /// </summary>
        private void Init()
        {
            _loc = LocalizerUtil.GetMenuLocalizer();

            // Cached once so the revision table builders don't query the localizer for every row.
            _uptType = _loc.GetCaption(MenuStrings.Update);
            _delType = _loc.GetCaption(MenuStrings.Delete);

            _trees = new List<TreeList>();
            _treeCmds = new Dictionary<string, OnChecked>();

            // -1 makes the first Up key in either grid return early, because the KeyUp handlers
            // treat a value of 0 or less as already at the top.
            _prevRowHandle = -1;
            _detailPrevRowHandle = -1;
            Rice = new RepositoryItemCheckEdit();

            _latestlis = new Dictionary<string, LibraryInfo>();
            _revisionlis = new Dictionary<string, Dictionary<int, LibraryInfo>>();

            _revs = new Dictionary<string, Revision>();
            _users = new Dictionary<string, SzUser>();

            // Loads user records of the configured domain. A null result leaves _users empty, and
            // then every EditUser cell comes out as an empty string.
            var users = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.User, AccessConfigService.AccessConfiguration.Domain);
            if (users != null)
            {
                foreach (var user in users)
                {
                    // Keeps the first record for each Id, since Dictionary.Add would throw on a
                    // duplicate key.
                    if (_users.ContainsKey(user.Id)) continue;
                    _users.Add(user.Id, user);
                }
            }
        }
        /// <summary>
        /// Wires handlers that the designer setup doesn't, and hosts the search condition control.
        /// </summary>
        private void InitEvent()
        {
            // Right-click on the part list opens the select all and unselect all menu built in
            // gridView_MouseDown.
            gridView.MouseDown += gridView_MouseDown;

            // These decide which detail rows can be edited and which editor a numeric value cell
            // uses.
            detailTree.ShowingEditor += detailTree_ShowingEditor;
            detailTree.CustomNodeCellEdit += detailTree_CustomNodeCellEdit;

            _usc = new ui_searchCondition();
            // Added before docking, so the condition control fills searchConditionPanel.
            searchConditionPanel.Controls.Add(_usc);
            _usc.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// Replaces the combo items with a fixed list. Each item's Value and Description are the
        /// same, so the combo Text becomes a key of _libraryInfoForType. ImageIndex points into
        /// imgColl, which is set as the combo's SmallImages.
        /// </summary>
        private void InitComboBox()
        {
            PartTypeComboBox.Properties.Items.Clear();
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Device",       Description = "Device",       ImageIndex = 0 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Housing",      Description = "Housing",      ImageIndex = 1 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Wire",         Description = "Wire",         ImageIndex = 2 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Cable",        Description = "Cable",        ImageIndex = 14});
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Joint",        Description = "Joint",        ImageIndex = 3 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Jig",          Description = "Jig",          ImageIndex = 4 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Terminal",     Description = "Terminal",     ImageIndex = 5 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Seal",         Description = "Seal",         ImageIndex = 6 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Tube",         Description = "Tube",         ImageIndex = 7 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Tape",         Description = "Tape",         ImageIndex = 8 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Clip",         Description = "Clip",         ImageIndex = 9 });
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Exterior",     Description = "Exterior",     ImageIndex = 10});
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "Element",      Description = "Element",      ImageIndex = 15});
            PartTypeComboBox.Properties.Items.Add(new ImageComboBoxItem { Value = "ETC",          Description = "ETC",          ImageIndex = 11});

            // The text is cleared before SelectedIndexChanged is subscribed, so setup fires no
            // selection handler and _partType stays null until the user picks a type.
            PartTypeComboBox.Text = string.Empty;

            PartTypeComboBox.SelectedIndexChanged += PartTypeComboBox_SelectedIndexChanged;
            // Enter in the combo runs the same Search as the combo's Search button.
            PartTypeComboBox.KeyDown += PartTypeComboBox_KeyDown;
        }
        /// <summary>
        /// Clears the part list grid, its find text and its columns, so the next DataSource creates
        /// columns from the new table's schema.
        /// </summary>
        private void InitStandardData()
        {
            gridView.FindFilterText = string.Empty;
            gridView.Columns.Clear();
            gridControl.DataSource = null;
        }
        /// <summary>
        /// Clears both library grids and removes the handlers that SetLibraryData subscribes with
        /// plain +=. Both load paths call this before SetLibraryData, so each load ends with one
        /// subscription of each handler.
        /// </summary>
        private void InitLibraryData()
        {
            gvData.Columns.Clear();
            gvRevisionDtl.Columns.Clear();

            gcData.DataSource = null;
            gcRevisionDtl.DataSource = null;

            gvData.Invalidate();
            gvRevisionDtl.Invalidate();
            
            gvData.KeyUp -= gvData_KeyUp;
            gvData.MouseUp -= gvData_MouseUp;
            gvData.CustomColumnDisplayText -= gvData_CustomColumnDisplayText;

            gvRevisionDtl.KeyUp -= gvRevisionDtl_KeyUp;
            gvRevisionDtl.RowCellClick -= gvRevisionDtl_RowCellClick;
        }
        /// <summary>
        /// Fills the part list for the current type. A progress splash is shown while it works, and
        /// every return path closes it. The page cache of _lift decides which parts are listed, and
        /// the grid is then styled and given a checkbox count summary. It runs from Search, the
        /// page buttons and the page drop-down.
        /// </summary>
        private void SetLibraryDataInGridControl()
        {
            // Closes any splash already open before showing a new one, so only one progress form
            // is up at a time.
            if(SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);

            if (_lift == null)
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);
                return;
            }

            #region 마지막 페이지 임시 저장

            // Fetches the last-history library info for every id in _revs and stores it under page
            // key 1, replacing whatever that key held. For example, with three revision ids, key 1
            // ends up with three entries.
            var lastPage = 1;
            var ids      = GetIds();

            Dictionary<string, LibraryInfo> lastLis;
            if (ids.Count != 0)
            {
                lastLis = DBFindHelper.GetLastHistoryLibraryInfoFromRevisionDB(ids);

                if (!_lift.LibraryInfoForPage.ContainsKey(lastPage))
                    _lift.LibraryInfoForPage.Add(lastPage, new Dictionary<string, LibraryInfo>());

                _lift.LibraryInfoForPage[lastPage] = lastLis;
            }

            #endregion

            // Stops without touching the grids when the cache has no entry for _page. This method
            // writes only key 1, so other page numbers pass only if the cache already holds them.
            if (!_lift.LibraryInfoForPage.ContainsKey(_page))
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);
                return;
            }

            var dt = DataTable();

            // Rows are added from every cached page, not only from _page.
            foreach (int page in _lift.LibraryInfoForPage.Keys)
            {
                Dictionary<string, LibraryInfo> lis = _lift.LibraryInfoForPage[page];
                foreach (var pair in lis)
                {
                    // Entries without library info or LibBase cannot give a part or serial number,
                    // so they are skipped.
                    if (pair.Value == null) continue; 
                    if (pair.Value.LibBase == null) continue;

                    var key = pair.Key;
                    var lb = pair.Value.LibBase;

                    var lbPn = lb.PARTNo;
                    var lbSN = lb.SerialNo;

                    // A row is skipped only when both numbers are empty, or both are "-". A part
                    // numbered "-" with serial "A1" is still listed.
                    if (string.IsNullOrEmpty(lbPn) && string.IsNullOrEmpty(lbSN))
                        continue;

                    if (lbPn == "-" && lbSN == "-")
                        continue;

                    //행 추가
                    dt.Rows.Add(false, key, lbPn, lbSN);
                }
            }

            // The grid shows the table's DefaultView, so this sorts the part list by part number.
            if (dt != null)
                dt.DefaultView.Sort = CommonCol.PartNo;

            //그리드 데이터 바인딩
            InitStandardData();
            InitLibraryData();
            InitDetailTreeData();

            gridControl.DataSource = dt;
            // Runs after binding, because the grid creates its columns from the DataSource. Before
            // that, there is no CheckBox column to style.
            SetGridControlAttribute();

            GridStyleHelper.ColumnAttribute(gridControl, gridView,
                null,
                null,
                _app.LibraryManager.Attr.Caption,
                _app.LibraryManager.Attr.Editable,
                null
                );

            // Hooks the check editor so the footer count follows each click.
            UpdateSummaryItem();

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);

            // After a load, asks the app to reconnect when the network layer reports delay or
            // disconnection. It is skipped when _app is null.
            if (PersistentNetwork.DelayOrDisconnected)
            {
                if(_app != null)
                    _app.ReConnectOnMiddleware();
            }
        }
        /// <summary>
        /// Returns the latest info for an id, else the snapshot that enumerates last in its
        /// revision map, else null. DataDetail and SetData use it, so the same id resolves the same
        /// way in both.
        /// </summary>
        private LibraryInfo GetLibraryInfo(string libraryId)
        {
            LibraryInfo li = null;

            if (_latestlis.ContainsKey(libraryId))
            {
                li = _latestlis[libraryId];
            }
            else
            {
                var revLis = _revisionlis.ContainsKey(libraryId) ? _revisionlis[libraryId] : null;
                if (revLis != null)
                {
                    var revLiLast = revLis.Last();
                    var key = revLiLast.Key;

                    li = revLis.ContainsKey(key) ? revLis[key] : null;
                }
            }

            return li;
        }
        /// <summary>
        /// Loads latest and revision data for the given library ids, replacing both caches, then
        /// builds and binds gcData. The table layout depends on whether _partType is "Wire".
        /// Callers must run InitLibraryData first, because the KeyUp, MouseUp and display-text
        /// handlers are added here without being removed.
        /// </summary>
        private void SetLibraryData(List<string> libraryIds)
        {
            _latestlis = DBCommand.GetLibraryInfosByIds(libraryIds, Apps.DataViewer);
            _revisionlis = DBFindHelper.GetLibraryInfoFromRevisionDB(libraryIds);

            // Returns after the caches have been replaced. GetLibraryInfo and SetRevisionData then
            // read the new data even though gcData stays empty.
            if (_revs == null) return;
            if (_revs.Count == 0) return;

            DataTable dt = null;

            if (_partType == "Wire")
                dt = DataTableWithWire();
            else
                dt = DataTableExceptWire();

            if (dt != null)
                dt.DefaultView.Sort = CommonCol.PartNo;

            // BeginUpdate and EndUpdate around the rebind let the grid redraw once instead of on
            // each change.
            gcData.BeginUpdate();
            gcData.DataSource = dt;
            gcData.EndUpdate();

            GridStyleHelper.ColumnAttribute(gcData, gvData,
                _app.LibraryManager.Attr.Visible,
                _app.LibraryManager.Attr.Alignment,
                _app.LibraryManager.Attr.Caption,
                null,
                null
                );
            // Widths are set after ColumnAttribute, so these fixed pixel values are what the user
            // sees.
            SetGridColumnWidth();

            // Colors the PartNo cell from the Rev and Deleted columns, which both gcData table
            // layouts contain.
            gvData.RowCellStyle += gvData_RowCellStyle;

            gvData.KeyUp += gvData_KeyUp;
            gvData.MouseUp += gvData_MouseUp;
            gvData.CustomColumnDisplayText += gvData_CustomColumnDisplayText;
        }
        /// <summary>
        /// Fills gcRevisionDtl with the revision rows of one library id. The grid is cleared first,
        /// so an id missing from _revisionlis or _revs leaves it empty. The -= before each += keeps
        /// one subscription no matter how often rows are clicked.
        /// </summary>
        private void SetRevisionData(string libraryId)
        {
            gcRevisionDtl.DataSource = null;

            if (!_revisionlis.ContainsKey(libraryId)) return;
            if (!_revs.ContainsKey(libraryId)) return;

            DataTable dt             = null;
            var revmLi               = _revisionlis[libraryId];
            Revision rev             = _revs[libraryId];

            // The layout is chosen from the combo's current text, which
            // PartTypeComboBox_SelectedIndexChanged also copies into _partType.
            if (PartTypeComboBox.Text != "Wire")
                dt = DataTableExceptWireForRevision(revmLi, rev);

            if (PartTypeComboBox.Text == "Wire")
                dt = DataTableWithWireForRevision(revmLi, rev);

            gcRevisionDtl.DataSource = dt;

            GridStyleHelper.ColumnAttribute(gcRevisionDtl, gvRevisionDtl,
                _app.LibraryManager.Attr.Visible,
                _app.LibraryManager.Attr.Alignment,
                _app.LibraryManager.Attr.Caption,
                null,
                null
                );
            SetRevisionGridColumnWidth();

            gvRevisionDtl.RowCellClick -= gvRevisionDtl_RowCellClick;
            gvRevisionDtl.RowCellClick += gvRevisionDtl_RowCellClick;

            gvRevisionDtl.KeyUp -= gvRevisionDtl_KeyUp;
            gvRevisionDtl.KeyUp += gvRevisionDtl_KeyUp;

            gvRevisionDtl.CustomColumnDisplayText -= gvRevisionDtl_CustomColumnDisplayText;
            gvRevisionDtl.CustomColumnDisplayText += gvRevisionDtl_CustomColumnDisplayText;
        }

        /// <summary>
        /// Fixed pixel widths for gcData. Each column is checked first, because the wire and
        /// non-wire tables have different columns and indexing a missing column would return null.
        /// </summary>
        private void SetGridColumnWidth()
        {
            if (gvData.Columns.ColumnByFieldName(CommonCol.Obsolete) != null)
                gvData.Columns[CommonCol.Obsolete].Width = 60;

            if (gvData.Columns.ColumnByFieldName(CommonCol.SerialNo) != null) 
                gvData.Columns[CommonCol.SerialNo].Width = 100;

            if (gvData.Columns.ColumnByFieldName(CommonCol.PartNo) != null) 
                gvData.Columns[CommonCol.PartNo].Width = 220;

            if (gvData.Columns.ColumnByFieldName(CommonCol.SerialName) != null) 
                gvData.Columns[CommonCol.SerialName].Width = 80;

            if (gvData.Columns.ColumnByFieldName(CommonCol.PartName) != null) 
                gvData.Columns[CommonCol.PartName].Width = 70;

            if (gvData.Columns.ColumnByFieldName(CommonCol.Manufacturer) != null) 
                gvData.Columns[CommonCol.Manufacturer].Width = 80;

            if (gvData.Columns.ColumnByFieldName(CommonCol.CustomerNo) != null) 
                gvData.Columns[CommonCol.CustomerNo].Width = 100;

            if (gvData.Columns.ColumnByFieldName(CommonCol.Description) != null)
                gvData.Columns[CommonCol.Description].Width = 150;

            if (gvData.Columns.ColumnByFieldName(CommonCol.ETC) != null) 
                gvData.Columns[CommonCol.ETC].Width = 35;

            if (gvData.Columns.ColumnByFieldName(CommonCol.Material) != null)
                gvData.Columns[CommonCol.Material].Width = 90;

            if (gvData.Columns.ColumnByFieldName(CommonCol.CSA) != null) 
                gvData.Columns[CommonCol.CSA].Width = 90;

            if (gvData.Columns.ColumnByFieldName(CommonCol.Color) != null) 
                gvData.Columns[CommonCol.Color].Width = 90;

            if (gvData.Columns.ColumnByFieldName(CommonCol.Diameter) != null) 
                gvData.Columns[CommonCol.Diameter].Width = 90;

            if (gvData.Columns.ColumnByFieldName(CommonCol.OutsideDiameter) != null) 
                gvData.Columns[CommonCol.OutsideDiameter].Width = 90;
        }
        /// <summary>
        /// Same rule for the revision grid, which also carries the status, user, time and Id
        /// columns.
        /// </summary>
        private void SetRevisionGridColumnWidth()
        {
            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.Obsolete) != null)
                gvRevisionDtl.Columns[CommonCol.Obsolete].Width = 60;
                                                            
            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.SerialName) != null)
                gvRevisionDtl.Columns[CommonCol.SerialName].Width = 80;
                                                            
            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.SerialNo) != null)
                gvRevisionDtl.Columns[CommonCol.SerialNo].Width = 100;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.PartNo) != null)
                gvRevisionDtl.Columns[CommonCol.PartNo].Width = 220;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.CustomerNo) != null)
                gvRevisionDtl.Columns[CommonCol.CustomerNo].Width = 100;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.PartName) != null)
                gvRevisionDtl.Columns[CommonCol.PartName].Width = 70;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.Material) != null)
                gvRevisionDtl.Columns[CommonCol.Material].Width = 90;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.CSA) != null)
                gvRevisionDtl.Columns[CommonCol.CSA].Width = 90;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.Color) != null)
                gvRevisionDtl.Columns[CommonCol.Color].Width = 90;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.Diameter) != null)
                gvRevisionDtl.Columns[CommonCol.Diameter].Width = 90;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.OutsideDiameter) != null)
                gvRevisionDtl.Columns[CommonCol.OutsideDiameter].Width = 90;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.Manufacturer) != null)
                gvRevisionDtl.Columns[CommonCol.Manufacturer].Width = 80;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.Description) != null)
                gvRevisionDtl.Columns[CommonCol.Description].Width = 150;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.ETC) != null)
                gvRevisionDtl.Columns[CommonCol.ETC].Width = 35;

            if (gvRevisionDtl.Columns.ColumnByFieldName(Col.OperationStatus) != null)
                gvRevisionDtl.Columns[Col.OperationStatus].Width = 50;

            if (gvRevisionDtl.Columns.ColumnByFieldName(CommonCol.Id) != null)
                gvRevisionDtl.Columns[CommonCol.Id].Width = 50;

            if (gvRevisionDtl.Columns.ColumnByFieldName(Col.EditUser) != null)
                gvRevisionDtl.Columns[Col.EditUser].Width = 50;

            if (gvRevisionDtl.Columns.ColumnByFieldName(Col.EditTime) != null)
                gvRevisionDtl.Columns[Col.EditTime].Width = 130;
        }

        /// <summary>
        /// Copies the revision ids into a list in the order the dictionary enumerates them. The
        /// copy is sent to the revision database lookup.
        /// </summary>
        private List<string> GetIds()
        {
            var ids = new List<string>();
            foreach (var id in _revs.Keys)
            {
                ids.Add(id);
            }

            return ids;
        }
        /// <summary>
        /// Styles the part list after binding. It gives the CheckBox column a custom footer summary
        /// that counts checked rows, hides Id, and leaves CheckBox as the only editable column.
        /// Without a CheckBox column, for example after the DataSource was cleared, nothing is
        /// changed.
        /// </summary>
        private void SetGridControlAttribute()
        {
            var nIndex = gridView.Columns.IndexOf(gridView.Columns["CheckBox"]);
            if (nIndex == -1) return;

            //열 폭을 조정
            gridView.Columns["CheckBox"].Width = 40;

            //요약내용 삭제
            if (gridView.Columns["CheckBox"].Summary.Count != 0)
                gridView.Columns["CheckBox"].Summary.Clear();

            //요약내용을 다음 방식으로 계산된 선택된 그리드 컨트롤 Row 총합을 나타내는 요약 추가
            var itm = new GridColumnSummaryItem
            {
                SummaryType = DevExpress.Data.SummaryItemType.Custom,
                DisplayFormat = "{0} " + _loc.GetCaption(MenuStrings.Select)

            };
            // The handler is removed before it is added, so repeated loads do not count rows more
            // than once.
            gridView.Columns["CheckBox"].Summary.Add(itm);
            gridView.CustomSummaryCalculate -= gridView_CustomSummaryCalculate;
            gridView.CustomSummaryCalculate += gridView_CustomSummaryCalculate;

            // Views[0] is gridView, because it is the first view in gridControl's ViewCollection.
            foreach (GridColumn col in ((ColumnView)gridControl.Views[0]).Columns) 
            {
                if (col.FieldName == "Id") col.Visible = false;

                if (col.FieldName == "CheckBox")
                {
                    col.Caption = " ";
                    col.OptionsColumn.AllowEdit = true;
                    col.OptionsColumn.ReadOnly = false;
                }
                else if (col.FieldName == CommonCol.PartNo)
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsColumn.ReadOnly = true;
                }

                // Every column gets the same font for header and cells, with the last argument as
                // the GDI character set.
                col.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
                col.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
            }
        }
        /// <summary>
        /// Makes a checkbox click update the footer count at once. RealColumnEdit is the editor the
        /// grid actually uses for the bool column. The method returns when that editor is not a
        /// check edit.
        /// </summary>
        private void UpdateSummaryItem()
        {
            //요약 정보를 선택 카운트로 갱신하는 함수
            var nIndex = gridView.Columns.IndexOf(gridView.Columns["CheckBox"]);
            if (nIndex == -1) return;

            //CheckBox (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)
            var riCheckEdit = gridView.Columns["CheckBox"].RealColumnEdit
              as RepositoryItemCheckEdit;

            if (riCheckEdit == null) return;

            //EditValueChangedDelay 유효성 손실 방지
            riCheckEdit.EditValueChangedDelay = 1;
            riCheckEdit.EditValueChanged += (sender, e) =>
            {
                //편집 값을 셀로 업로드
                gridView.PostEditor();

                //요약 카운트 갱신
                gridView.UpdateSummary();
                gridView.UpdateTotalSummary();
            };
        }

        /// <summary>
        /// Unbinds the detail tree so no property rows from an earlier part stay visible.
        /// </summary>
        private void InitDetailTreeData()
        {
            if (detailTree != null)
            {
                detailTree.DataSource = null;
                detailTree.Refresh();
            }
        }
        /// <summary>
        /// Shows one revision snapshot in the detail tree. The Identity cell, built as
        /// "libraryId,revisionNumber" by the revision table builders, is split to find it. For
        /// example, "abc,3" loads _revisionlis["abc"][3], marked as not latest.
        /// </summary>
        private void SetRevisionDetailTree(int rowHandle)
        {
            int idIdx = gvRevisionDtl.Columns.IndexOf(gvRevisionDtl.Columns["Identity"]);
            if (idIdx == -1) return;

            var identityObj = gvRevisionDtl.GetRowCellValue(rowHandle, gvRevisionDtl.Columns["Identity"]);
            if(identityObj == null) return;

            var identity = identityObj.ToString().Split(',');
            var libraryId = string.Empty;
            var revNum = string.Empty;

            if(identity.IsValidIndex(0))
                libraryId = identity[0];

            if(identity.IsValidIndex(1))
                revNum    = identity[1];

            // Stops when no revisions are cached for the id, such as rows left from before the
            // last SetLibraryData.
            if (!_revisionlis.ContainsKey(libraryId)) return;

            var revNumber = Convert.ToInt32(revNum);
            var revLis = _revisionlis[libraryId];
            if (!revLis.ContainsKey(revNumber)) return;

            LibraryInfo li = revLis[revNumber];
            SetDetailTreeData(li, libraryId, false);
        }
        /// <summary>
        /// Binds property rows built from one LibraryInfo by PropertyTreeData. isLastest is passed
        /// to that builder so it can tell latest data from a revision. Nothing happens while
        /// PropertyPanel is hidden, which is why detailItem_Click calls RevisionDockPanelVisibility
        /// before DataDetail.
        /// </summary>
        private void SetDetailTreeData(LibraryInfo li, string id, bool isLastest = true)
        {
            if (PropertyPanel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible) return;

            if (detailTree != null)
            {
                var dt = PropertyTreeData.GetTreeListData(li, _partType, isLastest);

                detailTree.DataSource = dt;

                // Column settings are applied only after a non-null bind, because before that the
                // Properties column may not exist.
                if (detailTree.DataSource != null)
                {
                    detailTree.Columns["Properties"].OptionsColumn.AllowEdit = false;
                    detailTree.Columns["Properties"].OptionsColumn.ReadOnly = true;
                    detailTree.ExpandAll();
                }

                detailTree.Refresh();
            }
        }
        private void ExpandTreeListForCondition(LibraryInfo lastestLi, LibraryInfo revisionLi)
        {
            if (!lastestLi.PhysicalData.Equal(revisionLi.PhysicalData))
            {
            }

            if (!lastestLi.ElectricalData.Equal(revisionLi.ElectricalData))
            {
            }

            if (!lastestLi.EtcData.Equal(revisionLi.EtcData))
            {
            }

            //Cavity receptacles - of revisions
            if (revisionLi.CavityDatas != null)
            {
                foreach (var revCavData in revisionLi.CavityDatas)
                {
                    var cavityData = lastestLi.CavityDatas.Find(c => c.Id == revCavData.Id);
                    if (cavityData == null) continue;
                    if (cavityData.Equals(revCavData)) continue;
                }
            }

            if (revisionLi.PinDatas != null)
            {
            }
        }
        /// <summary>
        /// Collects the Id of every checked row in the part list. It returns null when there is no
        /// CheckBox column, and an empty list when nothing is checked. Handles 0 to RowCount-1 are
        /// the rows the view currently shows, so checked rows hidden by the auto filter row are
        /// left out.
        /// </summary>
        private List<string> GetCheckLibraryIdInGridControl()
        {
            var nIndex = gridView.Columns.IndexOf(gridView.Columns["CheckBox"]);
            if (nIndex == -1) return null;

            var ids = new List<string>();

            for (var i = 0; i < gridView.RowCount; i++)
            {
                var chkObj = gridView.GetRowCellValue(i, "CheckBox");
                if (chkObj == null) continue;

                //checked
                if (Convert.ToBoolean(chkObj) == false) continue;

                var libraryObj = gridView.GetRowCellValue(i, "Id");
                if (libraryObj == null) continue;

                // Id holds the revision key stored by SetLibraryDataInGridControl, which
                // SetLibraryData uses to look up both caches.
                ids.Add(libraryObj.ToString());
            }

            return ids;
        }

        /// <summary>
        /// The page labels act as buttons, and their Enabled flag stops clicks past either end.
        /// </summary>
        private void SetPageBtnEnabled(bool prevBtn, bool nextBtn)
        {
            labelPrevData.Enabled = prevBtn;
            labelNextData.Enabled = nextBtn;
        }
        private void SetPageLabel()
        {
            var pageCaption = _loc.GetCaption(MenuStrings.Page);
            // _page is shown as it is, and the total is _maxPage + 1. With _page 1 and _maxPage 2
            // the label reads the Page caption followed by "1 / 3".
            labelPage.Text = string.Format(pageCaption + "{0} / {1}", _page, _maxPage + 1);
        }

        //cavity
        private bool SetCavityDetailEnabled(string libraryId)
        {
            // Fills _cavityIds from the part's latest relation data. When there is no latest
            // entry, it uses the snapshot that enumerates last among the part's revisions. It
            // returns whether any cavity id was found, and SetCavityDetailInfo reads the list
            // afterwards.
            _cavityIds = new List<string>();

            // Each id is looked up with ContainsKey first, so an unknown id yields null instead of
            // an exception.
            LibraryInfo lastLi               = !_latestlis.ContainsKey(libraryId)   ? null : _latestlis[libraryId];
            Dictionary<int, LibraryInfo> lis = !_revisionlis.ContainsKey(libraryId) ? null : _revisionlis[libraryId];
            RelationData lastLiRel           = lastLi != null ? lastLi.RelationData : null;
            RelationData lisRel              = null;
                        
            //revision Relation data get
            if (lis != null)
            {
                if (lis.Count != 0)
                {
                    LibraryInfo revLastLi = lis.Values.Last();
                    if (revLastLi != null)
                        lisRel = revLastLi.RelationData;
                }
            }

            if (lastLiRel != null)
            {
                _cavityIds.AddRange(lastLiRel.CavityIds);
            }
            else
            {
                _cavityIds.AddRange(lisRel.CavityIds); //last revsiion
            }

            if (_cavityIds.Count == 0) return false;

            return true;
        }
        /// <summary>
        /// Loads what the cavity dialog needs: the revision records of the collected cavity ids,
        /// then a cavity snapshot for every history entry through its BackupId. It returns false as
        /// soon as any step yields nothing, so CavityHistoryItem_Click opens no empty dialog.
        /// </summary>
        private bool SetCavityDetailInfo()
        {
            if(_cavityIds == null) return false;
            if(_cavityIds.Count == 0) return false;

            _cavityRevs = DBCommand.GetRevisionDataMapByIds(_cavityIds);
            if(_cavityRevs == null) return false;
            if(_cavityRevs.Count == 0) return false;

            List<string> backupIds = new List<string>();
            foreach (KeyValuePair<string, Revision> pair in _cavityRevs)
            {
                if (pair.Value == null) continue; 
                if (pair.Value.Histories == null) continue;
                var histories = pair.Value.Histories; 

                // All histories of all cavities go into one list, so a single query loads every
                // snapshot.
                foreach (var history in histories)
                {
                    backupIds.Add(history.BackupId);
                }
            }

            _cavities = DBCommand.GetCavities(backupIds, Apps.Express);

            if(_cavities == null) return false;
            if(_cavities.Count == 0) return false;

            return true;
        }

        //datatable
        private DataTable DataTable()
        {
            // Schema of the part list. The positional dt.Rows.Add in SetLibraryDataInGridControl
            // depends on this column order.
            DataTable dt = new DataTable();
            dt.Columns.AddRange(new[]
            {
                new DataColumn("CheckBox", typeof(bool)),
                new DataColumn("Id", typeof(string)),
                new DataColumn(CommonCol.PartNo, typeof(string)),
                new DataColumn(CommonCol.SerialNo, typeof(string))
            });
            return dt;
        }

        /// <summary>
        /// Builds gcData rows for non-wire types, one per revision record. Each uses the latest
        /// info, or else the snapshot of the record's last history. Extra columns depend on the
        /// combo text: Pin for Device and Terminal, Cavity for "Connector" or Housing. The three
        /// dt.Rows.Add calls below must list values in the matching column order.
        /// </summary>
        private DataTable DataTableExceptWire()
        {
            LibraryInfo li = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add(CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(CommonCol.SerialNo);
            dt.Columns.Add(CommonCol.PartNo);
            dt.Columns.Add(CommonCol.SerialName);
            dt.Columns.Add(CommonCol.PartName);

            if (PartTypeComboBox.Text == "Device" || PartTypeComboBox.Text == "Terminal")
            {
                dt.Columns.Add(CommonCol.Pin);
                dt.Columns[CommonCol.Pin].DataType = Type.GetType("System.Int32");
            }

            if (PartTypeComboBox.Text == "Connector" || PartTypeComboBox.Text == "Housing")
            {
                dt.Columns.Add(CommonCol.Cavity);
                dt.Columns[CommonCol.Cavity].DataType = Type.GetType("System.Int32");
            }

            dt.Columns.Add(CommonCol.Manufacturer);
            dt.Columns.Add(CommonCol.CustomerNo);
            dt.Columns.Add(CommonCol.Cost);
            dt.Columns.Add(CommonCol.Description);
            dt.Columns.Add(CommonCol.SubType);
            dt.Columns.Add(CommonCol.ETC);
            dt.Columns.Add(CommonCol.Rev);
            // RealId is the id the row actions use, and Deleted drives the red PartNo cell.
            // Deleted has no type given, so it holds the bool as a string, which
            // gvData_RowCellStyle converts back.
            dt.Columns.Add("RealId");
            dt.Columns.Add("Deleted");

            // Typing Cost and Rev lets the grid sort them as numbers and lets gvData_RowCellStyle
            // compare Rev.
            dt.Columns[CommonCol.Cost].DataType = Type.GetType("System.Double");
            dt.Columns[CommonCol.Rev].DataType  = Type.GetType("System.Int32");

            foreach (var revPair in _revs)
            {
                if (revPair.Value == null) continue;

                li = null;

                //revisions -> libraryinfo
                if (_latestlis.ContainsKey(revPair.Key))
                {
                    li = _latestlis[revPair.Key];
                }
                else
                {
                    // With no latest entry, the snapshot is chosen by the RevisionNumber of the
                    // last history. For histories ending at revision 4, _revisionlis[id][4] is
                    // used.
                    if (revPair.Value.Histories.Count != 0)
                    {
                        var lastHis = revPair.Value.Histories.Last();
                        int lastRevNum = lastHis.RevisionNumber;

                        var libraryId = revPair.Value.Id;
                        if (_revisionlis.ContainsKey(libraryId))
                        {
                            var revLis = _revisionlis[libraryId];
                            if (revLis.ContainsKey(lastRevNum))
                                li = revLis[lastRevNum];
                        }
                    }
                }

                if (li == null) continue;
                if (li.LibBase == null) continue;
                if (li.EtcData == null) continue;
                // The type label was set to _partType by Search, so library infos of another type
                // drop out.
                if (li.LibBase.Type != type.Text) continue;

                //col value
                LibraryBasis lb = li.LibBase;
                ETCData ed      = li.EtcData;

                var id = lb.Id;
                // For a deleted part, the revision key becomes RealId, so DataDetail and SetData
                // find it through the revision cache.
                if (revPair.Value.Deleted)
                    id = revPair.Key;

                var cost = lb.Cost;

                if (PartTypeComboBox.Text == "Connector" || PartTypeComboBox.Text == "Housing")
                {
                    dt.Rows.Add(lb.Id, lb.Obsolete, lb.SerialNo, lb.PARTNo, lb.SerialName, lb.PARTName, ed.CavityNum, lb.Manufacturer, lb.CustomerNo, cost, lb.Description, lb.SubType, lb.ETC, lb.Rev, id, revPair.Value.Deleted);
                }
                else if (PartTypeComboBox.Text == "Device" || PartTypeComboBox.Text == "Terminal")
                {
                    dt.Rows.Add(lb.Id, lb.Obsolete, lb.SerialNo, lb.PARTNo, lb.SerialName, lb.PARTName, ed.PinNum, lb.Manufacturer, lb.CustomerNo, cost, lb.Description, lb.SubType, lb.ETC, lb.Rev, id, revPair.Value.Deleted);
                }
                else
                {
                    dt.Rows.Add(lb.Id, lb.Obsolete, lb.SerialNo, lb.PARTNo, lb.SerialName, lb.PARTName, lb.Manufacturer, lb.CustomerNo, cost, lb.Description, lb.SubType, lb.ETC, lb.Rev, id, revPair.Value.Deleted);
                }
            }

            return dt;
        }
        /// <summary>
        /// Wire version of the gcData table, with physical columns in place of the serial, pin and
        /// cavity ones. A row is added only when the library info has LibBase, PhysicalData and
        /// EtcData.
        /// </summary>
        private DataTable DataTableWithWire()
        {
            LibraryInfo li = null;

            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add(CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(CommonCol.PartNo);
            dt.Columns.Add(CommonCol.Material);
            dt.Columns.Add(CommonCol.CSA);
            dt.Columns.Add(CommonCol.Color);
            dt.Columns.Add(CommonCol.Diameter);
            dt.Columns.Add(CommonCol.OutsideDiameter);
            dt.Columns.Add(CommonCol.Manufacturer);
            dt.Columns.Add(CommonCol.Cost);
            dt.Columns.Add(CommonCol.Description);
            dt.Columns.Add(CommonCol.Rev);
            dt.Columns.Add("RealId");
            dt.Columns.Add("Deleted");

            // CSA is typed double, so the AWG text placed there is stored as a number. For
            // example, AWG "20" is stored as 20.
            dt.Columns[CommonCol.CSA].DataType              = Type.GetType("System.Double");
            dt.Columns[CommonCol.Diameter].DataType         = Type.GetType("System.Double");
            dt.Columns[CommonCol.OutsideDiameter].DataType  = Type.GetType("System.Double");
            dt.Columns[CommonCol.Cost].DataType             = Type.GetType("System.Double");
            dt.Columns[CommonCol.Rev].DataType              = Type.GetType("System.Int32");

            foreach (var revPair in _revs)
            {
                if (revPair.Value == null) continue;

                li = null;

                //revisions -> libraryinfo
                if (_latestlis.ContainsKey(revPair.Key))
                {
                    li = _latestlis[revPair.Key];
                }
                else
                {
                    if (revPair.Value.Histories.Count != 0)
                    {
                        var lastHis = revPair.Value.Histories.Last();
                        int lastRevNum = lastHis.RevisionNumber;

                        var libraryId = revPair.Value.Id;
                        if (_revisionlis.ContainsKey(libraryId))
                        {
                            var revLis = _revisionlis[libraryId];
                            if (revLis.ContainsKey(lastRevNum))
                                li = revLis[lastRevNum];
                        }
                    }
                }

                if (li == null) continue;
                if (li.LibBase == null) continue;
                if (li.PhysicalData == null) continue;
                if (li.EtcData == null) continue;
                if (li.LibBase.Type != type.Text) continue;

                //col value
                LibraryBasis lb = li.LibBase;
                PhysicalData pd = li.PhysicalData;
                ETCData ed      = li.EtcData;

                var id = lb.Id;
                if (revPair.Value.Deleted)
                    id = revPair.Key;

                var awg = pd.AWG;
                // An empty AWG or "0" falls back to the numeric CSA. A wire with AWG "0" and CSA
                // 0.5 shows 0.5.
                if (string.IsNullOrEmpty(pd.AWG) || pd.AWG == "0")
                    awg = pd.CSA.ToString();

                dt.Rows.Add(lb.Id, lb.Obsolete, lb.PARTNo, ed.Material, awg, ed.Color, pd.Diameter, pd.OutsideDiameter, lb.Manufacturer, lb.Cost, lb.Description, lb.Rev, id, revPair.Value.Deleted);
            }

            return dt;
        }
        /// <summary>
        /// Builds one gcRevisionDtl row per cached snapshot of a part, for non-wire types. Each row
        /// gets the history's user id, user name and time, an operation status, and an Identity of
        /// "libraryId,revisionNumber". When the record or snapshots are missing, the table keeps
        /// its columns and has no rows, so the grid still shows headers.
        /// </summary>
        private DataTable DataTableExceptWireForRevision(Dictionary<int, LibraryInfo> revLis, Revision rev)
        {
            LibraryInfo li = null;

            DataTable dt = new DataTable();
            dt.Columns.Add(CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(CommonCol.SerialNo);
            dt.Columns.Add(CommonCol.PartNo);
            dt.Columns.Add(CommonCol.SerialName);
            dt.Columns.Add(CommonCol.PartName);

            if (PartTypeComboBox.Text == "Device" || PartTypeComboBox.Text == "Terminal")
            {
                dt.Columns.Add(CommonCol.Pin);
                dt.Columns[CommonCol.Pin].DataType = Type.GetType("System.Int32");
            }

            if (PartTypeComboBox.Text == "Connector" || PartTypeComboBox.Text == "Housing")
            {
                dt.Columns.Add(CommonCol.Cavity);
                dt.Columns[CommonCol.Cavity].DataType = Type.GetType("System.Int32");
            }

            dt.Columns.Add(CommonCol.Manufacturer);
            dt.Columns.Add(CommonCol.CustomerNo);
            dt.Columns.Add(CommonCol.Cost);
            dt.Columns.Add(CommonCol.Description);
            dt.Columns.Add(CommonCol.SubType);
            dt.Columns.Add(CommonCol.ETC);
            dt.Columns.Add(Col.OperationStatus);
            dt.Columns.Add(CommonCol.UserId);
            dt.Columns.Add(Col.EditUser);
            dt.Columns.Add(Col.EditTime);
            dt.Columns.Add(CommonCol.Rev);
            dt.Columns.Add("Identity");

            dt.Columns[CommonCol.Cost].DataType = Type.GetType("System.Double");
            dt.Columns[CommonCol.Rev].DataType = Type.GetType("System.Int32");

            if (rev == null) return dt;
            if (revLis == null) return dt;
            if (revLis.Count == 0) return dt;

            // The key that enumerates last is treated as the newest revision, and only it can be
            // marked as a delete.
            var revLiLast = revLis.Last();
            var revLastNo = revLiLast.Key;

            foreach (var revLiPair in revLis)
            {
                if (revLiPair.Value == null) continue;

                if (revLiPair.Value.LibBase == null) continue;
                if (revLiPair.Value.EtcData == null) continue;

                li = revLiPair.Value;

                //col value
                LibraryBasis lb = li.LibBase;
                ETCData ed      = (li.EtcData);

                var revNo = revLiPair.Key;

                //operation & user & edittime
                var hist = rev.Histories.Find(h => h.RevisionNumber == revNo);
                var user = hist != null ? hist.User : string.Empty;
                var usrNm = _users.ContainsKey(user) ? _users[user].Name : string.Empty;
                var time = hist != null ? hist.Time : string.Empty;

                //status
                var operationStatus = _uptType;
                if (revLastNo == revNo)
                {
                    if (rev.Deleted)
                        operationStatus = _delType;
                }

                if (PartTypeComboBox.Text == "Connector" || PartTypeComboBox.Text == "Housing")
                {
                    // The Identity value at the end is what SetRevisionDetailTree and
                    // HousingLinkData split to find the snapshot again.
                    dt.Rows.Add(lb.Obsolete, lb.SerialNo, lb.PARTNo, lb.SerialName, lb.PARTName, ed.CavityNum, lb.Manufacturer, lb.CustomerNo, lb.Cost, lb.Description, lb.SubType, lb.ETC, operationStatus, user, usrNm, time, revNo, rev.Id + "," + revNo);
                }
                else if (PartTypeComboBox.Text == "Device" || PartTypeComboBox.Text == "Terminal")
                {
                    dt.Rows.Add(lb.Obsolete, lb.SerialNo, lb.PARTNo, lb.SerialName, lb.PARTName, ed.PinNum, lb.Manufacturer, lb.CustomerNo, lb.Cost, lb.Description, lb.SubType, lb.ETC, operationStatus, user, usrNm, time, revNo, rev.Id + "," + revNo);
                }
                else
                {
                    dt.Rows.Add(lb.Obsolete, lb.SerialNo, lb.PARTNo, lb.SerialName, lb.PARTName, lb.Manufacturer, lb.CustomerNo, lb.Cost, lb.Description, lb.SubType, lb.ETC, operationStatus, user, usrNm, time, revNo, rev.Id + "," + revNo);
                }
            }

            return dt;
        }
        /// <summary>
        /// Wire version of the revision table. It applies the same status, user and Identity rules,
        /// and the same fallback from AWG to CSA as DataTableWithWire.
        /// </summary>
        private DataTable DataTableWithWireForRevision(Dictionary<int, LibraryInfo> revLis, Revision rev)
        {
            LibraryInfo li = null;

            DataTable dt = new DataTable();
            dt.Columns.Add(CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(CommonCol.PartNo);
            dt.Columns.Add(CommonCol.Material);
            dt.Columns.Add(CommonCol.CSA);
            dt.Columns.Add(CommonCol.Color);
            dt.Columns.Add(CommonCol.Diameter);
            dt.Columns.Add(CommonCol.OutsideDiameter);
            dt.Columns.Add(CommonCol.Manufacturer);
            dt.Columns.Add(CommonCol.Cost);
            dt.Columns.Add(CommonCol.Description);
            dt.Columns.Add(Col.OperationStatus);
            dt.Columns.Add(CommonCol.UserId);
            dt.Columns.Add(Col.EditUser);
            dt.Columns.Add(Col.EditTime);
            dt.Columns.Add(CommonCol.Rev);
            dt.Columns.Add("Identity");

            dt.Columns[CommonCol.CSA].DataType              = Type.GetType("System.Double");
            dt.Columns[CommonCol.Diameter].DataType         = Type.GetType("System.Double");
            dt.Columns[CommonCol.OutsideDiameter].DataType  = Type.GetType("System.Double");
            dt.Columns[CommonCol.Cost].DataType             = Type.GetType("System.Double");
            dt.Columns[CommonCol.Rev].DataType              = Type.GetType("System.Int32");

            if (rev == null) return dt;
            if (revLis == null) return dt;
            if (revLis.Count == 0) return dt;

            var revLiLast = revLis.Last();
            var revLastNo = revLiLast.Key;

            foreach (var revLiPair in revLis)
            {
                if (revLiPair.Value == null) continue;

                if (revLiPair.Value.LibBase == null) continue;
                if (revLiPair.Value.PhysicalData == null) continue;
                if (revLiPair.Value.EtcData == null) continue;

                li = revLiPair.Value;

                //col value
                LibraryBasis lb = li.LibBase;
                PhysicalData pd = li.PhysicalData;
                ETCData ed      = li.EtcData;

                var revNo = revLiPair.Key;

                //operation & user & edittime
                var hist = rev.Histories.Find(h => h.RevisionNumber == revNo);
                var user = hist != null ? hist.User : string.Empty;
                var usrNm = _users.ContainsKey(user) ? _users[user].Name : string.Empty;
                var time = hist != null ? hist.Time : string.Empty;

                //status
                var operationStatus = _uptType;
                if (revLastNo == revNo)
                {
                    if (rev.Deleted)
                        operationStatus = _delType;
                }

                var awg = pd.AWG;
                if (string.IsNullOrEmpty(pd.AWG) || pd.AWG == "0")
                    awg = pd.CSA.ToString();

                dt.Rows.Add(lb.Obsolete, lb.PARTNo, ed.Material, awg, ed.Color, pd.Diameter, pd.OutsideDiameter, lb.Manufacturer, lb.Cost, lb.Description, operationStatus, user, usrNm, time, revNo, rev.Id + "," + revNo);
            }

            return dt;
        }

        /// <summary>
        /// Clears all three grids and the detail tree after a search that returned no revisions.
        /// </summary>
        private void Empty()
        {
            gridControl.DataSource = null;
            gridView.Columns.Clear();

            gcData.DataSource = null;
            gvData.Columns.Clear();

            gcRevisionDtl.DataSource = null;
            gvRevisionDtl.Columns.Clear();

            InitDetailTreeData();
        }
        /// <summary>
        /// Runs a search for the chosen part type. The type's revision map replaces _revs before
        /// any check, so after a failed search _revs holds that result. An empty type, a null map
        /// or an empty map shows a message; the last two also clear the grids. More than 50000
        /// revisions shows a message and leaves the current grids as they are.
        /// </summary>
        private void Search()
        {
            _revs = DBCommand.GetRevisionDataMap(_partType);

            if (string.IsNullOrEmpty(_partType))
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.PleaseEnterAType));
                return;
            }

            if (_revs == null)
            {
                Empty();
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.ErrorWhileLoadingLibrary));
                return;
            }

            if (_revs.Count == 0)
            {
                Empty();
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.ErrorWhileLoadingLibrary));
                return;
            }

            if (_revs.Count > 50000)
            {
                XtraMessageBox.Show("Please check the revision.");
                return;
            }

            // The label is shown and also used as the type filter in DataTableExceptWire and
            // DataTableWithWire.
            type.Text = _partType;
            type.Visible = true;

            gvData.GridControl.ContextMenuStrip = null;

            // A search starts on the first page, so Previous is disabled and Next is enabled.
            SetPageBtnEnabled(false, true);
            SetPageLabel();
            SetLibraryDataInGridControl();
        }
        /// <summary>
        /// Loads the revision grid for a gcData row, then refreshes the detail tree. DataDetail
        /// reads the focused row rather than rowHandle, so the tree follows the focus.
        /// </summary>
        private void SetData(int rowHandle)
        {
            if (rowHandle < 0)
                return;

            var libraryCol = gvData.GetRowCellValue(rowHandle, gvData.Columns["RealId"]);
            if (libraryCol == null) return;

            var li = GetLibraryInfo(libraryCol.ToString());
            SetRevisionData(libraryCol.ToString());

            DataDetail();
        }

        /// <summary>
        /// When exactly one row changed, focus is moved to -1 and back to that row. The focus
        /// change makes the view refresh for that row.
        /// </summary>
        private void UpdateSelectionWhenSingle(List<int> rows)
        {
            if (rows == null) return;
            if (rows.Count == 0) return;

            //선택된 라인이 1개인 경우 focus변경을 통해 화면 갱신
            if (rows.Count == 1)
            {
                gridView.FocusedRowHandle = -1;
                gridView.FocusedRowHandle = rows.First();
            }
        }

        //TAB: Search
        private void PartTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the chosen type and resets paging. _maxPage uses whatever _revs holds at this
            // moment, which comes from the previous Search. For example, 2500 revisions give 2, so
            // the label shows three pages.
            _partType = PartTypeComboBox.Text;
            _maxPage = 0;
            _page = 1;
            _maxPage = _revs != null ? _revs.Keys.Count / 1000 : 0;
            // A type with no cache entry leaves _lift null, and the part list then does not load.
            _lift = !_libraryInfoForType.ContainsKey(_partType) ? null : _libraryInfoForType[_partType];
        }
        private void labelCategorySearch_Click(object sender, EventArgs e)
        {
            // Runs the same Search as Enter in the combo.
            Search();
        }
        private void labelSearch_Click(object sender, EventArgs e)
        {
            // Enabled doubles as a guard against a second load while one is running.
            // gridView_DoubleClick uses the same guard.
            if (!labelSearch.Enabled) return;
            labelSearch.Enabled = false;

            // Both null (no part list loaded) and an empty list (nothing checked) ask the user to
            // select rows.
            List<string> checkedLibIds = GetCheckLibraryIdInGridControl();
            if (checkedLibIds == null)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.PleaseSelectTheDataToView));
                labelSearch.Enabled = true;
                return;
            }
            if (checkedLibIds.Count == 0)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.PleaseSelectTheDataToView));
                labelSearch.Enabled = true;
                return;
            }

            // At most 1000 checked parts are loaded at once.
            if (checkedLibIds.Count > 1000)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.LimitUp1000));
                labelSearch.Enabled = true;
                return;
            }

            if(SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);

            // InitLibraryData must come before SetLibraryData, because SetLibraryData adds
            // handlers without removing them first.
            InitLibraryData();
            SetLibraryData(checkedLibIds);
            // Row 0 is shown first. After rebinding, it is the first row in part number order.
            SetData(0);

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            // Pending clicks are handled while the label is still disabled, so clicks made during
            // the load are ignored.
            Application.DoEvents();
            labelSearch.Enabled = true;
        }

        //TAB: Data, Revisions
        //gvData
        private void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-clicking a data cell of the part list opens a menu to check or uncheck all
            // rows. The menu is cleared first, so clicks outside data rows show none.
            var gridView = sender as GridView;
            if (gridView == null) return;

            gridView.GridControl.ContextMenuStrip = null;

            var info = gridView.CalcHitInfo(e.Location);
            if (info == null) return;
            if (!info.InRowCell) return;
            if (info.RowHandle < 0) return;

            if (e.Button == MouseButtons.Right)
            {
                // The clicked cell is selected first, so the menu appears over a visible
                // selection.
                gridView.SelectCell(info.RowHandle, info.Column);

                var m = new ContextMenuStrip();
                var selectAll = new ToolStripMenuItem();
                var unselectAll = new ToolStripMenuItem();

                //말풍선 문구
                selectAll.Text = _loc.GetCaption(MenuStrings.AllSelect);
                selectAll.Click += selectAllItem_Click;
                // Images 0 and 1 of menuImgColl are the add and remove icons.
                selectAll.Image = menuImgColl.Images[0];

                unselectAll.Text = _loc.GetCaption(MenuStrings.AllUnselect);
                unselectAll.Click += unselectAllItem_Click;
                unselectAll.Image = menuImgColl.Images[1];

                m.Items.AddRange(new ToolStripItem[] { selectAll, unselectAll });
                gridView.GridControl.ContextMenuStrip = m;

                var p = new Point(0, 0);
                var clickScreenPos = Control.MousePosition;

                p = gridView.GridControl.PointToClient(clickScreenPos);
                m.Show(gridView.GridControl, p);
            }
        }
        private void gridView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            // Counts checked rows for the CheckBox footer in three phases. Start resets
            // _selectionCount, Calculate adds one per checked row, and Finalize publishes the
            // count.
            var gridView = sender as GridView;

            // 총계 계산
            if (e.IsTotalSummary && (e.Item as GridSummaryItem).FieldName == "CheckBox")
            {
                GridSummaryItem item = e.Item as GridSummaryItem;
                if (item.FieldName == "CheckBox")
                {
                    // 선택된 행들을 계산
                    switch (e.SummaryProcess)
                    {
                        case DevExpress.Data.CustomSummaryProcess.Start:
                            _selectionCount = 0;
                            break;

                        case DevExpress.Data.CustomSummaryProcess.Calculate:
                            {
                                // The CheckBox column is typed bool, so the cell value is cast
                                // directly.
                                bool chk = (bool)gridView.GetRowCellValue(e.RowHandle, "CheckBox");
                                if (chk) _selectionCount++;
                            }
                            break;

                        case DevExpress.Data.CustomSummaryProcess.Finalize:
                            e.TotalValue = _selectionCount;
                            break;
                    }
                }
            }
        }
        //gvData - RightMouse
        private void selectAllItem_Click(object sender, EventArgs e)
        {
            SelectAllItems();
        }
        private void unselectAllItem_Click(object sender, EventArgs e)
        {
            UnSelectAllItems();
        }
        /// <summary>
        /// Unchecks only the rows that are checked, collecting their handles so one changed row
        /// gets its focus refreshed. The footer is then recalculated.
        /// </summary>
        private void UnSelectAllItems()
        {
            List<int> rows = new List<int>();

            for (int i = 0; i < gridView.RowCount; ++i)
            {
                //해당 Row의 Check 컬럼 가져오기
                if (!gridView.IsValidRowHandle(i)) continue;
                var checkState = gridView.GetRowCellValue(i, "CheckBox");
                if (checkState == null) continue;

                bool isSelected = Convert.ToBoolean(checkState);
                if (!isSelected) continue;

                rows.Add(i);
                gridView.SetRowCellValue(i, "CheckBox", false);
            }

            UpdateSelectionWhenSingle(rows);
            UpdateSummaryItem();
        }
        /// <summary>
        /// Checks every highlighted row. gridView allows multi-select, so a double-click after
        /// UnSelectAllItems leaves exactly the highlighted rows checked.
        /// </summary>
        private void SelectItem()
        {
            var rows = gridView.GetSelectedRows();
            foreach (var rowIdx in rows)
            {
                if (!gridView.IsValidRowHandle(rowIdx)) continue;
                gridView.SetRowCellValue(rowIdx, "CheckBox", true);
            }

            if (rows != null)
                UpdateSelectionWhenSingle(rows.ToList());

            UpdateSummaryItem();
        }
        /// <summary>
        /// Checks every row that is unchecked, then refreshes like UnSelectAllItems.
        /// </summary>
        private void SelectAllItems()
        {
            List<int> rows = new List<int>();

            for (int i = 0; i < gridView.RowCount; ++i)
            {
                //해당 Row의 Check 컬럼 가져오기
                if (!gridView.IsValidRowHandle(i)) continue;
                var checkState = gridView.GetRowCellValue(i, "CheckBox");
                if (checkState == null) continue;

                bool isSelected = Convert.ToBoolean(checkState);
                if (isSelected) continue;

                rows.Add(i);
                gridView.SetRowCellValue(i, "CheckBox", true);
            }

            UpdateSelectionWhenSingle(rows);
            UpdateSummaryItem();
        }

        //gvData - DropButton
        private void barItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The chosen page caption becomes a page index one lower than the caption, and text
            // that does not parse gives 0. Caption "3" gives _page 2. The finally block updates
            // the buttons and reloads the list in either case.
            dropDownButton1.Text = e.Item.Caption;
            try
            {
                _page = Convert.ToInt32(dropDownButton1.Text) - 1;
            }
            catch (Exception exc)
            {
                var exct = exc.Message;
                _page = 0;
            }
            finally
            {
                if (_page == 0)
                    SetPageBtnEnabled(false, true);
                else if (_page == _maxPage)
                    SetPageBtnEnabled(true, false);
                else
                    SetPageBtnEnabled(true, true);

                SetPageLabel();
                SetLibraryDataInGridControl();
            }
        }

        // Keyboard event
        private void PartTypeComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the search without clicking the combo's button.
            if (e.KeyCode == Keys.Return)
            {
                Search();
            }
        }

        //gvData
        private void gvData_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Colors only the PartNo cell of gcData. A part with more than one revision gets light
            // blue. A deleted part gets red, which is checked second and so wins: Rev 3 and
            // deleted shows red.
            var gv = sender as GridView;
            object rev_value = gv.GetRowCellValue(e.RowHandle, gv.Columns[CommonCol.Rev]);
            object dev_value = gv.GetRowCellValue(e.RowHandle, gv.Columns["Deleted"]);

            if (rev_value == null) return;
            if (e.Column.FieldName != CommonCol.PartNo) return;

            int revCount = Convert.ToInt32(rev_value);
            if (revCount > 1)
            {
                e.Appearance.Options.UseBackColor = true;
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = Color.LightSkyBlue;
            }

            bool deleted = Convert.ToBoolean(dev_value);
            if (deleted)
            {
                e.Appearance.Options.UseBackColor = true;
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = Color.Red;
            }
        }

        //gvData - KeyUp
        private void gvData_KeyUp(object sender, KeyEventArgs e)
        {
            // Up on the first row or Down on the last returns before _prevRowHandle is updated.
            // Any other key records the focused row, and Up or Down also loads that row's
            // revisions and details.
            if (e.KeyCode == Keys.Up && _prevRowHandle <= 0)
                return;

            if (e.KeyCode == Keys.Down && _prevRowHandle == gvData.RowCount - 1)
                return;

            _prevRowHandle = gvData.FocusedRowHandle;
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                SetData(gvData.FocusedRowHandle);
            }
        }

        //gvData - RightMouse
        private void gvData_MouseUp(object sender, MouseEventArgs e)
        {
            // A right-click on a data cell opens a menu with Detail and, for Housing, a connect
            // item. A left click loads that row's revisions. Clicks outside data cells do nothing.
            GridHitInfo info = gvData.CalcHitInfo(e.X, e.Y);
            if (!info.InRowCell) return;

            if (e.Button == MouseButtons.Right)
            {
                var m = new ContextMenuStrip();

                var detail = new ToolStripMenuItem();
                detail.Text = _loc.GetCaption(MenuStrings.Detail);
                detail.Image = menuImgColl.Images[4];
                detail.Click += detailItem_Click;

                ToolStripMenuItem connectId = null;
                if (_partType == "Housing")
                {
                    connectId = new ToolStripMenuItem();
                    connectId.Text = _partType + " " + _loc.GetCaption(MenuStrings.Connect);
                    connectId.Image = menuImgColl.Images[5];
                    // The lambda passes gvData as sender, so LinkItem_Click receives the grid view
                    // and not the menu item.
                    connectId.Click += (control, eventArgs) => LinkItem_Click(gvData, e, isRevision: false);

                    m.Items.Add(connectId);
                }

                m.Items.Add(detail);
                gvData.GridControl.ContextMenuStrip = m;

                var p = new Point(0, 0);
                var clickScreenPos = MousePosition;

                p = gvData.GridControl.PointToClient(clickScreenPos);
                m.Show(gvData.GridControl, p);
            }
            else
                SetData(info.RowHandle);
        }
        //gvData - RightMouse - Link
        private void LinkItem_Click(object sender, EventArgs e, bool isRevision)
        {
            // Sender is the grid view passed in by the menu lambdas. Other senders are ignored.
            var gv = sender as GridView;
            if (gv == null) return;

            HousingLinkData(gv, isRevision);
        }
        /// <summary>
        /// Lists the parts matched to a housing in a modal dialog. For a revision row, the match
        /// ids come from the cached snapshot named by Identity. For a gcData row, they come from
        /// library info fetched again by RealId. With no match ids, a "no data" message is shown
        /// instead.
        /// </summary>
        private void HousingLinkData(GridView gv, bool isRevision)
        {
            int rowHandle = gv.FocusedRowHandle;
            if (rowHandle < 0) rowHandle = 0;

            List<string> matchIds = new List<string>();
            if (isRevision)
            {
                // In the revision path gv is gvRevisionDtl, so its Identity column is read.
                var identityObj = gv.GetRowCellValue(rowHandle, gvRevisionDtl.Columns["Identity"]);
                if (identityObj == null) return;

                var identity = identityObj.ToString().Split(',');
              
                var libraryId = string.Empty;
                var revNum    = string.Empty;

                if(identity.IsValidIndex(0))
                    libraryId = identity[0];

                if(identity.IsValidIndex(1))
                    revNum    = identity[1];

                if (!_revisionlis.ContainsKey(libraryId)) return;

                var revNumber = Convert.ToInt32(revNum);
                var revLis = _revisionlis[libraryId];
                if (!revLis.ContainsKey(revNumber)) return;

                LibraryInfo li = revLis[revNumber];
                ListUtil.Copy(li.RelationData.MatchIds, matchIds);
            }
            else 
            {
                //해당 라이브러리 아이디
                var dataIdObj = gv.GetRowCellValue(rowHandle, gv.Columns["RealId"]);
                if (dataIdObj == null) return;

                //해당 라이브러리 정보
                var ids = new List<string>
                { 
                    dataIdObj.ToString()
                };

                // This path fetches the library info from the database again instead of using
                // _latestlis.
                var lis = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.DataViewer, true, false, false, false, true);
                if (lis == null) return;
                if (!lis.ContainsKey(dataIdObj.ToString())) return;

                var li = lis[dataIdObj.ToString()];
                ListUtil.Copy(li.RelationData.MatchIds, matchIds);
            }

            if (matchIds.Count == 0)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Connection) + " " + _loc.GetCaption(MenuStrings.NoData));
                return;
            }

            var frm = new FrmSimpleLibrary();
            var psl = new CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input.PnlSimpleLibrary();

            // The panel is set up, filled with the match ids and bound before being docked into
            // the dialog.
            psl.SetUI();
            psl.SetDataTable(null, matchIds);
            psl.SetDataInGridControl();
            frm.DataPanel.Controls.Add(psl);

            psl.Dock = DockStyle.Fill;

            if (frm.ShowDialog() == DialogResult.OK)
                frm.Close();
        }
        /// <summary>
        /// Runs RevisionDockPanelVisibility before DataDetail, because SetDetailTreeData fills
        /// nothing while PropertyPanel is hidden.
        /// </summary>
        private void detailItem_Click(object sender, EventArgs e)
        {
            MainFormEvent.RevisionDockPanelVisibility(this);
            DataDetail();
        }
        private void gvData_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Cost cells are formatted through GridStyleHelper.CurrencyFormat with 6 as the second
            // argument. Null values keep the grid's own display text.
            if (e.Column.FieldName == CommonCol.Cost)
            {
                if (e.Value == null) return;
                e.DisplayText = GridStyleHelper.CurrencyFormat(e.Value.ToString(), 6);
            }
        }
        private void gvRevisionDtl_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == CommonCol.Cost)
            {
                if (e.Value == null) return;
                e.DisplayText = GridStyleHelper.CurrencyFormat(e.Value.ToString(), 6);
            }
        }
        private void PinHistoryItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the cavity revision dialog. It relies on _cavityIds having been filled by
        /// SetCavityDetailEnabled, and returns when SetCavityDetailInfo finds nothing to show.
        /// </summary>
        private void CavityHistoryItem_Click(object sender, EventArgs e)
        {
            var check = SetCavityDetailInfo();
            if (!check) return;

            var frm = new ui_moredetailedCavityInfo(_cavityRevs, _cavities, _users);
            frm.Text = _loc.GetCaption(MenuStrings.DetailInfo);
            frm.label.Text = _loc.GetCaption(MenuStrings.Revision);
            frm.ShowDialog();
        }

        //gvRevisionDtl - KeuUp
        private void gvRevisionDtl_KeyUp(object sender, KeyEventArgs e)
        {
            // Same edge rules as gvData_KeyUp, with its own row tracker. Up or Down loads the
            // focused revision into the detail tree.
            if (e.KeyCode == Keys.Up && _detailPrevRowHandle <= 0)
                return;

            if (e.KeyCode == Keys.Down && _detailPrevRowHandle == gvRevisionDtl.RowCount - 1)
                return;

            _detailPrevRowHandle = gvRevisionDtl.FocusedRowHandle;
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                SetRevisionDetailTree(gvRevisionDtl.FocusedRowHandle);
            }
        }
        //gvRevisionDtl - RightMouse
        private void gvRevisionDtl_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // A right-click opens a menu that has the connect item for Housing only, so for other
            // types it is empty. A left click shows that revision's snapshot in the detail tree.
            if (e.Button == MouseButtons.Right)
            {
                var m = new ContextMenuStrip();

                //Cavtiy info
                if (_partType == "Housing")
                {
                    var cavityHistoryItem = new ToolStripMenuItem();
                    cavityHistoryItem.Text = _partType + " " + _loc.GetCaption(MenuStrings.Connect);
                    cavityHistoryItem.Image = menuImgColl.Images[5];
                    cavityHistoryItem.Click += (control, eventArgs) => LinkItem_Click(gvRevisionDtl, e, isRevision: true);

                    m.Items.Add(cavityHistoryItem);
                }

                gvRevisionDtl.GridControl.ContextMenuStrip = m;

                var p = new Point(0, 0);
                var clickScreenPos = MousePosition;

                p = gvRevisionDtl.GridControl.PointToClient(clickScreenPos);
                m.Show(gvRevisionDtl.GridControl, p);
            }
            else
                SetRevisionDetailTree(e.RowHandle);
        }

        //PageBtn
        private void labelNextData_Click(object sender, EventArgs e)
        {
            // Moves one page forward, stopping at _maxPage. For example, with _maxPage 2 and _page
            // 2, the page stays 2 and Next is disabled. The list is then reloaded.
            _page++;
            if (_page > _maxPage) _page = _maxPage;

            if (_maxPage == _page)
                SetPageBtnEnabled(true, false);
            else
                SetPageBtnEnabled(true, true);

            SetPageLabel();
            SetLibraryDataInGridControl();
        }
        private void labelPrevData_Click(object sender, EventArgs e)
        {
            // Moves one page back, stopping at 0, then updates the buttons and reloads the list.
            _page--;
            if (_page < 0) _page = 0;

            if (_page == 0)
                SetPageBtnEnabled(false, true);
            else
                SetPageBtnEnabled(true, true);

            SetPageLabel();
            SetLibraryDataInGridControl();
        }

        private void RestoreItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gives value cells of numeric properties a masked numeric text editor. The property key
        /// is read from the node's first column. Other rows keep the default editor.
        /// </summary>
        private void detailTree_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var tl = sender as TreeList;
            if (e.Column.FieldName == "Value")
            {
                var keyOjb = e.Node.GetValue(0);
                if (keyOjb == null) return;

                var key = keyOjb.ToString();

                if (key == CommonCol.Size || key == CommonCol.Weight || key == CommonCol.LowHumidityRange || key == CommonCol.HighHumidityRange || key == CommonCol.WaterProofCapability ||
                    key == CommonCol.Thickness || key == CommonCol.Width || key == CommonCol.Height || key == CommonCol.Depth || key == CommonCol.SpecificWeight || key == CommonCol.InsulatedThickness ||
                    key == CommonCol.AllowableLowTemp || key == CommonCol.AllowableHighTemp || key == CommonCol.CurrentRating || key == CommonCol.ContactResisTance || key == CommonCol.InsulationResistance ||
                    key == CommonCol.DieletricStriength || key == CommonCol.RatedVoltage || key == CommonCol.VoltageDrop || key == CommonCol.ConductorResistance || key == CommonCol.AllowableCurrent ||
                    key == CommonCol.AllowHighDiameter || key == CommonCol.AllowLowDiameter || key == CommonCol.InsertionForce || key == CommonCol.InsertionSound || key == CommonCol.SQ ||
                    key == CommonCol.SQ_L || key == CommonCol.SQ_H || key == CommonCol.JCSA || key == CommonCol.MaxDiameter || key == CommonCol.StandardLength || key == CommonCol.MinOutSideDiameter ||
                    key == CommonCol.MaxOutSideDiameter || key == CommonCol.MinCSA || key == CommonCol.MaxCSA || key == CommonCol.Strip)
                {
                    var res = new RepositoryItemTextEdit();
                    res.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    res.DisplayFormat.FormatType = FormatType.Numeric;
                    res.Mask.EditMask = "############0.#########0";
                    res.Mask.UseMaskAsDisplayFormat = true;

                    e.RepositoryItem = res;
                }
            }
        }
        /// <summary>
        /// Blocks editing of detail rows whose Properties caption matches one of the localized
        /// captions listed, or the SQ or AWG keys. Other rows stay editable because Cancel is set
        /// to false first. The localizer is fetched again for each comparison.
        /// </summary>
        private void detailTree_ShowingEditor(object sender, CancelEventArgs e)
        {
            var tl = sender as TreeList;
            if (tl == null) return;

            if (tl.FocusedNode == null) return;

            var keyObj = tl.FocusedNode.GetValue("Properties");
            if (keyObj == null) return;

            e.Cancel = false;

            var key = keyObj.ToString();

            if (key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.COLOR) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSULATIONRESISTANCE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSERTIONFORCE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INTERFACE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CONNECTIONPART) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CUSTOMERNO) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.COLOR) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.COATING) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AWG) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PARTNO) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.UNIT) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MATERIAL2) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MATERIAL1) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MATERIAL) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MANUFACTURER) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PARTNAME) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SERIALNAME) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PLATED) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.DIMENSION) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WEIGHT) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SIZE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LOWHUMIDITYRANGE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.HIGHHUMIDITYRANGE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.THICKNESS) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WATERPROOFCAPABILITY) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WIDTH) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PH) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.HEIGHT) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.DEPTH) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SPECIFICWEIGHT) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSULATEDTHICKNESS) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FINISH) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.TYPE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.REGIONDATE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ALLOWABLELOWTEMP) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ALLOWABLEHIGHTEMP) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CURRENTRATING) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CONTACTRESISTANCE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSULATIONRESISTANCE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.DIELECTRICSTRIENGTH) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RATEDVOLTAGE) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.VOLTAGEDROP) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CONDUCTOR) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CONDUCTORRESISTANCE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ALLOWABLECURRENT) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ALLOWHIGHDIAMETER) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ALLOWLOWDIAMETER) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSERTIONFORCE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSERTIONSOUND) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SQ) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SQ_L) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SQ_H) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JCSA) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MAXDIAMETER) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.STANDARDLENGTH) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MINOUTLINESIDE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MAXOUTLINESIDE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MINCSA) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MAXCSA) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.STRIP) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SEALPART) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INTERFACE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.COMPANYNAME) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.TERMINALTYPE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WIRESIZE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CONNECTIONPART) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.STRIPLENGTH) ||
                key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CRIMPHEIGHT) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CRIMPWIDTH) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CUSTOMERNO) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSULATIONDIAMETER) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SEALTYPE) || key == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LOCKTYPE) ||
                key == CommonCol.SQ || key == CommonCol.AWG
                )
            {
                e.Cancel = true;
            }
        }

        //Button
        private void PartTypeComboBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the combo button whose Tag is "Search" acts. It is disabled while Search runs,
            // and DoEvents drains the clicks queued meanwhile before it is enabled again.
            object tag = e.Button.Tag;
            if (tag == null) return;

            var tagStr = tag.ToString();
            if (tagStr == "Search")
            {
                if (!e.Button.Enabled) return;
                e.Button.Enabled = false;

                Search();
                Application.DoEvents();

                e.Button.Enabled = true;
            }
        }

        //gridview
        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the part list loads only that part. It uses labelSearch.Enabled as
            // the same busy guard as labelSearch_Click, so the two loads cannot overlap.
            if (!labelSearch.Enabled) return;
            labelSearch.Enabled = false;

            var value = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
            if (value == null)
            {
                labelSearch.Enabled = true;
                return;
            }

            // All checks are cleared, then the highlighted rows are checked, so the checkboxes
            // match the part being shown.
            UnSelectAllItems(); //전체선택 취소
            SelectItem(); //enter

            if(SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);

            InitLibraryData();
            // Only the double-clicked id is loaded, even when several rows are highlighted.
            SetLibraryData(new List<string> { value.ToString() });
            SetData(0);

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            Application.DoEvents();

            labelSearch.Enabled = true;
        }
    }
}
