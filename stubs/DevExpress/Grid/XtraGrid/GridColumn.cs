// Stand-in for DevExpress XtraGrid (not the real library): grid columns, their collection, sort and filter
// info, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// Models the grid's columns, their options, and their sort and filter state for a ColumnView.
    /// Each column keeps a back-reference to its view: GridColumnCollection sets it on insert and
    /// clears it on removal. Most setters then report the change to that view through
    /// OnColumnsChanged or OnColumnSortChanged. A column looks up its PropertyDescriptor from the
    /// view by field name and caches it until FieldName changes or the column is inserted again;
    /// with no view it keeps retrying. Every insert, removal or clear in
    /// GridColumnSortInfoCollection rewrites SortOrder and SortIndex on all of the view's columns
    /// without per-column notifications, then reapplies group indexes and notifies the view once.
    /// </summary>
    public enum FixedStyle { None, Left, Right }

    public enum ColumnFilterType { None, Value, Custom, AutoFilter }

    public partial class GridColumn : Component
    {
        private string fieldName = string.Empty;
        private string caption = string.Empty;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private DevExpress.Data.ColumnSortOrder sortOrder;
        private PropertyDescriptor property;
        private bool propertyResolved;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            OptionsEditForm = new OptionsColumnEditForm();
            AppearanceCell = new DevExpress.Utils.AppearanceObject();
            AppearanceHeader = new DevExpress.Utils.AppearanceObject();
            DisplayFormat = new DevExpress.Utils.FormatInfo();
            GroupFormat = new DevExpress.Utils.FormatInfo();
            Summary = new GridColumnSummaryItemCollection(this);
            FilterInfo = new ColumnFilterInfo();
        }

        public string Name { get; set; } = string.Empty;

        public ColumnView View { get; internal set; }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; ResetBinding(); View?.OnColumnsChanged(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; View?.OnColumnsChanged(); }
        }

        public string CustomizationCaption { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = View == null ? 0 : View.Columns.Count(c => c.Visible && c != this);
                if (!value) visibleIndex = -1;
                View?.OnColumnsChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            // Other columns keep their VisibleIndex in this stub, so two columns can share one
            // index, unlike XtraGrid, which moves the column to that position and renumbers the
            // other visible columns.
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                View?.OnColumnsChanged();
            }
        }

        public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);

        public int ColumnHandle => AbsoluteIndex;

        public int Width
        {
            get { return width; }
            set { width = value; View?.OnColumnsChanged(); }
        }

        public int VisibleWidth => width;

        public int MinWidth { get; set; } = 20;

        public int MaxWidth { get; set; }

        public FixedStyle Fixed { get; set; }

        public object Tag { get; set; }

        public bool ReadOnly => OptionsColumn.ReadOnly || property != null && property.IsReadOnly;

        public OptionsColumn OptionsColumn { get; }

        public OptionsColumnFilter OptionsFilter { get; }

        public OptionsColumnEditForm OptionsEditForm { get; }

        public DevExpress.Utils.AppearanceObject AppearanceCell { get; }

        public DevExpress.Utils.AppearanceObject AppearanceHeader { get; }

        public DevExpress.Utils.FormatInfo DisplayFormat { get; }

        public DevExpress.Utils.FormatInfo GroupFormat { get; }

        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; View?.OnColumnsChanged(); }
        }

        private DevExpress.XtraEditors.Repository.RepositoryItem columnEdit;

        /// <summary>
        /// This stub returns ColumnEdit as is, which is null when no editor was assigned, unlike
        /// XtraGrid, which returns the editor actually used, a default one for the column's type
        /// when ColumnEdit is empty.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItem RealColumnEdit => ColumnEdit;

        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }

        public string UnboundExpression { get; set; } = string.Empty;

        public string UnboundDataType { get; set; }

        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }

        public int SortIndex { get; set; } = -1;

        public DevExpress.Data.ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (value != DevExpress.Data.ColumnSortOrder.None && SortIndex < 0 && View != null)
                    SortIndex = View.Columns.Count(c => c != this && c.SortOrder != DevExpress.Data.ColumnSortOrder.None);
                if (value == DevExpress.Data.ColumnSortOrder.None) SortIndex = -1;
                View?.OnColumnSortChanged();
            }
        }

        public int GroupIndex { get; set; } = -1;

        public int ImageIndex { get; set; } = -1;

        public ColumnFilterInfo FilterInfo { get; set; }

        public string FilterMode { get; set; }

        public GridColumnSummaryItemCollection Summary { get; }

        public GridColumnSummaryItem SummaryItem => Summary.Count > 0 ? Summary[0] : Summary.Add();

        public Type ColumnType => Property?.PropertyType ?? UnboundTypeToType();

        public bool IsUnbound => UnboundType != DevExpress.Data.UnboundColumnType.Bound;

        internal PropertyDescriptor Property
        {
            get
            {
                if (!propertyResolved)
                {
                    property = View?.FindProperty(fieldName);
                    propertyResolved = View != null;
                }
                return property;
            }
        }

        internal void ResetBinding()
        {
            property = null;
            propertyResolved = false;
        }

        internal void SetSortOrderSilently(DevExpress.Data.ColumnSortOrder value) { sortOrder = value; }

        private Type UnboundTypeToType()
        {
            switch (UnboundType)
            {
                case DevExpress.Data.UnboundColumnType.Integer: return typeof(int);
                case DevExpress.Data.UnboundColumnType.Decimal: return typeof(decimal);
                case DevExpress.Data.UnboundColumnType.DateTime: return typeof(DateTime);
                case DevExpress.Data.UnboundColumnType.String: return typeof(string);
                case DevExpress.Data.UnboundColumnType.Boolean: return typeof(bool);
                default: return typeof(object);
            }
        }

        public string GetCaption() => string.IsNullOrEmpty(caption) ? SplitFieldName(fieldName) : caption;

        public string GetTextCaption() => GetCaption();

        public int GetBestWidth() => View?.GridControl?.Table.BestWidth(this) ?? width;

        public void BestFit()
        {
            if (View?.GridControl != null) Width = View.GridControl.Table.BestWidth(this);
        }

        public void ClearFilter()
        {
            FilterInfo = new ColumnFilterInfo();
            View?.RaiseColumnFilterChanged();
        }

        public override string ToString() => GetCaption();

        // Text of a cell value with the column's display format.
        internal string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            string format = DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(format))
            {
                try
                {
                    return format.Contains("{") ? string.Format(CultureInfo.CurrentCulture, format, value)
                        : value is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
                }
                catch (FormatException)
                {
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static string SplitFieldName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            var text = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) text.Append(' ');
                text.Append(name[i]);
            }
            return text.ToString();
        }
    }

    public partial class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean AllowSort { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean AllowMerge { get; set; }
        public bool AllowShowHide { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool Printable { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean AllowIncrementalSearch { get; set; }
        public bool TabStop { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean ShowButtonMode { get; set; }
    }

    public partial class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public bool ShowEmptyDateFilter { get; set; }
        public DevExpress.XtraGrid.Columns.AutoFilterCondition AutoFilterCondition { get; set; }
        public DevExpress.XtraGrid.Columns.FilterPopupMode FilterPopupMode { get; set; }
    }

    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, DateAlt, Excel }

    public partial class OptionsColumnEditForm
    {
        public DevExpress.Utils.DefaultBoolean Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int ColumnSpan { get; set; } = 1;
        public int RowSpan { get; set; } = 1;
        public bool StartNewRow { get; set; }
        public bool UseEditorColRowSpan { get; set; } = true;
        public string Caption { get; set; } = string.Empty;
    }

    // Filter of one column; FilterString holds criteria text such as "[Name] = 'x'".
    public partial class ColumnFilterInfo
    {
        public ColumnFilterInfo() { }

        public ColumnFilterInfo(string filterString) { FilterString = filterString; Type = ColumnFilterType.Custom; }

        public ColumnFilterInfo(string filterString, string displayText) : this(filterString) { DisplayText = displayText; }

        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString)
        {
            Type = type;
            Value = value;
            FilterString = filterString;
        }

        public ColumnFilterInfo(string filterString, string displayText, object value, ColumnFilterType type)
        {
            FilterString = filterString;
            DisplayText = displayText;
            Value = value;
            Type = type;
        }

        public ColumnFilterInfo(GridColumn column, object value)
        {
            Type = ColumnFilterType.Value;
            Value = value;
            FilterString = value == null ? "[" + column.FieldName + "] Is Null" : "[" + column.FieldName + "] = " + CriteriaFilter.Literal(value);
        }

        public ColumnFilterType Type { get; }

        public object Value { get; }

        public string FilterString { get; } = string.Empty;

        public string DisplayText { get; } = string.Empty;
    }

    public partial class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }

        public DevExpress.Data.ColumnSortOrder SortOrder { get; }
    }

    public partial class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView view;

        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }

        public GridColumnSortInfo Add(GridColumn column, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            var info = new GridColumnSortInfo(column, sortOrder);
            Add(info);
            return info;
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (var info in infos) Add(info);
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            Clear();
            AddRange(infos);
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount)
        {
            ClearAndAddRange(infos);
            view.GroupCount = groupCount;
        }

        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            Apply();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Apply();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Apply();
        }

        private void Apply()
        {
            foreach (var column in view.Columns) { column.SetSortOrderSilently(DevExpress.Data.ColumnSortOrder.None); column.SortIndex = -1; }
            for (int i = 0; i < Count; i++)
            {
                this[i].Column.SetSortOrderSilently(this[i].SortOrder);
                this[i].Column.SortIndex = i;
            }
            view.ApplyGroupIndexes();
            view.OnColumnSortChanged();
        }
    }

    public partial class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view) { this.view = view; }

        public ColumnView View => view;

        public GridColumn this[int index] => (GridColumn)List[index];

        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in List) if (column.FieldName == fieldName) return column;
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in List) if (column.Name == name) return column;
            return null;
        }

        public GridColumn AddField(string fieldName)
        {
            var column = view.CreateColumn();
            column.FieldName = fieldName;
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName)
        {
            var column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            var column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        public int Add(GridColumn column)
        {
            if (List.Contains(column)) return List.IndexOf(column);
            return List.Add(column);
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns) Add(column);
        }

        public void Insert(int index, GridColumn column) => List.Insert(index, column);

        public void Remove(GridColumn column) => List.Remove(column);

        public bool Contains(GridColumn column) => List.Contains(column);

        public int IndexOf(GridColumn column) => List.IndexOf(column);

        // A column that is not part of the view, used to read a field by name.
        internal GridColumn Transient(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName };
            column.View = view;
            return column;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var column = (GridColumn)value;
            column.View = view;
            column.ResetBinding();
            view.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((GridColumn)value).View = null;
            view.OnColumnsChanged();
        }

        protected override void OnClearComplete() => view.OnColumnsChanged();

        public new IEnumerator<GridColumn> GetEnumerator()
        {
            foreach (GridColumn column in List) yield return column;
        }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() => GetEnumerator();
    }

    public partial class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        public GridColumnReadOnlyCollection(IList<GridColumn> columns) : base(columns) { }

        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }
}
