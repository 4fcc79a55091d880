/*
 * Lets the user fill and order the terminal and seal lists of the focused connector cavity, and
 * feeds the connector search results back into the panel. Terminal and seal records are cached in
 * _terminalMap and _sealMap. InitTerminalSealPopupList builds a picker popup for each list and
 * hooks the picker grids to the double-click handlers, so it must run before those handlers can
 * fire. A double-click or a drag-and-drop changes the grid's BindingList and the focused cavity's
 * TerminalIds or SealIds together, and sets _saveChk. The search handlers rebuild the connector
 * grid from the filtered results and show the active filter criteria in a read-only grid.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using DevExpress.DataProcessing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using NetDataPkg;
using NetDataPkg.NewLibData;
using NewLibrary.Panel.SubPanel;
using ProjectSystem;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel : UserControl
    {
        #region TerminalSealPopup

        /// <summary>
        /// Builds the terminal and seal picker popups and attaches them to column 1 of each list.
        /// Records are fetched only when at least one cache is empty, and then both are fetched
        /// again: with terminals cached but an empty seal map, both collections are queried.
        /// </summary>
        private void InitTerminalSealPopupList()
        {
            if(_terminalMap.Count == 0 || _sealMap.Count == 0)
            {
                // Closes any open splash form first, so ShowForm is not called while another
                // splash form is still showing.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));

                // Lists the terminal fields that are passed as the projection to FindDocuments.
                var terminalBoundFields = Fields
                    .Include("Id", "Manufacturer", "PartNumber", "InternalNumber",
                    "Series", "PlatingMaterial", "CrossSectionAreaRange", "Strip");

                var sealBoundFields = Fields
                    .Include("Id", "Manufacturer", "PartNumber", "InternalNumber", 
                    "Description", "OutsideDiameterRange");

                _terminalMap = new Dictionary<string, Terminal>();
                _sealMap = new Dictionary<string, Seal>();

                _terminalMap = NetObjGetter.FindDocuments<Terminal>(_dbName, CollectionNames.Terminal, terminalBoundFields);
                _sealMap = NetObjGetter.FindDocuments<Seal>(_dbName, CollectionNames.Seal, null);

                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
            }

            // The ids are read once, here, while the popup is built. The RowStyle handler below
            // uses this snapshot, not the grid's current list.
            var terminalBinding = this.gc_terminalList.DataSource as BindingList<TerminalDataGrid>;
            var existingTerminalIds = terminalBinding?.Select(li => li.Id).ToHashSet() ?? new HashSet<string>();

            this.terminalPopup = new DevExpress.XtraEditors.PopupContainerControl();

            // ExpandPanel takes the terminal map in its fourth argument and nulls for the rest.
            // The seal panel below passes its map in the fifth argument instead.
            this.terminalExpandPnl = new NewLibrary.Panel.SubPanel.ExpandPanel("Terminal", this._dbName, _app, _terminalMap, null, null, null);
            this.terminalExpandPnl.gv_expand.DoubleClick += Gv_TerminalList_DoubleClick;

            this.terminalPopup.AutoSize = true;
            this.terminalPopup.Controls.Add(this.terminalExpandPnl);

            RepositoryItemPopupContainerEdit terminalPopupEdit = new RepositoryItemPopupContainerEdit();
            terminalPopupEdit.PopupControl = this.terminalPopup;
            gc_terminalList.RepositoryItems.Add(terminalPopupEdit);

            // Making column 1 editable and giving it the popup editor is what opens the picker
            // when that cell of a terminal row is edited.
            this.gv_terminalList.Columns[1].OptionsColumn.AllowEdit = true;
            this.gv_terminalList.Columns[1].ColumnEdit = terminalPopupEdit;

            // Grays picker rows whose terminal is already in the list. The double-click handler
            // ignores those same rows, so gray marks a choice that cannot be picked.
            this.terminalExpandPnl.gv_expand.RowStyle += (s, e) =>
            {
                // Negative handles are not data rows, such as group rows, so GetRow is only called
                // for handles of zero or more.
                if (e.RowHandle >= 0)
                {
                    var row = this.terminalExpandPnl.gv_expand.GetRow(e.RowHandle) as TerminalDataGrid;
                    if (row != null && existingTerminalIds.Contains(row.Id))
                    {
                        e.Appearance.BackColor = Color.LightGray;
                        e.Appearance.ForeColor = Color.DarkGray;
                    }
                }
            };


            // The seal popup is built the same way as the terminal popup, from the seal grid,
            // _sealMap and the seal double-click handler.
            var sealBinding = this.gc_sealList.DataSource as BindingList<SealDataGrid>;
            var existingSealIds = sealBinding?.Select(li => li.Id).ToHashSet() ?? new HashSet<string>();

            this.sealPopup = new DevExpress.XtraEditors.PopupContainerControl();

            this.sealExpandPnl = new NewLibrary.Panel.SubPanel.ExpandPanel("Seal", this._dbName, _app, null, _sealMap, null, null);
            this.sealExpandPnl.gv_expand.DoubleClick += Gv_SealList_DoubleClick;

            this.sealPopup.AutoSize = true;
            this.sealPopup.Controls.Add(this.sealExpandPnl);

            RepositoryItemPopupContainerEdit sealPopupEdit = new RepositoryItemPopupContainerEdit();
            sealPopupEdit.PopupControl = this.sealPopup;
            gc_sealList.RepositoryItems.Add(sealPopupEdit);

            this.gv_sealList.Columns[1].OptionsColumn.AllowEdit = true;
            this.gv_sealList.Columns[1].ColumnEdit = sealPopupEdit;

            this.sealExpandPnl.gv_expand.RowStyle += (s, e) =>
            {
                if (e.RowHandle >= 0)
                {
                    var row = this.sealExpandPnl.gv_expand.GetRow(e.RowHandle) as SealDataGrid;
                    if (row != null && existingSealIds.Contains(row.Id))
                    {
                        e.Appearance.BackColor = Color.LightGray;
                        e.Appearance.ForeColor = Color.DarkGray;
                    }
                }
            };
        }

        /// <summary>
        /// Copies the seal double-clicked in the picker into the focused row of the seal list and
        /// keeps the focused cavity's SealIds in step with it.
        /// </summary>
        private void Gv_SealList_DoubleClick(object sender, System.EventArgs e)
        {
            GridView gv = sender as GridView;
            DevExpress.Utils.DXMouseEventArgs ex = e as DevExpress.Utils.DXMouseEventArgs;
            // The sender is the picker's grid, so the hit test uses the mouse location on that
            // grid.
            GridHitInfo gridHit = gv.CalcHitInfo(ex.Location);

            // A double-click on a header, the group area or empty space gives a negative handle
            // and does nothing.
            if (gridHit.RowHandle < 0)
                return;

            // This check reads the live seal list rather than the snapshot behind the gray row
            // style, so a seal added after the popup was built is still refused.
            var binding = this.gc_sealList.DataSource as BindingList<SealDataGrid>;
            var existingIds = binding?.Select(li => li.Id).ToHashSet() ?? new HashSet<string>();
            var existingRow = gv.GetRow(gridHit.RowHandle) as SealDataGrid;
            if (existingRow != null && existingIds.Contains(existingRow.Id))
                return;

            // The row copied is the picker's focused row, not the row from the hit test.
            var focusedRow = gridHit.View.GetFocusedRow() as SealDataGrid;
            if (focusedRow == null)
                return;

            // Uses the data source index so the right BindingList entry is replaced even when the
            // seal grid is sorted or filtered.
            int filteredRowIndex = this.gv_sealList.GetFocusedDataSourceRowIndex();
            var gridCtrl = this.gc_sealList.DataSource as BindingList<SealDataGrid>;

            var deleteItem = gridCtrl[filteredRowIndex];

            // The grid row is replaced before the cavity data is checked, so if the duplicate
            // check below returns early, it first puts the old seal back and ends the update.
            gridCtrl[filteredRowIndex] = focusedRow;
            this.gv_sealList.RefreshData();

            int filteredCavityIndex = this.gv_cavityList.GetFocusedDataSourceRowIndex();
            // The cavity is found the same way, from the focused cavity row's data source index
            // into CavityDetails.
            CavityDetail currentCavityDetail = this._currentCavity.CavityDetails[filteredCavityIndex];

            this.gc_sealList.BeginUpdate();
            // A row with an empty Id has no seal yet, so the new id is only appended. For example,
            // picking seal "S2" on an empty row adds "S2" to SealIds.
            if (string.IsNullOrEmpty(deleteItem.Id))
            {
                currentCavityDetail.SealIds.Add(focusedRow.Id);
                _saveChk = true;
            }
            else
            {
                // Picking the seal that is already in the row leaves SealIds as it is.
                if (deleteItem.Id != focusedRow.Id)
                {
                    if (currentCavityDetail.SealIds.Contains(focusedRow.Id))
                    {
                        gridCtrl[filteredRowIndex] = deleteItem;
                        this.gv_sealList.RefreshData();
                        this.gc_sealList.EndUpdate();
                        DevExpress.XtraEditors.XtraMessageBox.Show("The selected item exists in the list.");
                        return;
                    }
                    else
                    {
                        // Remove followed by Add puts the new id at the end of SealIds, so its
                        // order can differ from the grid order until a drag-drop rewrites the
                        // list.
                        if(currentCavityDetail.SealIds.Contains(deleteItem.Id))
                        {
                            currentCavityDetail.SealIds.Remove(deleteItem.Id);
                            currentCavityDetail.SealIds.Add(focusedRow.Id);
                            _saveChk = true;
                        }
                    }
                }
            }

            // Both paths that reach here end the update begun above. The early return ends it
            // before showing its message.
            this.gv_sealList.RefreshData();
            this.gc_sealList.EndUpdate();
        }

        /// <summary>
        /// Does for terminals what Gv_SealList_DoubleClick does for seals, using the terminal list,
        /// the terminal picker and the focused cavity's TerminalIds.
        /// </summary>
        private void Gv_TerminalList_DoubleClick(object sender, System.EventArgs e)
        {
            GridView gv = sender as GridView;
            DevExpress.Utils.DXMouseEventArgs ex = e as DevExpress.Utils.DXMouseEventArgs;
            GridHitInfo gridHit = gv.CalcHitInfo(ex.Location);

            if (gridHit.RowHandle < 0)
                return;

            var binding = this.gc_terminalList.DataSource as BindingList<TerminalDataGrid>;
            var existingIds = binding?.Select(li => li.Id).ToHashSet() ?? new HashSet<string>();
            var existingRow = gv.GetRow(gridHit.RowHandle) as TerminalDataGrid;
            if (existingRow != null && existingIds.Contains(existingRow.Id))
                return;

            var focusedRow = gridHit.View.GetFocusedRow() as TerminalDataGrid;
            if (focusedRow == null)
                return;

            int filteredRowIndex = this.gv_terminalList.GetFocusedDataSourceRowIndex();
            var gridCtrl = this.gc_terminalList.DataSource as BindingList<TerminalDataGrid>;

            var deleteItem = gridCtrl[filteredRowIndex];

            // The grid row is replaced before the cavity data is checked, so if the duplicate
            // check below returns early, it first puts the old terminal back and ends the update.
            gridCtrl[filteredRowIndex] = focusedRow;
            this.gv_terminalList.RefreshData();

            int filteredCavityIndex = this.gv_cavityList.GetFocusedDataSourceRowIndex();
            CavityDetail currentCavityDetail = this._currentCavity.CavityDetails[filteredCavityIndex];

            this.gc_terminalList.BeginUpdate();
            // An empty Id marks a row with no terminal yet, so the id is appended without removing
            // anything.
            if (string.IsNullOrEmpty(deleteItem.Id))
            {
                currentCavityDetail.TerminalIds.Add(focusedRow.Id);
                _saveChk = true;
            }
            else
            {
                if (deleteItem.Id != focusedRow.Id)
                {
                    if (currentCavityDetail.TerminalIds.Contains(focusedRow.Id))
                    {
                        gridCtrl[filteredRowIndex] = deleteItem;
                        this.gv_terminalList.RefreshData();
                        this.gc_terminalList.EndUpdate();
                        DevExpress.XtraEditors.XtraMessageBox.Show("The selected item exists in the list.");
                        return;
                    }
                    else
                    {
                        // The old id is swapped for the new one only if the cavity still lists it.
                        // The new id goes to the end of TerminalIds.
                        if (currentCavityDetail.TerminalIds.Contains(deleteItem.Id))
                        {
                            currentCavityDetail.TerminalIds.Remove(deleteItem.Id);
                            currentCavityDetail.TerminalIds.Add(focusedRow.Id);
                            _saveChk = true;
                        }
                    }
                }
            }

            this.gv_terminalList.RefreshData();
            this.gc_terminalList.EndUpdate();
        }
        #endregion

        /// <summary>
        /// Shared drag-over handler for the terminal and seal grids. It copies the insert position,
        /// indicator, action and cursor that DevExpress works out for a grid drag. Setting Handled
        /// makes the grid use these values as given.
        /// </summary>
        private void Behavior_DragOver(object sender, DevExpress.Utils.DragDrop.DragOverEventArgs e)
        {
            DragOverGridEventArgs args = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
            e.InsertType = args.InsertType;
            e.InsertIndicatorLocation = args.InsertIndicatorLocation;
            e.Action = args.Action;
            Cursor.Current = args.Cursor;
            args.Handled = true;
        }

        /// <summary>
        /// Moves the dragged terminal rows to the drop point within the same grid, then rewrites
        /// the focused cavity's TerminalIds in the new grid order.
        /// </summary>
        private void TerminalBehavior_DragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            var target = e.Target as GridView;
            var source = e.Source as GridView;
            // Drops onto a different grid, and drags the behavior cancelled, are ignored.
            if (e.Action == DevExpress.Utils.DragDrop.DragDropActions.None || target != source)
                return;

            var bindingList = source.GridControl.DataSource as BindingList<TerminalDataGrid>;

            // The drop row comes from the current cursor position turned into grid coordinates,
            // then from its row handle to a BindingList index.
            Point pt = target.GridControl.PointToClient(Cursor.Position);
            GridHitInfo hitInfo = target.CalcHitInfo(pt);
            int targetRow = hitInfo.RowHandle;
            int targetIndex = target.GetDataSourceRowIndex(targetRow);

            // The drag data holds the row handles of the dragged rows. Each is turned into a
            // BindingList index so the actual row objects are collected before any of them is
            // moved.
            int[] sourceIndices = e.GetData<int[]>();

            List<TerminalDataGrid> oCombinations = new List<TerminalDataGrid>();
            for (int i = 0; i < sourceIndices.Length; i++)
            {
                int datasourceIndex = source.GetDataSourceRowIndex(sourceIndices[i]);
                var currentPswm = bindingList[datasourceIndex];
                oCombinations.Add(currentPswm);
            }

            int newRowHandle;
            switch (e.InsertType)
            {
                case DevExpress.Utils.DragDrop.InsertType.Before:
                    // Before: each item is removed and then inserted, so when the drop target lies
                    // below the last dragged row, removing that row shifts every later index down
                    // by one. Adjusting here, and again for each earlier item above the target,
                    // means iterating from the last item to the first leaves them in their
                    // original order. For example, dragging source row 1 before index 4 inserts it
                    // at index 3, directly above the row that was at 4.
                    targetIndex = targetIndex > sourceIndices[sourceIndices.Length - 1] ? targetIndex - 1 : targetIndex;
                    for (int i = oCombinations.Count - 1; i >= 0; i--)
                    {
                        TerminalDataGrid dragElement = oCombinations[i];
                        if (i < oCombinations.Count - 1 && bindingList.IndexOf(dragElement) < targetIndex)
                            targetIndex--;
                        bindingList.Remove(dragElement);
                        bindingList.Insert(targetIndex, dragElement);
                        _saveChk = true;
                    }
                    break;
                case DevExpress.Utils.DragDrop.InsertType.After:
                    // After: when the target lies above the first dragged row, the removals leave
                    // its index unchanged, so the insert point is one past it. Inserting in
                    // forward order, each later item goes just past the one before, so a
                    // selection of several rows keeps its order.
                    targetIndex = targetIndex < sourceIndices[0] ? targetIndex + 1 : targetIndex;
                    for (int i = 0; i < oCombinations.Count; i++)
                    {
                        TerminalDataGrid dragElement = oCombinations[i];
                        if (i > 0 && bindingList.IndexOf(dragElement) > targetIndex)
                            targetIndex++;
                        bindingList.Remove(dragElement);
                        bindingList.Insert(targetIndex, dragElement);
                        _saveChk = true;
                    }
                    break;
                default:
                    targetIndex = -1;
                    break;
            }
            // Focus goes to the final targetIndex, where the last item was inserted. That is the
            // first dragged row for Before, because that loop runs backwards, and the last dragged
            // row for After.
            newRowHandle = target.GetRowHandle(targetIndex);
            target.FocusedRowHandle = newRowHandle;
            target.SelectRow(target.FocusedRowHandle);

            int selectCavityRendlerId = this.gv_cavityList.GetFocusedDataSourceRowIndex();
            var bindingCavityList = this.gc_terminalList.DataSource as BindingList<TerminalDataGrid>;
            // The cavity's TerminalIds is rebuilt from the grid order because the drop reorders
            // only the BindingList. The focused cavity row is mapped to its data source index in
            // CavityDetails, so this holds whether or not the cavity grid is sorted or filtered.
            this._currentCavity.CavityDetails[selectCavityRendlerId].TerminalIds = bindingCavityList.Select(t => t.Id).ToList();
        }

        /// <summary>
        /// Does for seals what TerminalBehavior_DragDrop does for terminals. Only rows within the
        /// same seal grid are moved, and the focused cavity's SealIds is rewritten in the new grid
        /// order.
        /// </summary>
        private void SealBehavior_DragDrop(object sender, DevExpress.Utils.DragDrop.DragDropEventArgs e)
        {
            var target = e.Target as GridView;
            var source = e.Source as GridView;
            if (e.Action == DevExpress.Utils.DragDrop.DragDropActions.None || target != source)
                return;

            var bindingList = source.GridControl.DataSource as BindingList<SealDataGrid>;

            Point pt = target.GridControl.PointToClient(Cursor.Position);
            GridHitInfo hitInfo = target.CalcHitInfo(pt);
            int targetRow = hitInfo.RowHandle;
            int targetIndex = target.GetDataSourceRowIndex(targetRow);

            int[] sourceIndices = e.GetData<int[]>();

            List<SealDataGrid> oCombinations = new List<SealDataGrid>();
            for (int i = 0; i < sourceIndices.Length; i++)
            {
                int datasourceIndex = source.GetDataSourceRowIndex(sourceIndices[i]);
                var currentPswm = bindingList[datasourceIndex];
                oCombinations.Add(currentPswm);
            }

            int newRowHandle;
            switch (e.InsertType)
            {
                case DevExpress.Utils.DragDrop.InsertType.Before:
                    // Same index shift as the terminal Before case: a drop below the last dragged
                    // row moves the target up by one.
                    targetIndex = targetIndex > sourceIndices[sourceIndices.Length - 1] ? targetIndex - 1 : targetIndex;
                    for (int i = oCombinations.Count - 1; i >= 0; i--)
                    {
                        SealDataGrid dragElement = oCombinations[i];
                        if (i < oCombinations.Count - 1 && bindingList.IndexOf(dragElement) < targetIndex)
                            targetIndex--;
                        bindingList.Remove(dragElement);
                        bindingList.Insert(targetIndex, dragElement);
                        _saveChk = true;
                    }
                    break;
                case DevExpress.Utils.DragDrop.InsertType.After:
                    // Same shift as the terminal After case: a drop above the first dragged row
                    // moves the insert point one past the target.
                    targetIndex = targetIndex < sourceIndices[0] ? targetIndex + 1 : targetIndex;
                    for (int i = 0; i < oCombinations.Count; i++)
                    {
                        SealDataGrid dragElement = oCombinations[i];
                        if (i > 0 && bindingList.IndexOf(dragElement) > targetIndex)
                            targetIndex++;
                        bindingList.Remove(dragElement);
                        bindingList.Insert(targetIndex, dragElement);
                        _saveChk = true;
                    }
                    break;
                default:
                    targetIndex = -1;
                    break;
            }
            // The focused and selected row becomes the one at the final insert index.
            newRowHandle = target.GetRowHandle(targetIndex);
            target.FocusedRowHandle = newRowHandle;
            target.SelectRow(target.FocusedRowHandle);

            int selectCavityRendlerId = this.gv_cavityList.GetFocusedDataSourceRowIndex();
            var bindingCavityList = this.gc_sealList.DataSource as BindingList<SealDataGrid>;
            // The cavity's SealIds is rebuilt from the grid order because the drop reorders only
            // the BindingList. The focused cavity row is mapped to its data source index in
            // CavityDetails, so this holds whether or not the cavity grid is sorted or filtered.
            this._currentCavity.CavityDetails[selectCavityRendlerId].SealIds = bindingCavityList.Select(t => t.Id).ToList();
        }

        #region ConnectorSearch
        /// <summary>
        /// Opens the connector search popup through barManager1, passing the connector list group
        /// and the point (0,0).
        /// </summary>
        private void Sb_detailSearch_Click(object sender, System.EventArgs e)
        {
            Point headerPt = new Point(0, 0);

            this.connectorSearch.Show(this.barManager1, this.group_connectorList, headerPt);
        }

        /// <summary>
        /// Replaces the connector grid's rows with the connectors the search returned, one
        /// LibConnectorDataGrid each. The previous list is discarded, not merged.
        /// </summary>
        private void ConnectorSearch_FilterApplied(object sender, Dictionary<string, Connector> filteredConnectors)
        {
            BindingList<LibConnectorDataGrid> lst = new BindingList<LibConnectorDataGrid>();
            foreach (Connector item in filteredConnectors.Values)
            {
                // The symbol column shows "O" when the connector has at least one non-empty main
                // symbol id for any view type, and is blank otherwise.
                string hasSymbol = "";

                // For example, a connector whose symbol entry maps one view type to an empty id
                // and another to "SYM1" gets "O". A connector with no entry in _symbolMap stays
                // blank.
                if (_symbolMap.Keys.Contains(item.Id))
                {
                    foreach (KeyValuePair<SymbolViewType, string> kvp in _symbolMap[item.Id].ViewTypeToMainSymbolId)
                    {
                        if (!string.IsNullOrEmpty(kvp.Value))
                        {
                            hasSymbol = "O";
                            break;
                        }
                    }
                }

                LibConnectorDataGrid libConn = new LibConnectorDataGrid(item.Id, item.InternalNumber, item.PartNumber, item.Series, item.Status, hasSymbol);
                lst.Add(libConn);
            }
            this.gc_connectorlist.DataSource = lst;
        }
        /// <summary>
        /// Shows the active search criteria as read-only rows, each a criterion name next to its
        /// selected values. It runs on every filter change, so column and handler setup are guarded
        /// against being repeated.
        /// </summary>
        private void ConnectorSearch_FilterInfo(object sender, Dictionary<string, List<string>> infoList)
        {
            gv_filterInfo.OptionsView.RowAutoHeight = true;
            gv_filterInfo.OptionsBehavior.Editable = false;
            gv_filterInfo.OptionsView.ShowColumnHeaders = false;
            gv_filterInfo.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            gv_filterInfo.OptionsView.ShowIndicator = false;
            gv_filterInfo.OptionsSelection.EnableAppearanceFocusedRow = false;
            gv_filterInfo.OptionsSelection.EnableAppearanceFocusedCell = false;
            // Giving the focused row and cell the normal row color, with the focus appearances
            // off, keeps focus from being seen in this read-only list.
            gv_filterInfo.Appearance.FocusedRow.BackColor = gv_filterInfo.Appearance.Row.BackColor;
            gv_filterInfo.Appearance.FocusedCell.BackColor = gv_filterInfo.Appearance.Row.BackColor;
            // Columns are added only if missing, so later calls reuse them instead of adding
            // duplicates.
            if (this.gv_filterInfo.Columns["Key"] == null)
            {
                gv_filterInfo.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn()
                {
                    FieldName = "Key",
                    Visible = true,
                    Width = 35
                });
            }
            if (this.gv_filterInfo.Columns["Value"] == null)
            {
                gv_filterInfo.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn()
                {
                    FieldName = "Value",
                    Visible = true
                });
                // A memo editor with word wrap and LinesCount 0, together with RowAutoHeight, lets
                // a row grow to fit long value text on several lines.
                DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoedit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                memoedit.WordWrap = true;
                memoedit.LinesCount = 0;
                gv_filterInfo.Columns["Value"].ColumnEdit = memoedit;
            }

            // Criteria with no selected values are left out. The rest are joined with commas:
            // "Series" with ["A", "B"] becomes the row Key "Series", Value "A, B".
            var list = new List<object>();
            foreach (var kvp in infoList)
            {
                if (kvp.Value.Count > 0)
                {
                    // The anonymous type's Key and Value properties match the FieldName of the two
                    // columns, which is how the grid binds them.
                    list.Add(new { Key = kvp.Key, Value = string.Join(", ", kvp.Value) });
                }
            }
            this.gv_filterInfo.GridControl.DataSource = list;

            // Removing before adding keeps exactly one subscription however many times the filter
            // info is refreshed.
            this.gv_filterInfo.CalcRowHeight -= Gv_filterInfo_CalcRowHeight;
            this.gv_filterInfo.CalcRowHeight += Gv_filterInfo_CalcRowHeight;
        }

        /// <summary>
        /// Caps each row at the height of the rows area minus 10 pixels, so one long criterion
        /// cannot push past the visible area. For example, with a 200-pixel rows area, a row asking
        /// for 250 is given 190.
        /// </summary>
        private void Gv_filterInfo_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
            GridViewInfo vi = this.gv_filterInfo.GetViewInfo() as GridViewInfo;
            if (e.RowHeight > vi.ViewRects.Rows.Height - 10)
                e.RowHeight = vi.ViewRects.Rows.Height - 10;
        }
        #endregion

        private void CC_TopView_Click(object sender, System.EventArgs e)
        {

        }

        private void CC_SideView_Click(object sender, System.EventArgs e)
        {

        }

        private void CC_FrontView_Click(object sender, System.EventArgs e)
        {
        }
    }
}
