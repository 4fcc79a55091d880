// Stand-in for DevExpress XtraGrid (not the real library): ColumnView, which reads the grid's data source,
// filters and sorts its rows and gives row/cell access by row handle, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract partial class ColumnView : BaseView
    {
        /// <summary>
        /// Reads the grid's data source into a list and keeps the visible rows as a filtered,
        /// sorted map from row handle to list index. It gives cell values, display texts, focus and
        /// selection by row handle. Every data, filter or sort change runs through ApplyRows, which
        /// rebuilds the map and carries the focused and selected rows over by object. No group rows
        /// are built, so valid row handles are always 0 to RowCount - 1.
        /// </summary>
        private IList list;
        private PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
        private readonly List<int> rows = new List<int>();
        private readonly Dictionary<object, int> listIndexByRow = new Dictionary<object, int>(ReferenceComparer.Instance);
        private int[] handleByListIndex = new int[0];
        private readonly SortedSet<int> selected = new SortedSet<int>();
        private readonly Dictionary<object, Dictionary<GridColumn, object>> unboundValues = new Dictionary<object, Dictionary<GridColumn, object>>();
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private string findFilterText = string.Empty;
        private string activeFilterString = string.Empty;
        private IBindingList boundList;
        private bool reloading;

        protected ColumnView()
        {
            Columns = CreateColumnCollection();
            SortInfo = new GridColumnSortInfoCollection(this);
            ActiveFilter = new ViewFilter(this);
            OptionsFind = new ColumnViewOptionsFind();
            OptionsBehavior = CreateOptionsBehavior();
            OptionsSelection = CreateOptionsSelection();
            OptionsView = CreateOptionsView();
        }

        public GridColumnCollection Columns { get; }

        public GridColumnSortInfoCollection SortInfo { get; }

        public ViewFilter ActiveFilter { get; }

        public ColumnViewOptionsFind OptionsFind { get; }

        public ColumnViewOptionsBehavior OptionsBehavior { get; }

        public ColumnViewOptionsSelection OptionsSelection { get; }

        public ColumnViewOptionsView OptionsView { get; }

        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();

        public ColumnViewOptionsEditForm OptionsEditForm { get; } = new ColumnViewOptionsEditForm();

        public ColumnViewOptionsClipboard OptionsClipboard { get; } = new ColumnViewOptionsClipboard();

        protected virtual ColumnViewOptionsBehavior CreateOptionsBehavior() => new ColumnViewOptionsBehavior();

        protected virtual ColumnViewOptionsSelection CreateOptionsSelection() => new ColumnViewOptionsSelection();

        protected virtual ColumnViewOptionsView CreateOptionsView() => new ColumnViewOptionsView();

        public GridColumnReadOnlyCollection VisibleColumns =>
            new GridColumnReadOnlyCollection(OrderVisibleColumns(Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList()));

        public GridColumnReadOnlyCollection GroupedColumns =>
            new GridColumnReadOnlyCollection(Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList());

        // Rows are not shown in group rows; the first GroupCount sort entries are the grouped columns, which only sort.
        public int GroupCount
        {
            get { return groupCount; }
            set
            {
                groupCount = Math.Max(0, value);
                ApplyGroupIndexes();
            }
        }

        private int groupCount;

        internal void ApplyGroupIndexes()
        {
            var grouped = SortInfo.Take(groupCount).Select(s => s.Column).ToList();
            foreach (var column in Columns) column.GroupIndex = grouped.IndexOf(column);
        }

        /// <summary>
        /// RowCount always equals DataRowCount here; in DevExpress RowCount also counts the visible
        /// group rows.
        /// </summary>
        public int RowCount => rows.Count;

        public int DataRowCount => rows.Count;

        public int SelectedRowsCount => selected.Count;

        /// <summary>
        /// IsEditing is always false and ActiveEditor always null, even while the table is editing
        /// a cell, whereas DevExpress reports the open in-place editor.
        /// </summary>
        public bool IsEditing => false;

        public DevExpress.XtraEditors.BaseEdit ActiveEditor => null;

        /// <summary>
        /// EditingValue is a plain stored value that is not linked to any editor; in DevExpress it
        /// reads and writes the value of the active editor.
        /// </summary>
        public object EditingValue { get; set; }

        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set { activeFilterString = value ?? string.Empty; ApplyRows(); }
        }

        /// <summary>
        /// Changing ActiveFilterEnabled does not refilter until something else calls ApplyRows,
        /// while DevExpress applies or drops the filter as soon as the property is set.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;

        public string FindFilterText
        {
            get { return findFilterText; }
            set { findFilterText = value ?? string.Empty; ApplyRows(); }
        }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRowHandle(value, true); }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value) return;
                var prev = focusedColumn;
                focusedColumn = value;
                if (IsShownInGrid) GridControl.Table.ShowFocus();
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value));
            }
        }

        public object FocusedValue => GetRowCellValue(focusedRowHandle, focusedColumn);

        public int TopRowIndex
        {
            get { return IsShownInGrid ? GridControl.Table.TopRow : 0; }
            set { if (IsShownInGrid) GridControl.Table.TopRow = value; }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event RowObjectEventHandler RowUpdated;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowFilterEventHandler CustomRowFilter;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler RowCountChanged;
        public event EventHandler FocusedRowObjectChanged;

        // ---- data -----------------------------------------------------------------

        internal IList List => list;

        internal PropertyDescriptorCollection Properties => properties;

        internal void ReloadData()
        {
            if (reloading) return;
            reloading = true;
            try
            {
                if (boundList != null) boundList.ListChanged -= OnListChanged;
                boundList = null;
                list = null;
                properties = new PropertyDescriptorCollection(null);
                object source = GridControl?.DataSource;
                if (source != null)
                {
                    object resolved = ListBindingHelper.GetList(source, GridControl.DataMember);
                    list = resolved as IList;
                    if (list == null && resolved is IEnumerable enumerable && !(resolved is string))
                        list = enumerable.Cast<object>().ToList();
                    if (list == null) list = new List<object> { resolved };
                    properties = ListBindingHelper.GetListItemProperties(list);
                    boundList = list as IBindingList;
                    if (boundList != null) boundList.ListChanged += OnListChanged;
                }
                if (Columns.Count == 0 && PopulateOnLoad) PopulateColumns();
                foreach (var column in Columns) column.ResetBinding();
                ApplyRows();
            }
            finally
            {
                reloading = false;
            }
            RaiseDataSourceChanged();
        }

        internal virtual bool PopulateOnLoad => OptionsBehavior.AutoPopulateColumns;

        internal virtual GridColumn CreateColumn() => new GridColumn();

        internal virtual GridColumnCollection CreateColumnCollection() => new GridColumnCollection(this);

        internal virtual List<GridColumn> OrderVisibleColumns(List<GridColumn> visible) => visible;

        internal virtual string HeaderText(GridColumn column) => column.GetCaption();

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                properties = ListBindingHelper.GetListItemProperties(list);
                foreach (var column in Columns) column.ResetBinding();
            }
            if (!IsLocked) ApplyRows();
        }

        internal PropertyDescriptor FindProperty(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return null;
            return properties.Find(fieldName, false) ?? properties.Find(fieldName, true);
        }

        // Rebuilds the row handle -> list index map from the filter, the find text and the sort columns.
        internal void ApplyRows()
        {
            object focusedRow = GetRow(focusedRowHandle);
            var selectedRows = selected.Select(GetRow).Where(r => r != null).ToList();
            int oldCount = rows.Count;
            rows.Clear();
            RebuildIndexMaps();
            if (list != null)
            {
                Predicate<object> filter = BuildFilter();
                for (int i = 0; i < list.Count; i++)
                {
                    bool visible = true;
                    if (CustomRowFilter != null)
                    {
                        var args = new RowFilterEventArgs(i, true);
                        CustomRowFilter(this, args);
                        if (args.Handled) visible = args.Visible;
                        else visible = filter == null || filter(list[i]);
                    }
                    else if (filter != null) visible = filter(list[i]);
                    if (visible) rows.Add(i);
                }
                SortRows();
            }
            RebuildIndexMaps();
            selected.Clear();
            foreach (var row in selectedRows)
            {
                int handle = GetRowHandleOfRow(row);
                if (handle >= 0) selected.Add(handle);
            }
            int newFocus = focusedRow == null ? (rows.Count > 0 ? 0 : GridControl.InvalidRowHandle) : GetRowHandleOfRow(focusedRow);
            if (newFocus < 0 && rows.Count > 0) newFocus = Math.Min(Math.Max(focusedRowHandle, 0), rows.Count - 1);
            if (rows.Count == 0) newFocus = GridControl.InvalidRowHandle;
            if (IsShownInGrid) GridControl.Table.Rebuild();
            SetFocusedRowHandle(newFocus, false);
            if (oldCount != rows.Count) RowCountChanged?.Invoke(this, EventArgs.Empty);
        }

        private Predicate<object> BuildFilter()
        {
            var parts = new List<Predicate<object>>();
            if (ActiveFilterEnabled && !string.IsNullOrWhiteSpace(activeFilterString))
            {
                var match = CriteriaFilter.Build(activeFilterString, this);
                if (match != null) parts.Add(match);
            }
            foreach (var column in Columns)
            {
                var info = column.FilterInfo;
                if (info != null && !string.IsNullOrEmpty(info.FilterString))
                {
                    var match = CriteriaFilter.Build(info.FilterString, this);
                    if (match != null) parts.Add(match);
                }
            }
            if (!string.IsNullOrWhiteSpace(findFilterText))
            {
                string text = findFilterText.Trim();
                var columns = FindColumns();
                parts.Add(row => columns.Any(c => (GetDisplayText(row, c) ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0));
            }
            if (parts.Count == 0) return null;
            return row => parts.All(p => p(row));
        }

        private List<GridColumn> FindColumns()
        {
            string names = OptionsFind.FindFilterColumns;
            if (string.IsNullOrEmpty(names) || names == "*") return VisibleColumns.ToList();
            var wanted = new HashSet<string>(names.Split(';').Select(n => n.Trim()));
            return Columns.Where(c => wanted.Contains(c.FieldName)).ToList();
        }

        private void SortRows()
        {
            var sortColumns = Columns.Where(c => c.SortOrder != DevExpress.Data.ColumnSortOrder.None)
                .OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).ToList();
            if (sortColumns.Count == 0) return;
            var keyed = rows.Select((listIndex, order) => new { listIndex, order }).ToList();
            keyed.Sort((a, b) =>
            {
                foreach (var column in sortColumns)
                {
                    int result = CompareValues(GetListValue(a.listIndex, column), GetListValue(b.listIndex, column));
                    if (result != 0) return column.SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? -result : result;
                }
                return a.order.CompareTo(b.order);
            });
            rows.Clear();
            rows.AddRange(keyed.Select(k => k.listIndex));
        }

        internal static int CompareValues(object x, object y)
        {
            if (x == DBNull.Value) x = null;
            if (y == DBNull.Value) y = null;
            if (x == null) return y == null ? 0 : -1;
            if (y == null) return 1;
            if (x.GetType() == y.GetType() && x is IComparable comparable) return comparable.CompareTo(y);
            if (IsNumber(x) && IsNumber(y)) return Convert.ToDouble(x).CompareTo(Convert.ToDouble(y));
            return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value) =>
            value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal
            || value is uint || value is ulong || value is ushort || value is sbyte;

        private object GetListValue(int listIndex, GridColumn column) => GetValue(list[listIndex], column);

        internal object GetValue(object row, GridColumn column)
        {
            if (row == null || column == null) return null;
            if (column.IsUnbound)
            {
                if (CustomUnboundColumnData != null)
                {
                    var args = new CustomColumnDataEventArgs(column, IndexOfRow(row), null, true, row);
                    CustomUnboundColumnData(this, args);
                    return args.Value;
                }
                return unboundValues.TryGetValue(row, out var values) && values.TryGetValue(column, out var stored) ? stored : null;
            }
            var property = column.Property;
            return property?.GetValue(row);
        }

        internal void SetValue(object row, GridColumn column, object value)
        {
            if (row == null || column == null) return;
            if (column.IsUnbound)
            {
                if (CustomUnboundColumnData != null)
                {
                    CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, IndexOfRow(row), value, false, row));
                    return;
                }
                if (!unboundValues.TryGetValue(row, out var values)) unboundValues[row] = values = new Dictionary<GridColumn, object>();
                values[column] = value;
                return;
            }
            var property = column.Property;
            if (property == null || property.IsReadOnly) return;
            object converted = ConvertValue(value, property.PropertyType);
            property.SetValue(row, converted);
            if (row is DataRowView rowView && rowView.IsEdit) rowView.EndEdit();
        }

        private int IndexOfRow(object row)
        {
            if (list == null || row == null) return -1;
            if (listIndexByRow.TryGetValue(row, out int index) && index < list.Count && ReferenceEquals(list[index], row)) return index;
            return list.IndexOf(row);
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || value == DBNull.Value)
            {
                if (type == typeof(object) || !type.IsValueType || Nullable.GetUnderlyingType(type) != null) return null;
                return value == DBNull.Value ? value : Activator.CreateInstance(type);
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            try
            {
                if (target.IsEnum) return value is string s ? Enum.Parse(target, s) : Enum.ToObject(target, value);
                var converter = TypeDescriptor.GetConverter(target);
                if (value is string text && converter.CanConvertFrom(typeof(string))) return converter.ConvertFromString(null, CultureInfo.CurrentCulture, text);
                return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return value;
            }
        }

        internal string GetDisplayText(object row, GridColumn column)
        {
            object value = GetValue(row, column);
            string text = column.ColumnEdit != null && string.IsNullOrEmpty(column.DisplayFormat.FormatString)
                ? column.ColumnEdit.GetDisplayText(value) : column.FormatValue(value);
            if (CustomColumnDisplayText != null)
            {
                var args = new CustomColumnDisplayTextEventArgs(column, value, text, GetRowHandleOfRow(row));
                CustomColumnDisplayText(this, args);
                text = args.DisplayText;
            }
            return text;
        }

        // Row handle of a list item: found by reference through the index maps, else by Equals.
        private int GetRowHandleOfRow(object row)
        {
            if (row == null || list == null) return GridControl.InvalidRowHandle;
            int listIndex = IndexOfRow(row);
            if (listIndex >= 0 && listIndex < handleByListIndex.Length && handleByListIndex[listIndex] >= 0) return handleByListIndex[listIndex];
            return GridControl.InvalidRowHandle;
        }

        private void RebuildIndexMaps()
        {
            listIndexByRow.Clear();
            int count = list?.Count ?? 0;
            handleByListIndex = new int[count];
            for (int i = 0; i < count; i++)
            {
                handleByListIndex[i] = GridControl.InvalidRowHandle;
                object item = list[i];
                if (item != null && !listIndexByRow.ContainsKey(item)) listIndexByRow[item] = i;
            }
            for (int handle = 0; handle < rows.Count; handle++) handleByListIndex[rows[handle]] = handle;
        }

        private sealed partial class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y) => ReferenceEquals(x, y);

            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }

        // ---- rows -------------------------------------------------------------------

        public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count;

        public bool IsDataRow(int rowHandle) => IsValidRowHandle(rowHandle);

        /// <summary>
        /// This is always false here, while DevExpress gives group rows negative handles and
        /// returns true for them.
        /// </summary>
        public bool IsGroupRow(int rowHandle) => false;

        public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;

        public bool IsFilterRow(int rowHandle) => rowHandle == GridControl.AutoFilterRowHandle;

        public virtual object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) && list != null && rows[rowHandle] < list.Count ? list[rows[rowHandle]] : null;

        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row ?? GetRow(rowHandle) as DataRow;

        public object GetFocusedRow() => GetRow(focusedRowHandle);

        public DataRow GetFocusedDataRow() => GetDataRow(focusedRowHandle);

        public int GetDataSourceRowIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? rows[rowHandle] : -1;

        public int GetFocusedDataSourceRowIndex() => GetDataSourceRowIndex(focusedRowHandle);

        public int GetRowHandle(int dataSourceRowIndex)
        {
            return dataSourceRowIndex >= 0 && dataSourceRowIndex < handleByListIndex.Length ? handleByListIndex[dataSourceRowIndex] : GridControl.InvalidRowHandle;
        }

        public int GetVisibleIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? rowHandle : -1;

        public int GetVisibleRowHandle(int visibleIndex) => IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle;

        public object GetRowCellValue(int rowHandle, GridColumn column) => GetValue(GetRow(rowHandle), column);

        public object GetRowCellValue(int rowHandle, string fieldName) => GetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? Columns.Transient(fieldName));

        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(focusedRowHandle, column);

        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(focusedRowHandle, fieldName);

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object row = GetRow(rowHandle);
            return row == null || column == null ? string.Empty : GetDisplayText(row, column);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName) ?? Columns.Transient(fieldName));

        public string GetFocusedRowCellDisplayText(GridColumn column) => GetRowCellDisplayText(focusedRowHandle, column);

        public string GetFocusedRowCellDisplayText(string fieldName) => GetRowCellDisplayText(focusedRowHandle, fieldName);

        public string GetFocusedDisplayText() => GetRowCellDisplayText(focusedRowHandle, focusedColumn);

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            SetValue(row, column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (IsShownInGrid) GridControl.Table.RefreshRowHandle(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? Columns.Transient(fieldName), value);

        public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(focusedRowHandle, column, value);

        public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(focusedRowHandle, fieldName, value);

        public void SetFocusedValue(object value) => SetRowCellValue(focusedRowHandle, focusedColumn, value);

        // Called by the table when the user edits a cell.
        internal void EditCell(int rowHandle, GridColumn column, object value)
        {
            SetRowCellValue(rowHandle, column, value);
            // ValidateRow, and then RowUpdated or InvalidRowException, follow every single cell
            // edit here, whereas DevExpress raises them once when the row is posted, that is on
            // leaving the row or on UpdateCurrentRow.
            var validate = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow?.Invoke(this, validate);
            if (!validate.Valid)
            {
                var invalid = new InvalidRowExceptionEventArgs(validate.ErrorText, GetRow(rowHandle));
                InvalidRowException?.Invoke(this, invalid);
                if (invalid.ExceptionMode == DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError)
                    MessageBox.Show(invalid.ErrorText, invalid.WindowCaption);
            }
            else RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, GetRow(rowHandle)));
        }

        internal bool RaiseShowingEditor()
        {
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void RaiseShownEditor() { ShownEditor?.Invoke(this, EventArgs.Empty); }

        internal void RaiseHiddenEditor() { HiddenEditor?.Invoke(this, EventArgs.Empty); }

        public int LocateByValue(string fieldName, object value)
        {
            var column = Columns.ColumnByFieldName(fieldName) ?? Columns.Transient(fieldName);
            for (int i = 0; i < rows.Count; i++)
            {
                object cell = GetRowCellValue(i, column);
                if (Equals(cell, value) || (cell != null && value != null && CompareValues(cell, value) == 0)) return i;
            }
            return GridControl.InvalidRowHandle;
        }

        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int i = Math.Max(0, startRowHandle); i < rows.Count; i++)
            {
                object cell = GetRowCellValue(i, column);
                if (Equals(cell, value) || (cell != null && value != null && CompareValues(cell, value) == 0)) return i;
            }
            return GridControl.InvalidRowHandle;
        }

        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            for (int i = Math.Max(0, startRowHandle); i < rows.Count; i++)
                if (GetRowCellDisplayText(i, column) == text) return i;
            return GridControl.InvalidRowHandle;
        }

        public virtual void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            if (row is DataRowView rowView) rowView.Delete();
            else if (!list.IsReadOnly && !list.IsFixedSize) list.Remove(row);
            if (boundList == null) ApplyRows();
        }

        public void DeleteSelectedRows()
        {
            var toDelete = GetSelectedRows().Select(GetRow).Where(r => r != null).ToList();
            BeginUpdate();
            try
            {
                foreach (var row in toDelete)
                {
                    if (row is DataRowView rowView) rowView.Delete();
                    else if (!list.IsReadOnly && !list.IsFixedSize) list.Remove(row);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual void AddNewRow()
        {
            // The new item is added straight to the list, committed at once (EndEdit on a
            // DataRowView) and given an ordinary row handle before InitNewRow fires. DevExpress
            // instead holds a new row in the new item row until it is posted.
            if (list == null) return;
            object row = null;
            if (list is IBindingList bindingList && bindingList.AllowNew) row = bindingList.AddNew();
            else if (!list.IsFixedSize && !list.IsReadOnly)
            {
                Type itemType = ListBindingHelper.GetListItemType(list);
                if (itemType != null && itemType != typeof(object) && itemType.GetConstructor(Type.EmptyTypes) != null)
                {
                    row = Activator.CreateInstance(itemType);
                    list.Add(row);
                }
            }
            if (row is DataRowView rowView) rowView.EndEdit();
            ApplyRows();
            int handle = GetRowHandleOfRow(row);
            if (handle >= 0)
            {
                FocusedRowHandle = handle;
                InitNewRow?.Invoke(this, new InitNewRowEventArgs(handle));
            }
        }

        public void AddNewRow(object row)
        {
            list?.Add(row);
            ApplyRows();
        }

        public override void RefreshData() { RefreshViewData(); }

        private void RefreshViewData()
        {
            if (IsLocked) return;
            object current = GridControl == null || GridControl.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource, GridControl.DataMember);
            if (list == null || current == null || !ReferenceEquals(current, list) && !(current is IEnumerable && list is List<object>)) ReloadData();
            else ApplyRows();
        }

        public void RefreshRow(int rowHandle) { if (IsShownInGrid) GridControl.Table.RefreshRowHandle(rowHandle); }

        public void InvalidateRow(int rowHandle) => RefreshRow(rowHandle);

        public void InvalidateRowCell(int rowHandle, GridColumn column) => RefreshRow(rowHandle);

        /// <summary>
        /// This only commits the table's pending cell edit and raises no ValidateRow, unlike
        /// DevExpress, which validates and posts the focused row here.
        /// </summary>
        public void UpdateCurrentRow() { if (IsShownInGrid) GridControl.Table.CommitEdit(DataGridViewDataErrorContexts.Commit); }

        /// <summary>
        /// This always returns true, whereas DevExpress returns false when the editor's value fails
        /// validation.
        /// </summary>
        public bool PostEditor()
        {
            if (IsShownInGrid) GridControl.Table.CommitEdit(DataGridViewDataErrorContexts.Commit);
            return true;
        }

        public void CloseEditor() { PostEditor(); if (IsShownInGrid) GridControl.Table.EndEdit(); }

        public void ShowEditor() { if (IsShownInGrid) GridControl.Table.BeginEdit(true); }

        public void HideEditor() { if (IsShownInGrid) GridControl.Table.CancelEdit(); }

        /// <summary>
        /// This only hides the editor, whereas DevExpress also discards the edits pending on the
        /// focused row.
        /// </summary>
        public void CancelUpdateCurrentRow() { HideEditor(); }

        // ---- focus and selection --------------------------------------------------------

        internal void SetFocusedRowHandle(int value, bool scroll)
        {
            if (!IsValidRowHandle(value)) value = rows.Count == 0 ? GridControl.InvalidRowHandle : (value < 0 ? value : rows.Count - 1);
            if (value == focusedRowHandle)
            {
                if (scroll && IsShownInGrid) GridControl.Table.ShowFocus();
                return;
            }
            int prev = focusedRowHandle;
            focusedRowHandle = value;
            if (!OptionsSelection.MultiSelect && value >= 0)
            {
                selected.Clear();
                selected.Add(value);
            }
            if (IsShownInGrid)
            {
                GridControl.Table.ShowFocus();
                if (GridControl.UseEmbeddedNavigator) GridControl.EmbeddedNavigator.UpdateState(GridControl);
            }
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, value));
            FocusedRowObjectChanged?.Invoke(this, EventArgs.Empty);
        }

        public void MoveFirst() => FocusedRowHandle = rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;

        public void MoveLast() => FocusedRowHandle = rows.Count - 1;

        public void MoveLastVisible() => MoveLast();

        public void MoveNext() { if (focusedRowHandle + 1 < rows.Count) FocusedRowHandle = focusedRowHandle + 1; }

        public void MovePrev() { if (focusedRowHandle > 0) FocusedRowHandle = focusedRowHandle - 1; }

        public void MoveBy(int delta) => FocusedRowHandle = Math.Max(0, Math.Min(rows.Count - 1, focusedRowHandle + delta));

        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
            return selected.Where(IsValidRowHandle).ToArray();
        }

        public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || selected.Contains(rowHandle)) return;
            if (!OptionsSelection.MultiSelect) selected.Clear();
            selected.Add(rowHandle);
            OnSelectionChanged(new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
        }

        public void UnselectRow(int rowHandle)
        {
            if (!selected.Remove(rowHandle)) return;
            OnSelectionChanged(new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Remove, rowHandle));
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            int from = Math.Max(0, Math.Min(startRowHandle, endRowHandle));
            int to = Math.Min(rows.Count - 1, Math.Max(startRowHandle, endRowHandle));
            for (int i = from; i <= to; i++) selected.Add(i);
            OnSelectionChanged(new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
        }

        public void SelectRows(int startRowHandle, int endRowHandle) => SelectRange(startRowHandle, endRowHandle);

        public void SelectAll()
        {
            for (int i = 0; i < rows.Count; i++) selected.Add(i);
            OnSelectionChanged(new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
        }

        public void ClearSelection()
        {
            if (selected.Count == 0) return;
            selected.Clear();
            OnSelectionChanged(new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
        }

        // Selection made by the user in the table.
        internal void SetSelectionFromTable(IEnumerable<int> handles)
        {
            var set = new SortedSet<int>(handles.Where(IsValidRowHandle));
            if (set.SetEquals(selected)) return;
            selected.Clear();
            foreach (int handle in set) selected.Add(handle);
            SelectionChanged?.Invoke(this, new DevExpress.Data.SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1));
        }

        internal bool IsSelectedInternal(int rowHandle) => selected.Contains(rowHandle);

        private void OnSelectionChanged(DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (IsShownInGrid) GridControl.Table.ShowSelection();
            SelectionChanged?.Invoke(this, e);
        }

        // ---- columns, sorting, filtering -------------------------------------------------

        public virtual void PopulateColumns()
        {
            Columns.Clear();
            int index = 0;
            foreach (PropertyDescriptor property in properties)
            {
                if (!property.IsBrowsable) continue;
                var column = Columns.AddField(property.Name);
                column.Caption = string.IsNullOrEmpty(property.DisplayName) ? property.Name : property.DisplayName;
                column.VisibleIndex = index++;
            }
        }

        public void PopulateColumns(object dataSource)
        {
            var saved = properties;
            properties = ListBindingHelper.GetListItemProperties(dataSource);
            PopulateColumns();
            properties = saved;
            foreach (var column in Columns) column.ResetBinding();
        }

        public void ClearSorting()
        {
            foreach (var column in Columns) { column.SetSortOrderSilently(DevExpress.Data.ColumnSortOrder.None); column.SortIndex = -1; }
            ApplyRows();
        }

        public void ClearColumnsFilter()
        {
            foreach (var column in Columns) column.FilterInfo = new ColumnFilterInfo();
            activeFilterString = string.Empty;
            ApplyRows();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ApplyFindFilter(string text) => FindFilterText = text;

        public void ShowFindPanel() { OptionsFind.AlwaysVisible = true; if (IsShownInGrid) GridControl.Table.ShowFindPanel(true); }

        public void HideFindPanel() { if (IsShownInGrid) GridControl.Table.ShowFindPanel(false); FindFilterText = string.Empty; }

        public void BeginSort() { BeginUpdate(); }

        public void EndSort() { EndUpdate(); }

        internal void OnColumnSortChanged() { if (!IsLocked && list != null) ApplyRows(); }

        internal void OnColumnsChanged() { if (!IsLocked && IsShownInGrid) GridControl.Table.Rebuild(); }

        internal void RaiseColumnFilterChanged()
        {
            ApplyRows();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override List<string[]> GetExportTable()
        {
            var columns = VisibleColumns.ToList();
            var table = new List<string[]> { columns.Select(c => c.GetCaption()).ToArray() };
            for (int i = 0; i < rows.Count; i++) table.Add(columns.Select(c => GetRowCellDisplayText(i, c)).ToArray());
            return table;
        }

        /// <summary>
        /// Both group methods do nothing in this stub, which shows no group rows; in DevExpress
        /// they expand or collapse every group row.
        /// </summary>
        public void ExpandAllGroups() { }

        public void CollapseAllGroups() { }

        public void CopyToClipboard()
        {
            var columns = VisibleColumns.ToList();
            var text = new System.Text.StringBuilder();
            if (OptionsClipboard.CopyColumnHeaders != DevExpress.Utils.DefaultBoolean.False)
                text.AppendLine(string.Join("\t", columns.Select(c => c.GetCaption())));
            foreach (int handle in GetSelectedRows()) text.AppendLine(string.Join("\t", columns.Select(c => GetRowCellDisplayText(handle, c))));
            if (text.Length > 0) Clipboard.SetText(text.ToString());
        }
    }
}
