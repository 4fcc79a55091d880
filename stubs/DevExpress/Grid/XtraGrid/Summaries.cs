// Stand-in for DevExpress XtraGrid (not the real library): column summaries, format conditions and the grid's
// row handle constants, written from the calls this project makes.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public partial class GridControl
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;
    }

    public partial class GridSummaryItem
    {
        public GridSummaryItem() { }

        public GridSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public DevExpress.Data.SummaryItemType SummaryType { get; set; }

        public string FieldName { get; set; } = string.Empty;

        public string DisplayFormat { get; set; } = string.Empty;

        public object Tag { get; set; }

        public object SummaryValue { get; internal set; }

        public string GetDisplayText(object value, bool isExport)
        {
            if (value == null) return string.Empty;
            if (string.IsNullOrEmpty(DisplayFormat)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            try
            {
                return string.Format(CultureInfo.CurrentCulture, DisplayFormat, value);
            }
            catch (FormatException)
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        // Computes the summary over the rows the view shows.
        internal object Calculate(ColumnView view, GridColumn column)
        {
            var field = string.IsNullOrEmpty(FieldName) ? column : view.Columns.ColumnByFieldName(FieldName) ?? column;
            int count = 0;
            double sum = 0;
            object min = null, max = null;
            for (int i = 0; i < view.RowCount; i++)
            {
                object value = view.GetRowCellValue(i, field);
                if (value == null || value == DBNull.Value) continue;
                count++;
                if (min == null || ColumnView.CompareValues(value, min) < 0) min = value;
                if (max == null || ColumnView.CompareValues(value, max) > 0) max = value;
                try { sum += Convert.ToDouble(value, CultureInfo.CurrentCulture); } catch (Exception) { }
            }
            switch (SummaryType)
            {
                case DevExpress.Data.SummaryItemType.Sum: return sum;
                case DevExpress.Data.SummaryItemType.Count: return view.RowCount;
                case DevExpress.Data.SummaryItemType.Min: return min;
                case DevExpress.Data.SummaryItemType.Max: return max;
                case DevExpress.Data.SummaryItemType.Average: return count == 0 ? null : sum / count;
                case DevExpress.Data.SummaryItemType.Custom:
                    return view is DevExpress.XtraGrid.Views.Grid.GridView gridView ? gridView.CalculateCustomSummary(this, field) : SummaryValue;
                default: return SummaryValue;
            }
        }
    }

    public partial class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }

        public GridColumnSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { }
    }

    public partial class GridColumnSummaryItemCollection : Collection<GridColumnSummaryItem>
    {
        private readonly GridColumn column;

        public GridColumnSummaryItemCollection(GridColumn column) { this.column = column; }

        public GridColumnSummaryItem Add()
        {
            var item = new GridColumnSummaryItem { FieldName = column.FieldName };
            Add(item);
            return item;
        }

        public GridColumnSummaryItem Add(DevExpress.Data.SummaryItemType summaryType)
        {
            var item = new GridColumnSummaryItem(summaryType, column.FieldName, string.Empty);
            Add(item);
            return item;
        }

        public GridColumnSummaryItem Add(DevExpress.Data.SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            var item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            Add(item);
            return item;
        }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (var item in items)
                Add(item as GridColumnSummaryItem ?? new GridColumnSummaryItem(item.SummaryType, item.FieldName, item.DisplayFormat));
        }

        protected override void InsertItem(int index, GridColumnSummaryItem item)
        {
            base.InsertItem(index, item);
            column.View?.OnColumnsChanged();
        }
    }

    // Conditional appearance of rows (Designer: FormatConditions.AddRange).
    public partial class StyleFormatCondition
    {
        public StyleFormatCondition() { }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1)
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = value1;
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1, object value2, bool applyToRow)
            : this(condition, column, tag, value1)
        {
            Value2 = value2;
            ApplyToRow = applyToRow;
        }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public FormatConditionEnum Condition { get; set; }

        public string Expression { get; set; } = string.Empty;

        public GridColumn Column { get; set; }

        public object Value1 { get; set; }

        public object Value2 { get; set; }

        public bool ApplyToRow { get; set; }

        public bool Enabled { get; set; } = true;

        public object Tag { get; set; }

        public string Name { get; set; } = string.Empty;

        // Whether the condition holds for a row of the view.
        internal bool Matches(ColumnView view, object row)
        {
            if (!Enabled) return false;
            if (Condition == FormatConditionEnum.Expression)
            {
                var match = DevExpress.XtraGrid.Views.Base.CriteriaFilter.Build(Expression, view);
                return match != null && match(row);
            }
            if (Column == null || Condition == FormatConditionEnum.None) return false;
            object value = view.GetValue(row, Column);
            int c1 = ColumnView.CompareValues(value, Value1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return c1 == 0;
                case FormatConditionEnum.NotEqual: return c1 != 0;
                case FormatConditionEnum.Less: return c1 < 0;
                case FormatConditionEnum.Greater: return c1 > 0;
                case FormatConditionEnum.LessOrEqual: return c1 <= 0;
                case FormatConditionEnum.GreaterOrEqual: return c1 >= 0;
                case FormatConditionEnum.Between: return c1 >= 0 && ColumnView.CompareValues(value, Value2) <= 0;
                case FormatConditionEnum.NotBetween: return c1 < 0 || ColumnView.CompareValues(value, Value2) > 0;
                default: return false;
            }
        }
    }

    public partial class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (var condition in conditions) Add(condition);
        }
    }
}
