// Stand-in for DevExpress.Data (not the real library): summary, sort and unbound-column enumerations and the selection and custom-summary event arguments, written from the calls this project makes.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public partial class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, -1) { }

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public partial class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs() { }

        public CustomSummaryEventArgs(int rowHandle, object fieldValue, object item, CustomSummaryProcess summaryProcess, bool isTotalSummary)
        {
            RowHandle = rowHandle; FieldValue = fieldValue; Item = item; SummaryProcess = summaryProcess; IsTotalSummary = isTotalSummary;
        }

        public int RowHandle { get; set; }
        public object FieldValue { get; set; }
        public object Item { get; set; }
        public CustomSummaryProcess SummaryProcess { get; set; }
        public bool IsTotalSummary { get; set; }
        public bool IsGroupSummary { get { return !IsTotalSummary; } }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        public int GroupLevel { get; set; }
        public int GroupRowHandle { get; set; }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    /// <summary>
    /// A list whose rows own detail lists (master-detail data of a grid): how many relations a
    /// row has, their names, whether a row's detail is empty and the detail list itself.
    /// </summary>
    public interface IRelationList
    {
        int RelationCount { get; }
        string GetRelationName(int index, int relationIndex);
        bool IsMasterRowEmpty(int index, int relationIndex);
        System.Collections.IList GetDetailList(int index, int relationIndex);
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public enum ImageLocation { Default, BeforeText, AfterText, AboveText, BelowText }

    /// <summary>A button of a buttons panel (group box header, docking and tile buttons).</summary>
    public interface IBaseButton
    {
        string Caption { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        object Tag { get; set; }
    }
}
