// Stand-in for DevExpress XtraGrid (not the real library): GridView, the table view of a GridControl, with its
// appearance and option objects and its style/draw/click events, written from the calls this project makes.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView : ColumnView
    {
        public GridView() { }

        public GridView(GridControl grid) { GridControl = grid; }

        public new GridOptionsView OptionsView => (GridOptionsView)base.OptionsView;

        public new GridOptionsBehavior OptionsBehavior => (GridOptionsBehavior)base.OptionsBehavior;

        public new GridOptionsSelection OptionsSelection => (GridOptionsSelection)base.OptionsSelection;

        protected override ColumnViewOptionsView CreateOptionsView() => new GridOptionsView();

        protected override ColumnViewOptionsBehavior CreateOptionsBehavior() => new GridOptionsBehavior();

        protected override ColumnViewOptionsSelection CreateOptionsSelection() => new GridOptionsSelection();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();

        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();

        public int IndicatorWidth { get; set; } = -1;

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

        public ScrollStyleFlags ScrollStyle { get; set; }

        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;

        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;

        public string GroupPanelText { get; set; } = string.Empty;

        public int RowHeight { get; set; } = -1;

        public int DetailHeight { get; set; } = 350;

        public int ColumnPanelRowHeight { get; set; } = -1;

        public int LeftCoord
        {
            get { return IsShownInGrid ? GridControl.Table.HorizontalScrollingOffset : 0; }
            set { if (IsShownInGrid) GridControl.Table.HorizontalScrollingOffset = Math.Max(0, value); }
        }

        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CellMergeEventHandler CellMerge;
        public event RowCellClickEventHandler RowCellClick;
        public event RowClickEventHandler RowClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event MasterRowEmptyEventHandler MasterRowEmpty;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomMasterRowEventHandler MasterRowCollapsed;
        public event ShowingPopupEditFormEventHandler ShowingPopupEditForm;
        public event EditFormShowingEventHandler EditFormShowing;
        public event EditFormPreparedEventHandler EditFormPrepared;
        public event RowHeightEventHandler CalcRowHeight;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler ColumnPositionChanged;
        public event EventHandler EndSorting;
        public event DevExpress.Data.CustomSummaryEventHandler CustomSummaryCalculate;

        public GridHitInfo CalcHitInfo(Point point) => IsShownInGrid ? GridControl.Table.CalcHitInfo(point) : new GridHitInfo { View = this, HitPoint = point };

        public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

        public DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo GetViewInfo() => new GridViewInfo(this);

        public void BestFitColumns()
        {
            if (!IsShownInGrid) return;
            foreach (var column in VisibleColumns) column.Width = GridControl.Table.BestWidth(column);
        }

        /// <summary>
        /// The fast argument is ignored here, so this always does the same fit as BestFitColumns();
        /// in DevExpress the flag picks a quicker fit.
        /// </summary>
        public void BestFitColumns(bool fast) => BestFitColumns();

        public bool IsRowVisible(int rowHandle) => IsShownInGrid && GridControl.Table.IsRowDisplayed(rowHandle);

        public void MakeRowVisible(int rowHandle) { if (IsShownInGrid) GridControl.Table.MakeRowVisible(rowHandle); }

        /// <summary>
        /// The invalidate argument is ignored here, unlike in DevExpress.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate) => MakeRowVisible(rowHandle);

        /// <summary>
        /// The body is empty here, so the column is not scrolled into view; in DevExpress this call
        /// scrolls the view horizontally until the column shows.
        /// </summary>
        public void MakeColumnVisible(GridColumn column) { }

        public int CalcColumnBestWidth(GridColumn column) => IsShownInGrid ? GridControl.Table.BestWidth(column) : column.Width;

        public void SelectCell(int rowHandle, GridColumn column)
        {
            SelectRow(rowHandle);
            if (IsShownInGrid) GridControl.Table.SelectCell(rowHandle, column);
        }

        /// <summary>
        /// This call and the next two act on whole rows here and ignore the columns; in DevExpress,
        /// with cell selection on, they select, unselect and test single cells or a block of cells.
        /// </summary>
        public void SelectCells(int startRowHandle, GridColumn startColumn, int endRowHandle, GridColumn endColumn) => SelectRange(startRowHandle, endRowHandle);

        public void UnselectCell(int rowHandle, GridColumn column) => UnselectRow(rowHandle);

        public bool IsCellSelected(int rowHandle, GridColumn column) => IsRowSelected(rowHandle);

        public GridCell[] GetSelectedCells()
        {
            var rows = GetSelectedRows();
            var columns = VisibleColumns;
            var cells = new System.Collections.Generic.List<GridCell>();
            foreach (int row in rows)
                foreach (var column in columns)
                    if (!IsShownInGrid || GridControl.Table.IsCellSelected(row, column)) cells.Add(new GridCell(row, column));
            return cells.ToArray();
        }

        public int BestFitMaxRowCount { get; set; } = -1;

        /// <summary>
        /// Here these only start and end an update batch; in DevExpress they also hold back the
        /// selection-changed events until EndSelection.
        /// </summary>
        public void BeginSelection() { BeginUpdate(); }

        public void EndSelection() { EndUpdate(); }

        /// <summary>
        /// This only repaints the focused row here; in DevExpress it also marks the row as
        /// modified.
        /// </summary>
        public void SetFocusedRowModified() { RefreshRow(FocusedRowHandle); }

        /// <summary>
        /// This returns the given handle itself when it is valid, and the invalid handle otherwise;
        /// DevExpress returns the handle of the first data row in the group.
        /// </summary>
        public int GetDataRowHandleByGroupRowHandle(int groupRowHandle) => IsValidRowHandle(groupRowHandle) ? groupRowHandle : GridControl.InvalidRowHandle;

        public void ClearGrouping()
        {
            foreach (var column in Columns) column.GroupIndex = -1;
        }

        public void UpdateTotalSummary() { if (IsShownInGrid) GridControl.Table.RefreshRowHandle(-1); }

        public void UpdateSummary() => UpdateTotalSummary();

        /// <summary>
        /// The body is empty here, as is HideCustomization; in DevExpress these open and close the
        /// Customization Form.
        /// </summary>
        public void ShowCustomization() { }

        public void HideCustomization() { }

        /// <summary>
        /// Here the three edit-form calls go to the inline cell editor; in DevExpress they show,
        /// hide and close the separate Edit Form.
        /// </summary>
        public void ShowEditForm() => ShowEditor();

        public void HideEditForm() => HideEditor();

        public void CloseEditForm() => CloseEditor();

        /// <summary>
        /// Master-detail does nothing here: no row is ever reported as expanded, and the next four
        /// calls have empty bodies, while DevExpress expands and collapses detail views.
        /// </summary>
        public bool GetMasterRowExpanded(int rowHandle) => false;

        public void SetMasterRowExpanded(int rowHandle, bool expanded) { }

        public void ExpandMasterRow(int rowHandle) { }

        public void CollapseMasterRow(int rowHandle) { }

        public void CollapseAllDetails() { }

        // ---- called by the table that shows the view ------------------------------------

        internal void RaiseRowStyle(int rowHandle, AppearanceObject appearance)
        {
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, appearance));
        }

        internal void RaiseRowCellStyle(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, appearance, GetRowCellValue(rowHandle, column)));
        }

        internal bool HasCustomDrawCell => CustomDrawCell != null;

        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) => CustomDrawCell?.Invoke(this, e);

        internal bool HasCustomDrawRowIndicator => CustomDrawRowIndicator != null;

        internal void RaiseCustomDrawRowIndicator(RowIndicatorCustomDrawEventArgs e) => CustomDrawRowIndicator?.Invoke(this, e);

        internal bool HasCustomDrawColumnHeader => CustomDrawColumnHeader != null;

        internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e) => CustomDrawColumnHeader?.Invoke(this, e);

        internal void RaiseRowCellClick(RowCellClickEventArgs e) => RowCellClick?.Invoke(this, e);

        internal void RaiseRowClick(RowClickEventArgs e) => RowClick?.Invoke(this, e);

        internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) => PopupMenuShowing?.Invoke(this, e);

        internal void RaiseColumnWidthChanged(GridColumn column) => ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column));

        internal void RaiseColumnPositionChanged() => ColumnPositionChanged?.Invoke(this, EventArgs.Empty);

        internal void RaiseEndSorting() => EndSorting?.Invoke(this, EventArgs.Empty);

        internal int RaiseCalcRowHeight(int rowHandle, int height)
        {
            if (CalcRowHeight == null) return height;
            var args = new RowHeightEventArgs(rowHandle, height);
            CalcRowHeight(this, args);
            return args.RowHeight;
        }

        // A summary of type Custom: the handler gets Start, one Calculate per row and Finalize, and sets TotalValue.
        internal object CalculateCustomSummary(GridSummaryItem item, GridColumn column)
        {
            if (CustomSummaryCalculate == null) return item.SummaryValue;
            var args = new DevExpress.Data.CustomSummaryEventArgs(GridControl.InvalidRowHandle, null, item, DevExpress.Data.CustomSummaryProcess.Start, true);
            CustomSummaryCalculate(this, args);
            for (int i = 0; i < RowCount; i++)
            {
                args.RowHandle = i;
                args.FieldValue = GetRowCellValue(i, column);
                args.SummaryProcess = DevExpress.Data.CustomSummaryProcess.Calculate;
                CustomSummaryCalculate(this, args);
            }
            args.RowHandle = GridControl.InvalidRowHandle;
            args.FieldValue = null;
            args.SummaryProcess = DevExpress.Data.CustomSummaryProcess.Finalize;
            CustomSummaryCalculate(this, args);
            return args.TotalValue;
        }

        // Whether two vertically adjacent cells show as one (OptionsView.AllowCellMerge). A column with
        // AllowMerge False never merges, and CellMerge is raised only for the columns that may merge.
        internal bool MergeCells(GridColumn column, int rowHandle1, int rowHandle2)
        {
            if (column.OptionsColumn.AllowMerge == DefaultBoolean.False) return false;
            object value1 = GetRowCellValue(rowHandle1, column), value2 = GetRowCellValue(rowHandle2, column);
            bool merge = Equals(value1, value2) && value1 != null;
            if (CellMerge != null)
            {
                var args = new CellMergeEventArgs(rowHandle1, rowHandle2, column, value1, value2) { Merge = merge };
                CellMerge(this, args);
                if (args.Handled) merge = args.Merge;
            }
            return merge;
        }

        internal DevExpress.XtraEditors.Repository.RepositoryItem GetCellEditor(int rowHandle, GridColumn column, bool forEditing)
        {
            var args = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, args);
            if (forEditing) CustomRowCellEditForEditing?.Invoke(this, args);
            return args.RepositoryItem;
        }

        internal bool RaiseEditFormShowing(int rowHandle)
        {
            var args = new EditFormShowingEventArgs(rowHandle);
            EditFormShowing?.Invoke(this, args);
            return args.Allow;
        }

        internal void RaiseShowingPopupEditForm(ShowingPopupEditFormEventArgs e) => ShowingPopupEditForm?.Invoke(this, e);

        internal void RaiseEditFormPrepared(EditFormPreparedEventArgs e) => EditFormPrepared?.Invoke(this, e);
    }

    public partial class GridCell
    {
        public GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }
    }

    // Appearance objects of a grid view; they hold the style settings and the table paints with some of them.
    public partial class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject DetailTip { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject Lines { get; } = new AppearanceObject();
        public AppearanceObject EvenRowPrint { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject CustomizationFormHint { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanelBackground { get; } = new AppearanceObject();
    }
}
