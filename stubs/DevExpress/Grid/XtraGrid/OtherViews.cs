// Stand-in for DevExpress XtraGrid (not the real library): LayoutView, CardView and WinExplorerView; the grid shows
// them as a table of their columns (one row per record), written from the calls this project makes.
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

    public partial class LayoutView : ColumnView
    {
        public LayoutView() { }

        public LayoutView(GridControl grid) { GridControl = grid; }

        public new LayoutViewOptionsView OptionsView => (LayoutViewOptionsView)base.OptionsView;

        protected override ColumnViewOptionsView CreateOptionsView() => new LayoutViewOptionsView();

        public LayoutViewAppearances Appearance { get; } = new LayoutViewAppearances();

        public LayoutViewCard TemplateCard { get; set; }

        public void Refresh() => Invalidate();

        public string CardCaptionFormat { get; set; } = string.Empty;

        public int CardMinSizeWidth { get; set; }

        public event DevExpress.XtraGrid.Views.Layout.Events.LayoutViewFieldValueStyleEventHandler CustomFieldValueStyle;

        internal void RaiseCustomFieldValueStyle(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            CustomFieldValueStyle?.Invoke(this, new DevExpress.XtraGrid.Views.Layout.Events.LayoutViewFieldValueStyleEventArgs(rowHandle, column, appearance));
        }
    }

    public partial class LayoutViewOptionsView : ColumnViewOptionsView
    {
        public LayoutViewMode ViewMode { get; set; } = LayoutViewMode.SingleRecord;
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowCardExpandButton { get; set; } = true;
        public bool ShowHeaderPanel { get; set; } = true;
        public bool ShowCardLines { get; set; } = true;
        public bool ShowFieldHints { get; set; } = true;
        public bool ShowCardFieldBorders { get; set; }
    }

    public partial class LayoutViewAppearances
    {
        public AppearanceObject ViewBackground { get; } = new AppearanceObject();
        public AppearanceObject Card { get; } = new AppearanceObject();
        public AppearanceObject CardCaption { get; } = new AppearanceObject();
        public AppearanceObject FocusedCardCaption { get; } = new AppearanceObject();
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldEditingValue { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    // The card layout template of a layout view.
    public partial class LayoutViewCard : System.ComponentModel.Component
    {
        public string Name { get; set; } = string.Empty;
        public string Text { get; set; } = string.Empty;
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public bool AllowDrawBackground { get; set; } = true;
        public bool GroupBordersVisible { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    public delegate void LayoutViewFieldValueStyleEventHandler(object sender, LayoutViewFieldValueStyleEventArgs e);

    public partial class LayoutViewFieldValueStyleEventArgs : EventArgs
    {
        public LayoutViewFieldValueStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public partial class LayoutViewHitInfo
    {
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        /// <summary>
        /// In this stub InCard is true for any row handle of zero or more that a caller sets, and
        /// InField whenever a column is set. No point is tested, unlike the real hit info, which
        /// the view's CalcHitInfo computes from a location.
        /// </summary>
        public bool InCard => RowHandle >= 0;
        public bool InField => Column != null;
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public partial class CardView : ColumnView
    {
        public CardView() { }

        public CardView(GridControl grid) { GridControl = grid; }

        public string CardCaptionFormat { get; set; } = string.Empty;

        public int CardWidth { get; set; } = 200;

        public int CardInterval { get; set; } = 10;

        public int MaximumCardColumns { get; set; } = -1;

        public int MaximumCardRows { get; set; } = -1;

        public CardViewAppearances Appearance { get; } = new CardViewAppearances();
    }

    public partial class CardViewAppearances
    {
        public AppearanceObject Card { get; } = new AppearanceObject();
        public AppearanceObject CardCaption { get; } = new AppearanceObject();
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FocusedCardCaption { get; } = new AppearanceObject();
        public AppearanceObject EmptySpace { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Card.ViewInfo
{
    public partial class CardHitInfo
    {
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        /// <summary>
        /// As in the layout view's hit info above, InCard and InField here follow only from the
        /// RowHandle and Column a caller sets. The real CardHitInfo comes from CardView.CalcHitInfo
        /// testing a point.
        /// </summary>
        public bool InCard => RowHandle >= 0;
        public bool InField => Column != null;
    }
}

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public partial class WinExplorerView : ColumnView
    {
        public WinExplorerView() { }

        public WinExplorerView(GridControl grid) { GridControl = grid; }

        public WinExplorerViewColumns ColumnSet { get; } = new WinExplorerViewColumns();
    }

    public partial class WinExplorerViewColumns
    {
        public GridColumn TextColumn { get; set; }
        public GridColumn DescriptionColumn { get; set; }
        public GridColumn CheckBoxColumn { get; set; }
        public GridColumn SmallImageColumn { get; set; }
        public GridColumn MediumImageColumn { get; set; }
        public GridColumn LargeImageColumn { get; set; }
        public GridColumn GroupColumn { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public partial class BandedGridHitInfo : DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo
    {
    }
}
