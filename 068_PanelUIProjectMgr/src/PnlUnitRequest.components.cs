/*
 * A two-grid panel that edits the unit and connector requests of a circuit design and the pin
 * requests under each connector. Do stores the design, looks up its request manager and rebuilds
 * the upper grid, listing units first and then connectors, grouped by GroupId. Focusing a
 * connector row fills the lower grid from that connector's ChildIds. Each grid's ValidateRow
 * handler checks the edited row and writes it through RequestEntityUpdator, leaving any failure
 * text in _errorMsg for the matching InvalidRowException handler to show. Selection, find, import,
 * export and design rule check are not handled here; they are raised as events for the host to act
 * on.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Update;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Localization;
using LocalizationPackage;
// using PanelUI.Properties; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PanelUI.ProjectMgr
{
    [Localizable(true)]
    public partial class PnlUnitRequest : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Signatures of the public events raised by this panel, declared with the events in the
        /// designer part. Each one passes the current design so the handler does not need its own
        /// reference to it.
        /// </summary>
        public delegate void DesignRuleCheckHandler(ICircuitDesign design);
        public delegate void PinSelectionHandler(ICircuitDesign design, IEnumerable<string> entityIds);
        public delegate void RequestExportHandler(ICircuitDesign design, RequestExcelType type);
        public delegate void RequestFindHandler(ICircuitDesign design, string entityId);
        public delegate void RequestImportHandler(ICircuitDesign design, RequestExcelType type);
        public delegate void UnitSelectionHandler(ICircuitDesign design, IEnumerable<string> entityIds);

        private System.ComponentModel.IContainer components = null;

        private ICircuitDesign                  _design;
        /// <summary>
        /// Request manager of the current design, or null before Do or when the design has none.
        /// Most handlers return early on null, so the panel stays read-only until Do finds a
        /// manager.
        /// </summary>
        private EntityManager                   _requestMgr;
        /// <summary>
        /// A single selector instance reused by every library pick; each pick places it into a new
        /// popup form.
        /// </summary>
        private PnlLibrarySelector              _librarySelector;
        /// <summary>
        /// Rows of the upper grid. Its order is the display order, since sorting is turned off for
        /// every column.
        /// </summary>
        private BindingList<GroupRequest>       _blUnitRequests;
        private BindingList<PinRequest>         _blPinRequests;
        private MenuLocalizer                   _lcz;
        /// <summary>
        /// Written by both ValidateRow handlers and read by the InvalidRowException handlers, which
        /// the grid raises after a row fails validation.
        /// </summary>
        private string                          _errorMsg;

        public PnlUnitRequest()
        {
            InitializeComponent();

            // The grids are bound to the binding lists here, so later Add, Remove and Clear calls
            // on these lists update the grids with no explicit rebind.
            this._librarySelector = new PnlLibrarySelector();
            this._blUnitRequests = new BindingList<GroupRequest>();
            this.GridControl_unitList.DataSource = this._blUnitRequests;
            this._blPinRequests = new BindingList<PinRequest>();
            this.GridControl_pinList.DataSource = this._blPinRequests;

            // The localizer must be set before InitGridSettings, which reads every column caption
            // from it.
            this._lcz = LocalizerUtil.GetMenuLocalizer();

            this.InitGridSettings();
        }

        /// <summary>
        /// Turns off sorting on every column so rows stay in binding-list order, where units come
        /// before connectors. It also enables multi-row selection on both grids and sets localized
        /// captions on the visible columns.
        /// </summary>
        private void InitGridSettings()
        {
            foreach (GridColumn column in this.GridView_unitList.Columns)
            {
                column.OptionsColumn.AllowSort = DefaultBoolean.False;
            }
            this.GridView_unitList.OptionsSelection.MultiSelect = true;

            this.col_unitName.Caption           = this._lcz.GetCaption(MenuStrings.PART_NAME);
            this.col_unitPartNum.Caption        = this._lcz.GetCaption(MenuStrings.LIBRARY);
            this.col_unitUsedImage.Caption      = this._lcz.GetCaption(MenuStrings.REPORT_USED);

            foreach (GridColumn column in this.GridView_pinList.Columns)
            {
                column.OptionsColumn.AllowSort = DefaultBoolean.False;
            }
            this.GridView_pinList.OptionsSelection.MultiSelect = true;

            this.col_number.Caption             = this._lcz.GetCaption(MenuStrings.FIELD_NUMBER);
            this.col_name.Caption               = this._lcz.GetCaption(MenuStrings.PART_NAME);
            this.col_plate.Caption              = this._lcz.GetCaption(MenuStrings.PIN_PLATING);
            this.col_multicore.Caption          = this._lcz.GetCaption(MenuStrings.PN_MULTI_CORE);
            this.col_pinUsed.Caption            = this._lcz.GetCaption(MenuStrings.REPORT_USED);
        }

        /// <summary>
        /// A localizer from the app, if it has one, replaces the default from construction. The two
        /// context menus are then built with its captions. The image indexes match the keys the
        /// designer gives ImgColl: 0 pencil, 1 add, 2 cancel, 5 find, 6 tick.
        /// </summary>
        public void Localize(IApp app)
        {
            if (app.Localizer != null) this._lcz = app.Localizer;
            
            var ctm1 = new ContextMenuStrip();
            ctm1.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.INSERT), this.ImgColl.Images[0], new EventHandler(InsertUnitRequestEvent), Keys.Control | Keys.D) { ShowShortcutKeys = true });
            ctm1.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.ADD), this.ImgColl.Images[1], new EventHandler(AddUnitRequestEvent), Keys.Control | Keys.Shift | Keys.A) { ShowShortcutKeys = true });
            ctm1.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.DELETE), this.ImgColl.Images[2], new EventHandler(RemoveUnitRequestEvent), Keys.Delete) { ShowShortcutKeys = true });
            ctm1.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.WORK_PART_FIND), this.ImgColl.Images[5], new EventHandler(this.FindUnitRequestEvent), Keys.None) { ShowShortcutKeys = true });
            ctm1.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.RT_DESIGN_RULE_CHECK), this.ImgColl.Images[6], new EventHandler(this.DesignRuleCheckEvent), Keys.None) { ShowShortcutKeys = true });
            // The unit menu has five items: insert, add, delete, find and design rule check. The
            // pin menu below has only add, delete and find.
            this.GridView_unitList.GridControl.ContextMenuStrip = ctm1;

            var ctm2 = new ContextMenuStrip();
            ctm2.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.ADD), this.ImgColl.Images[1], new EventHandler(AddPinRequestEvent), Keys.Control | Keys.Shift | Keys.A) { ShowShortcutKeys = true });
            ctm2.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.DELETE), this.ImgColl.Images[2], new EventHandler(RemovePinRequestEvent), Keys.Delete) { ShowShortcutKeys = true });
            ctm2.Items.Add(new ToolStripMenuItem(this._lcz.GetCaption(MenuStrings.WORK_PART_FIND), this.ImgColl.Images[5], new EventHandler(this.FindPinRequestEvent), Keys.None) { ShowShortcutKeys = true });
            this.GridView_pinList.GridControl.ContextMenuStrip = ctm2;
        }

        /// <summary>
        /// Entry point when a design is shown. A null design or a null document leaves the panel's
        /// current state as it is, stale rows included.
        /// </summary>
        public void Do(ICircuitDesign icd)
        {
            if (icd == null || icd.CDocument == null) return;
            
            this._design            = icd;
            this._requestMgr        = RequestEntityUpdator.FindRequestManager(this._design);
            // Without a request manager the grids are emptied by the refresher and no grouping
            // is applied.
            if (this._requestMgr == null)
            {
                this.UnitRequestRefresher();
                return;
            }

            // The rows are filled before grouping is applied. Grouping on GroupId then gathers
            // each unit and its connectors under one group row, which CustomDrawGroupRow labels.
            this.UnitRequestRefresher();

            // EndSort sits in a finally block so the view is never left in sort-update mode if
            // clearing or setting the grouping throws.
            this.GridView_unitList.BeginSort();
            try
            {
                this.GridView_unitList.ClearGrouping();
                this.GridView_unitList.Columns[this.col_groupId.FieldName].GroupIndex = 0;
            }
            finally
            {
                this.GridView_unitList.EndSort();
            }
            this.GridView_unitList.RefreshData();
            this.GridView_unitList.ExpandAllGroups();
        }

        /// <summary>
        /// Rebuilds the upper grid from the manager's UnitRequest entities and empties the lower
        /// grid. It sets each request's Used flag as it goes, and this writes to the stored request
        /// objects themselves. Entities of other types are skipped.
        /// </summary>
        private void UnitRequestRefresher()
        {
            this._blUnitRequests.Clear();
            this._blPinRequests.Clear();
            if (this._requestMgr == null) return;

            var groupReqs   = new List<GroupRequest>();
            var pinReqs     = new List<GroupRequest>();

            var eEnumerator = this._requestMgr.Entities.Values;
            var shareMgr    = this._design.Project.ShareConnMgrFromMemory;
            foreach (ICircuitEntity entity in eEnumerator)
            {
                var unitReq = (entity as UnitRequest);
                if (unitReq == null) continue;
                
                // *used
                EntityPack pack = FindQueries.EntityById<EntityPack>(this._design, unitReq.Id);
                // Used rule: a request with no EntityPack of the same id in the design is Unused.
                // A pack with no ShareConn counts as Used. A pack with a ShareConn is Unused only
                // when that connection reports EmptyUsage.
                if (pack != null)
                {
                    var shareConn = shareMgr.Find<ShareConn>(pack.Id);
                    if (shareConn != null)
                    {
                        if (shareConn.EmptyUsage) unitReq.Used = UsedCodes.Unused;
                        else unitReq.Used = UsedCodes.Used;
                    }
                    else
                    {
                        unitReq.Used = UsedCodes.Used;
                    }
                }
                else
                {
                    unitReq.Used = UsedCodes.Unused;
                }

                // Requests are sorted into two buckets so that every UNIT row is added before any
                // CONNECTOR row. Requests of any other type are dropped.
                if (unitReq.Type == (int)EntityType.UNIT)       groupReqs.Add(new GroupRequest(unitReq, EntityType.UNIT));
                if (unitReq.Type == (int)EntityType.CONNECTOR)  pinReqs.Add(new GroupRequest(unitReq, EntityType.UNIT));
            }

            var inputs = new List<GroupRequest>();
            inputs.AddRange(groupReqs);
            inputs.AddRange(pinReqs);
            foreach (GroupRequest gr in inputs)
            {
                this._blUnitRequests.Add(gr);
            }
        }

        /// <summary>
        /// The group value is GroupId, which is looked up as a request id. The group row shows that
        /// request's name, or blank text when no request has that id.
        /// </summary>
        private void GridView_unitList_CustomDrawGroupRow(Object sender, RowObjectCustomDrawEventArgs e)
        {
            var gInfo = (e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo);
            if (this._requestMgr == null || gInfo == null) return;

            UnitRequest uReq = this._requestMgr.Find<UnitRequest>(gInfo.GroupValueText);
            if (uReq == null) gInfo.GroupText = String.Empty;
            else gInfo.GroupText = uReq.Name;
        }

        /// <summary>
        /// Rows whose Type is UNIT get a light grey background so they stand apart from connector
        /// rows. Selected rows keep the grid's own selection colours.
        /// </summary>
        void GridView_unitList_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView.DataSource == null) return;

            object typeObj = gridView.GetRowCellValue(e.RowHandle, gridView.Columns[this.col_type.FieldName]);
            if (!typeObj.Equals((int)EntityType.UNIT)) return;

            if (!gridView.IsRowSelected(e.RowHandle))   e.Appearance.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Picks an editor per cell. A part-number cell uses ButtonEdit_unitLibraryDisconnection
        /// when the row has no LibraryId, and ButtonEdit_unitLibrary when it has one. For the
        /// used-image cell, it also sets UsedImage on the row object: image 2 for Unused and image
        /// 7 for Used.
        /// </summary>
        private void GridView_unitList_CustomRowCellEdit(Object sender, CustomRowCellEditEventArgs e)
        {
            var gView = sender as GridView;
            if (gView == null) return;

            GroupRequest gReq = gView.GetRow(e.RowHandle) as GroupRequest;
            if (gReq == null) return;

            if (e.Column.FieldName == this.col_unitPartNum.FieldName)
            {
                if (String.IsNullOrEmpty(((UnitRequest)gReq).LibraryId)) e.RepositoryItem = this.ButtonEdit_unitLibraryDisconnection; 
                else e.RepositoryItem = this.ButtonEdit_unitLibrary;
            }
            if (e.Column.FieldName == this.col_unitUsedImage.FieldName)
            {
                if (((UnitRequest)gReq).Used == UsedCodes.Unused) gReq.UsedImage = this.ImgColl.Images[2];
                if (((UnitRequest)gReq).Used == UsedCodes.Used) gReq.UsedImage = this.ImgColl.Images[7];
            }
        }

        /// <summary>
        /// The pin list is cleared first so it is empty whenever focus moves to a group row
        /// (negative handle), to a unit row, or when no manager is loaded.
        /// </summary>
        private void GridView_unitList_FocusedRowChanged(Object sender, FocusedRowChangedEventArgs e)
        {
            this._blPinRequests.Clear();

            int rowIndex = e.FocusedRowHandle;
            if (this._requestMgr == null || rowIndex < 0) return;

            UnitRequest uReq = this.GridView_unitList.GetRow(rowIndex) as UnitRequest;
            if (!(uReq.Type == (int)EntityType.CONNECTOR)) return;

            // The stored copy of the focused connector is read from the manager, so a connector
            // added in the grid but not yet validated shows no pins. Child ids that do not resolve
            // to a PinRequest are skipped.
            UnitRequest parentReq = this._requestMgr.Find<UnitRequest>(uReq.Id);
            if (parentReq == null) return;

            foreach (KeyValuePair<string, string> pair in parentReq.ChildIds)
            {
                var req = this._requestMgr.Find<PinRequest>(pair.Key);
                if (req == null) continue;

                this._blPinRequests.Add(req);
            }
        }

        /// <summary>
        /// Raises UnitSelectionCtrlEvent with the distinct ids of the selected data rows, and only
        /// while this view has focus and at least one row is selected.
        /// </summary>
        void GridView_unitList_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (!this.GridView_unitList.IsFocusedView || this.GridView_unitList.SelectedRowsCount == 0) return;

            int[] rowHandles = this.GridView_unitList.GetSelectedRows();
            // Used as an ordered set of ids, and its values are ignored. For example, selected
            // handles [-1, 0, 1] skip the group row and send two ids.
            var groupIdList = new Dictionary<string, int>();

            for (int handle = 0; handle < rowHandles.Length; handle++)
            {
                int rowIndex = rowHandles[handle];
                if (rowIndex < 0) continue;

                UnitRequest uReq = this.GridView_unitList.GetRow(rowIndex) as UnitRequest;
                if (uReq == null) continue;
                if (groupIdList.ContainsKey(uReq.Id)) continue;

                groupIdList.Add(uReq.Id, 0);
            }

            this.UnitSelectionCtrlEvent(this._design, groupIdList.Keys);
        }

        /// <summary>
        /// Same pattern as the unit grid: distinct ids of the selected pin rows are sent through
        /// PinSelectionCtrlEvent.
        /// </summary>
        private void GridView_pinList_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (!this.GridView_pinList.IsFocusedView || this.GridView_pinList.SelectedRowsCount == 0) return;
            
            int[] handles = this.GridView_pinList.GetSelectedRows();
            var groupIdList = new Dictionary<string, int>();

            for (int handle = 0; handle < handles.Length; handle++)
            {
                int rowIndex = handles[handle];
                if (rowIndex < 0) continue;

                PinRequest pReq = this.GridView_pinList.GetRow(rowIndex) as PinRequest;
                if (pReq == null) continue;
                if (groupIdList.ContainsKey(pReq.Id)) continue;

                groupIdList.Add(pReq.Id, 0);
            }

            this.PinSelectionCtrlEvent(this._design, groupIdList.Keys);
        }

        /// <summary>
        /// Gives live feedback while a pin number is typed. The colour is reset on every change,
        /// then turned red if the new text equals the number of any other pin in the current list.
        /// For example, with pins numbered "1" and "2", typing "2" into pin 1 turns it red. The
        /// edit itself is not cancelled; ValidateRow enforces uniqueness.
        /// </summary>
        private void TextEdit_pinNumber_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            PinRequest pR = this.GridView_pinList.GetRow(this.GridView_pinList.FocusedRowHandle) as PinRequest;
            if (this._requestMgr == null || pR == null) return;

            var sTextEdit = sender as TextEdit;
            sTextEdit.Properties.Appearance.ForeColor = Color.Empty;
            String newValue = e.NewValue.ToString();

            foreach (PinRequest inPair in this._blPinRequests)
            {
                if (pR.Id.Equals(inPair.Id)) continue;

                if (newValue.Equals(inPair.Number))
                {
                    sTextEdit.Properties.Appearance.ForeColor = Color.Red;
                    break;
                }
            }
        }

        /// <summary>
        /// Checks the focused unit-grid row when the grid commits it. Setting e.Valid to false
        /// makes the grid raise InvalidRowException, which shows _errorMsg. Each failing check
        /// returns at once, so only one message is reported.
        /// </summary>
        private void GridView_unitList_ValidateRow(Object sender, ValidateRowEventArgs e)
        {
            UnitRequest uR = this.GridView_unitList.GetRow(this.GridView_unitList.FocusedRowHandle) as UnitRequest;
            if (this._requestMgr == null || uR == null) return;

            e.Valid = true;
            _errorMsg = String.Empty;

            if (String.IsNullOrEmpty(uR.Name))
            {
                _errorMsg = this._lcz.GetCaption(MenuStrings.MESS_REQUIRED_VALUE);
                e.Valid = false;
                return;
            }

            var updateEnts = new List<ICircuitEntity>();
            // A connector must name a parent that the manager can find, and its name must differ
            // from its siblings' names. Siblings are the parent's ChildIds that resolve to a
            // UnitRequest, excluding the row itself.
            if (uR.Type == (int)EntityType.CONNECTOR)
            {
                if (String.IsNullOrEmpty(uR.ParentId))
                {
                    _errorMsg = this._lcz.GetCaption(MenuStrings.PARENT_PART_NAME);
                    e.Valid = false;
                    return;
                }

                var pParentReq = this._requestMgr.Find<UnitRequest>(uR.ParentId);
                if (pParentReq == null)
                {
                    _errorMsg = this._lcz.GetCaption(MenuStrings.PARENT_PART_NAME);
                    e.Valid = false;
                    return;
                }

                foreach (KeyValuePair<string, string> pair in pParentReq.ChildIds)
                {
                    var tempUR = this._requestMgr.Find<UnitRequest>(pair.Key);
                    if (tempUR == null) continue;
                    if (uR.Id.Equals(tempUR.Id)) continue;

                    if (uR.Name.Equals(tempUR.Name))
                    {
                        _errorMsg = this._lcz.GetCaption(MenuStrings.DUPLICATE);
                        e.Valid = false;
                        return;
                    }
                }

                updateEnts.Add(uR);
                // The first time a connector is validated, it is recorded in its parent's ChildIds
                // and the parent is sent along too. A connector that is already listed sends only
                // itself.
                if (!pParentReq.ChildIds.ContainsKey(uR.Id))
                {
                    pParentReq.AddChildId(uR.Id);
                    updateEnts.Add(pParentReq);
                }
            }
            else
            {
                updateEnts.Add(uR);
            }

            if (e.Valid)
            {
                // Both the changed row and, when touched, its parent are written in one
                // EditUnitRequests call.
                RequestEntityUpdator.EditUnitRequests(this._design, updateEnts);
            }
        }
        
        /// <summary>
        /// Pin counterpart of the unit check. It requires a number, a parent unit request that the
        /// manager can find, and a number unique among that parent's child pins. A missing or
        /// unknown parent does not return early: e.Valid stays false and nothing is written.
        /// </summary>
        private void GridView_pinList_ValidateRow(Object sender, ValidateRowEventArgs e)
        {
            PinRequest pReq = this.GridView_pinList.GetRow(this.GridView_pinList.FocusedRowHandle) as PinRequest;
            if (this._requestMgr == null || pReq == null) return;

            e.Valid = true;
            _errorMsg = String.Empty;

            if (String.IsNullOrEmpty(pReq.Number))
            {
                _errorMsg = this._lcz.GetCaption(MenuStrings.MESS_REQUIRED_VALUE);
                e.Valid = false;
                return;
            }

            var updateEnts = new List<ICircuitEntity>();
            if (String.IsNullOrEmpty(pReq.ParentId))
            {
                _errorMsg = this._lcz.GetCaption(MenuStrings.PARENT_PART_NAME);
                e.Valid = false;
            }
            else
            {
                UnitRequest uR = this._requestMgr.Find<UnitRequest>(pReq.ParentId);
                if (uR == null)
                {
                    _errorMsg = this._lcz.GetCaption(MenuStrings.PARENT_PART_NAME);
                    e.Valid = false;
                }
                else
                {
                    foreach (KeyValuePair<string, string> pair in uR.ChildIds)
                    {
                        var pin = this._requestMgr.Find<PinRequest>(pair.Key);
                        if (pin == null) continue;
                        if (pReq.Id.Equals(pin.Id)) continue;

                        if (pReq.Number.Equals(pin.Number))
                        {
                            _errorMsg = this._lcz.GetCaption(MenuStrings.MESS_PIN_NUMBER_DUPLICATE);
                            e.Valid = false;
                            return;
                        }
                    }

                    updateEnts.Add(pReq);
                    // The first time a pin is validated, it is added to its parent's ChildIds and
                    // the parent is written with it through EditPinRequests.
                    if (!uR.ChildIds.ContainsKey(pReq.Id))
                    {
                        uR.AddChildId(pReq.Id);
                        updateEnts.Add(uR);
                    }

                    if (e.Valid) 
                    {
                        RequestEntityUpdator.EditPinRequests(this._design, updateEnts);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the message left by ValidateRow. NoAction stops the grid's own error dialog, and
        /// the row stays in edit so it can be corrected.
        /// </summary>
        private void GridView_unitList_InvalidRowException(Object sender, InvalidRowExceptionEventArgs e)
        {
            XtraMessageBox.Show(_errorMsg);
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Hiding the control box removes the title-bar buttons from the popup edit form.
        /// </summary>
        private void GridView_unitList_ShowingPopupEditForm(Object sender, DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventArgs e)
        {
            XtraForm form = e.EditForm;
            if (form != null) form.ControlBox = false;
        }

        private void GridView_pinList_InvalidRowException(Object sender, InvalidRowExceptionEventArgs e)
        {
            XtraMessageBox.Show(_errorMsg);
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void GridView_pinList_ShowingPopupEditForm(Object sender, DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventArgs e)
        {
            XtraForm form = e.EditForm;
            if (form != null) form.ControlBox = false;
        }

        /// <summary>
        /// Dispatches on the header button's Tag string, which comes from resources. A tag matching
        /// none of these strings does nothing. Import opens a format menu at the mouse; export
        /// always uses the Default format.
        /// </summary>
        private void BarMenu_unitList_CustomHeaderButtonClick(Object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            string tag = e.Button.Tag.ToString();
            
            if (tag == "Add")       AddUnitRequestRow();
            if (tag == "Delete")    RemoveUnitRequestRow();
            if (tag == "Refresh")   RefreshRequest();

            if (tag == "Import")    this.pum_ImportExcelType.ShowPopup(Control.MousePosition);
            if (tag == "Export")    this.RequestExportCtrlEvent(this._design, RequestExcelType.Default);
        }

        private void BarMenu_pinList_CustomHeaderButtonClick(Object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            string tag = e.Button.Tag.ToString();

            if (tag == "Add")       AddPinRequestRow();
            if (tag == "Delete")    RemovePinRequestRow();
        }

        /// <summary>
        /// Raises the import event and then rebuilds the grid from the manager. Imported requests
        /// appear here only if the handler has stored them by the time it returns.
        /// </summary>
        private void Button_defaultExcelFormat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.RequestImportCtrlEvent(this._design, RequestExcelType.Default);
            this.UnitRequestRefresher();
        }

        /// <summary>
        /// Same as the default import, but passes the second Excel format.
        /// </summary>
        private void Button_zalvirioExcelFormat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.RequestImportCtrlEvent(this._design, RequestExcelType.Zalvirio);
            this.UnitRequestRefresher();
        }

        /// <summary>
        /// Opens the library selector for the focused row and writes the chosen library id and part
        /// number onto that row. Only connector rows build a candidate table; any other type leaves
        /// dataTable null and returns before a popup is shown.
        /// </summary>
        private void ButtonEdit_unitLibrary_ButtonClick(Object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            ButtonEdit sButtonEdit = sender as ButtonEdit;
            int rowIndex = this.GridView_unitList.FocusedRowHandle;
            if (this._requestMgr == null || rowIndex < 0) return;
            
            UnitRequest uReq = this.GridView_unitList.GetRow(rowIndex) as UnitRequest;

            DataTable dataTable = null;
            EntityType eType = (EntityType)uReq.Type;
            if (eType == EntityType.CONNECTOR ||
                eType == EntityType.CONNECTOR)
            {
                // The pin count comes from the manager's stored copy of this connector. A
                // connector that is not stored yet counts as 0 pins, so every part with a non-zero
                // cavity count is offered.
                var parentReq = this._requestMgr.Find<UnitRequest>(uReq.Id);
                int pinCount = 0;
                if (parentReq != null)
                {
                    pinCount = parentReq.ChildIds.Count;
                }
                dataTable = this.GetConnectorDataTableToPinCount(pinCount);
            }

            if (this._librarySelector == null || dataTable == null) return;
            
            this._librarySelector.Do(this._design, dataTable, eType);

            // The modal popup is centred on the cursor by shifting it by half the selector's size.
            // For example, with the cursor at (800, 600) and a 400×300 selector, the form is
            // placed at (600, 450).
            var pt = new Point(Cursor.Position.X - this._librarySelector.Width / 2,
                               Cursor.Position.Y - this._librarySelector.Height / 2);
            var popupForm = new Form()
            {
                Text = "Select Library",
                TopLevel = true,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                ClientSize = this._librarySelector.Size
            };
            popupForm.Controls.Add(this._librarySelector);
            popupForm.StartPosition = FormStartPosition.Manual;
            popupForm.Location = new Point(pt.X, pt.Y);
            popupForm.ShowDialog();

            var sLibraryId = this._librarySelector.SelectLibraryId;
            var sLibraryPartNumber = this._librarySelector.SelectLibraryPartNumber;
            // An empty selected id means the dialog closed without a choice, and the row is left
            // as it was.
            if (String.IsNullOrEmpty(sLibraryId)) return;
            
            uReq.LibraryId      = sLibraryId;
            uReq.PartNumber     = sLibraryPartNumber;
            sButtonEdit.Text    = sLibraryPartNumber;
        }

        /// <summary>
        /// Returns the connector parts that have room for pinCnt pins, sorted by cavity count from
        /// low to high. For example, cavities [0, 6, 2, 4] with pinCnt 3 give [4, 6]. If no row
        /// qualifies (pinCnt 8 here), the whole unfiltered source table is returned. Rows with 0
        /// cavities are always excluded from the filtered result.
        /// </summary>
        private DataTable GetConnectorDataTableToPinCount(int pinCnt)
        {
            DataTable sourceTable = MemCachedPartLib.LstDt((int)EntityType.CONNECTOR);
            if (sourceTable == null) return null;

            var rows        = new List<DataRow>();
            var cavityColNm = CommonCol.CavityCount;
            foreach (DataRow sourceRow in sourceTable.Rows)
            {
                int cavityCnt = sourceRow.Field<int>(cavityColNm);
                if (cavityCnt == 0) continue;
                if (cavityCnt < pinCnt) continue;

                rows.Add(sourceRow);
            }

            if (rows.Count != 0)
            {
                return rows.OrderBy(r => r.Field<int>(cavityColNm)).CopyToDataTable();
            }
            else return sourceTable;
        }

        /// <summary>
        /// Runs CreateUnitRequestCommand with the focused request's id. The grid is not refreshed
        /// here.
        /// </summary>
        private void InsertUnitRequestEvent(object sender, EventArgs e)
        {
            UnitRequest uR = this.GridView_unitList.GetRow(this.GridView_unitList.FocusedRowHandle) as UnitRequest;
            if (uR == null) return;
            
            var insertCmd = new CircuitDesignCommands.RequestCommand.CreateUnitRequestCommand(this._design, uR.Id);
            insertCmd.Run();
        }
        
        private void AddUnitRequestEvent(object sender, EventArgs e) { AddUnitRequestRow(); }
        private void AddPinRequestEvent(object sender, EventArgs e) { AddPinRequestRow(); }
        private void RemoveUnitRequestEvent(object sender, EventArgs e) { RemoveUnitRequestRow(); }
        private void RemovePinRequestEvent(object sender, EventArgs e) { RemovePinRequestRow(); }

        /// <summary>
        /// Both find handlers send only the focused row's id through RequestFindCtrlEvent.
        /// </summary>
        private void FindUnitRequestEvent(object sender, EventArgs e)
        {
            UnitRequest uR = this.GridView_unitList.GetRow(this.GridView_unitList.FocusedRowHandle) as UnitRequest;
            if (uR == null) return;

            this.RequestFindCtrlEvent(this._design, uR.Id);
        }

        private void FindPinRequestEvent(object sender, EventArgs e)
        {
            PinRequest pR = this.GridView_pinList.GetRow(this.GridView_pinList.FocusedRowHandle) as PinRequest;
            if (pR == null) return;

            this.RequestFindCtrlEvent(this._design, pR.Id);
        }

        private void DesignRuleCheckEvent(object sender, EventArgs e)
        {
            this.DesignRuleCheckCtrlEvent(this._design);
        }

        /// <summary>
        /// With no row focused, a new UNIT named DEVICE is added. A focused group row also has a
        /// negative handle and leads here. With a data row focused, a CONNECTOR is added: under the
        /// focused unit, or as a sibling of the focused connector. New rows only go into the
        /// binding list; nothing is sent to RequestEntityUpdator.
        /// </summary>
        private void AddUnitRequestRow()
        {
            int rowIndex = this.GridView_unitList.FocusedRowHandle;
            if (rowIndex < 0)
            {
                UnitRequest unitReq = new UnitRequest();
                unitReq.Name    = "DEVICE";
                unitReq.Type    = (int)EntityType.UNIT;
                var req         = new GroupRequest(unitReq, EntityType.UNIT);
                this._blUnitRequests.Add(req);
            }
            else
            {
                UnitRequest uReq    = this.GridView_unitList.GetRow(this.GridView_unitList.FocusedRowHandle) as UnitRequest;
                UnitRequest unitReq = new UnitRequest();
                unitReq.Name    = "CONNECTOR";
                unitReq.Type    = (int)EntityType.CONNECTOR;
                if (uReq.Type == (int)EntityType.UNIT) unitReq.ParentId = uReq.Id;
                if (uReq.Type == (int)EntityType.CONNECTOR) unitReq.ParentId = uReq.ParentId;
                var req         = new GroupRequest(unitReq, EntityType.UNIT);
                this._blUnitRequests.Add(req);
            }
        }

        /// <summary>
        /// Pins can be added only while a connector row is focused in the unit grid. The new pin's
        /// ParentId is that connector's id, which the pin ValidateRow check needs.
        /// </summary>
        private void AddPinRequestRow()
        {
            int rowIndex = this.GridView_unitList.FocusedRowHandle;
            if (rowIndex < 0) return;

            UnitRequest unitReq = this.GridView_unitList.GetRow(this.GridView_unitList.FocusedRowHandle) as UnitRequest;
            if (unitReq == null || unitReq.Type != (int)EntityType.CONNECTOR) return;

            var pinReq      = new PinRequest();
            pinReq.Name     = "PIN";
            pinReq.ParentId = unitReq.Id;
            this._blPinRequests.Add(pinReq);
        }

        /// <summary>
        /// A row the manager does not know, such as one added but never validated, is only removed
        /// from the list. For a stored request, its rows are removed from the grid; a UNIT also
        /// loses the rows of its ChildIds, so unit U with connectors C1 and C2 removes three rows.
        /// Only the request itself is passed to RemoveUnitRequests.
        /// </summary>
        private void RemoveUnitRequestRow()
        {
            UnitRequest owReq = this.GridView_unitList.GetRow(this.GridView_unitList.FocusedRowHandle) as UnitRequest;
            if (this._requestMgr == null || owReq == null) return;

            UnitRequest inputReq = this._requestMgr.Find<UnitRequest>(owReq.Id);
            if (inputReq == null)
            {
                this._blUnitRequests.Remove(owReq as GroupRequest);
            }
            else
            {
                // Rows to remove are gathered first and removed afterwards, because removing from
                // _blUnitRequests while enumerating it would throw.
                var removeReqs = new BindingList<GroupRequest>();
                foreach (GroupRequest request in this._blUnitRequests)
                {
                    if (((UnitRequest)request).Id.Equals(inputReq.Id)) removeReqs.Add(request);
                    
                    if (inputReq.Type != (int)EntityType.UNIT) continue;

                    foreach (KeyValuePair<string, string> pair in inputReq.ChildIds)
                    {
                        if (pair.Key.Equals(((UnitRequest)request).Id)) removeReqs.Add(request);
                    }
                }

                foreach (GroupRequest request in removeReqs)
                {
                    this._blUnitRequests.Remove(request);
                }

                RequestEntityUpdator.RemoveUnitRequests(this._design, new List<ICircuitEntity> { inputReq });
                this._blPinRequests.Clear();
            }
        }

        /// <summary>
        /// Same split as unit removal: a pin unknown to the manager leaves only the list, while a
        /// stored pin is also removed through RemovePinRequests.
        /// </summary>
        private void RemovePinRequestRow()
        {
            var pR = this.GridView_pinList.GetRow(this.GridView_pinList.FocusedRowHandle) as PinRequest;
            if (this._requestMgr == null || pR == null) return;

            PinRequest pinReq = this._requestMgr.Find<PinRequest>(pR.Id);
            if (pinReq == null)
            {
                this._blPinRequests.Remove(pR);
            }
            else
            {
                this._blPinRequests.Remove(pinReq);
                RequestEntityUpdator.RemovePinRequests(this._design, new List<ICircuitEntity> { pinReq });
            }
        }

        private void RefreshRequest()
        {
        }
    }
}
