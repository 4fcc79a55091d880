// Stand-in for DevExpress XtraGrid (not the real library): banded grid views, bands and banded columns; the
// table shows the columns band by band with the band caption above the column caption, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public partial class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this, null);
        }

        public BandedGridView(GridControl grid) : this() { GridControl = grid; }

        public GridBandCollection Bands { get; }

        public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;

        public new BandedGridOptionsView OptionsView => (BandedGridOptionsView)base.OptionsView;

        protected override ColumnViewOptionsView CreateOptionsView() => new BandedGridOptionsView();

        internal override GridColumn CreateColumn() => new BandedGridColumn();

        internal override GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection(this);

        /// <summary>
        /// BandPanelRowHeight and MinBandPanelRowHeight are only stored, since this stub draws no
        /// band panel; in DevExpress they set the height of the band header rows.
        /// </summary>
        public int BandPanelRowHeight { get; set; } = -1;

        public int MinBandPanelRowHeight { get; set; }

        public BandedGridColumn FocusedBandedColumn => FocusedColumn as BandedGridColumn;

        // Columns in band order, then in the order they were put into their band.
        internal override List<GridColumn> OrderVisibleColumns(List<GridColumn> visible)
        {
            var ordered = new List<GridColumn>();
            foreach (var band in Bands.VisibleBandsInOrder())
                ordered.AddRange(band.Columns.Cast<BandedGridColumn>().Where(c => c.Visible && visible.Contains(c)).OrderBy(c => c.ColVIndex));
            ordered.AddRange(visible.Where(c => !ordered.Contains(c) && ((BandedGridColumn)c).OwnerBand == null));
            return ordered;
        }

        internal override string HeaderText(GridColumn column)
        {
            var band = (column as BandedGridColumn)?.OwnerBand;
            if (band == null || !OptionsView.ShowBands) return column.GetCaption();
            var captions = new List<string>();
            for (var b = band; b != null; b = b.ParentBand) captions.Insert(0, b.Caption);
            return string.Join(" / ", captions.Where(c => !string.IsNullOrEmpty(c))) + Environment.NewLine + column.GetCaption();
        }
    }

    public partial class AdvBandedGridView : BandedGridView
    {
        /// <summary>
        /// AdvBandedGridView adds nothing to BandedGridView here, so a column's RowIndex, RowCount
        /// and AutoFillDown have no effect; in DevExpress this view lays columns out in several
        /// rows within a band.
        /// </summary>
        public AdvBandedGridView() { }

        public AdvBandedGridView(GridControl grid) : base(grid) { }
    }

    public partial class BandedGridOptionsView : GridOptionsView
    {
        public bool ShowBands { get; set; } = true;
    }

    public partial class GridBand : Component
    {
        private bool visible = true;

        public GridBand()
        {
            Children = new GridBandCollection(null, this);
            Columns = new GridBandColumnCollection(this);
        }

        public string Name { get; set; } = string.Empty;

        public string Caption { get; set; } = string.Empty;

        public string CustomizationCaption { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; View?.OnColumnsChanged(); }
        }

        public int VisibleIndex { get; set; } = -1;

        /// <summary>
        /// Width, MinWidth, RowCount, ImageIndex, AutoFillDown, AppearanceHeader and OptionsBand
        /// are only stored. The stub reads just Visible, VisibleIndex, Fixed and Caption, and Fixed
        /// only changes the order without pinning the band while scrolling, whereas DevExpress
        /// sizes, draws and pins bands by these settings.
        /// </summary>
        public int Width { get; set; } = 75;

        public int MinWidth { get; set; } = 20;

        public int RowCount { get; set; } = 1;

        public int ImageIndex { get; set; } = -1;

        public object Tag { get; set; }

        public FixedStyle Fixed { get; set; }

        public bool AutoFillDown { get; set; } = true;

        public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();

        public GridBandOptions OptionsBand { get; } = new GridBandOptions();

        public GridBandCollection Children { get; }

        public GridBandColumnCollection Columns { get; }

        public GridBand ParentBand { get; internal set; }

        public BandedGridView View { get; internal set; }

        public bool HasChildren => Children.Count > 0;

        public int Index => ParentBand != null ? ParentBand.Children.IndexOf(this) : View?.Bands.IndexOf(this) ?? -1;

        public int BandLevel => ParentBand == null ? 0 : ParentBand.BandLevel + 1;

        public GridBand RootBand => ParentBand == null ? this : ParentBand.RootBand;

        public string GetCaption() => Caption;

        public override string ToString() => Caption;

        internal void SetView(BandedGridView view)
        {
            View = view;
            foreach (var child in Children) child.SetView(view);
            if (view != null)
                foreach (BandedGridColumn column in Columns)
                    if (!view.Columns.Contains(column)) view.Columns.Add(column);
        }
    }

    public partial class GridBandOptions
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool AllowHotTrack { get; set; } = true;
        public bool FixedWidth { get; set; }
        /// <summary>
        /// ShowCaption is not read, so the band caption still goes into the column header text;
        /// DevExpress hides the band's caption when this is false.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public partial class GridBandCollection : CollectionBase, IEnumerable<GridBand>
    {
        private readonly BandedGridView view;
        private readonly GridBand owner;

        public GridBandCollection(BandedGridView view, GridBand owner)
        {
            this.view = view;
            this.owner = owner;
        }

        private BandedGridView View => view ?? owner?.View;

        public GridBand this[int index] => (GridBand)List[index];

        public GridBand this[string name] => this.FirstOrDefault(b => b.Name == name) ?? this.FirstOrDefault(b => b.Caption == name);

        public GridBand FirstVisibleBand => VisibleBandsInOrder().FirstOrDefault();

        public int VisibleBandCount => this.Count(b => b.Visible);

        public GridBand Add() => Add(new GridBand());

        public GridBand AddBand(string caption) => Add(new GridBand { Caption = caption });

        public GridBand Add(GridBand band)
        {
            if (!List.Contains(band)) List.Add(band);
            return band;
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (var band in bands) Add(band);
        }

        public void Insert(int index, GridBand band) => List.Insert(index, band);

        public void Remove(GridBand band) => List.Remove(band);

        public bool Contains(GridBand band) => List.Contains(band);

        public int IndexOf(GridBand band) => List.IndexOf(band);

        // Leaf bands (those that hold columns) in display order.
        internal IEnumerable<GridBand> VisibleBandsInOrder()
        {
            var bands = this.Where(b => b.Visible).Select((b, i) => new { b, i })
                .OrderBy(x => x.b.Fixed == FixedStyle.Left ? 0 : x.b.Fixed == FixedStyle.Right ? 2 : 1)
                .ThenBy(x => x.b.VisibleIndex < 0 ? x.i : x.b.VisibleIndex).Select(x => x.b);
            foreach (var band in bands)
            {
                yield return band;
                foreach (var child in band.Children.VisibleBandsInOrder()) yield return child;
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var band = (GridBand)value;
            band.ParentBand = owner;
            band.SetView(View);
            View?.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            var band = (GridBand)value;
            band.ParentBand = null;
            View?.OnColumnsChanged();
        }

        protected override void OnClearComplete() => View?.OnColumnsChanged();

        public new IEnumerator<GridBand> GetEnumerator()
        {
            foreach (GridBand band in List) yield return band;
        }

        IEnumerator<GridBand> IEnumerable<GridBand>.GetEnumerator() => GetEnumerator();
    }

    // The columns of one band; adding a column here also adds it to the band's view.
    public partial class GridBandColumnCollection : CollectionBase, IEnumerable<BandedGridColumn>
    {
        private readonly GridBand band;

        public GridBandColumnCollection(GridBand band) { this.band = band; }

        public BandedGridColumn this[int index] => (BandedGridColumn)List[index];

        public BandedGridColumn Add(BandedGridColumn column)
        {
            if (!List.Contains(column)) List.Add(column);
            return column;
        }

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (var column in columns) Add(column);
        }

        public void Insert(int index, BandedGridColumn column) => List.Insert(index, column);

        public void Remove(BandedGridColumn column) => List.Remove(column);

        public bool Contains(BandedGridColumn column) => List.Contains(column);

        public int IndexOf(BandedGridColumn column) => List.IndexOf(column);

        protected override void OnInsertComplete(int index, object value)
        {
            var column = (BandedGridColumn)value;
            if (column.OwnerBand != null && column.OwnerBand != band) column.OwnerBand.Columns.Remove(column);
            column.SetOwnerBand(band);
            if (column.ColVIndex < 0) column.ColVIndex = index;
            if (band.View != null && !band.View.Columns.Contains(column)) band.View.Columns.Add(column);
            band.View?.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            var column = (BandedGridColumn)value;
            if (column.OwnerBand == band) column.SetOwnerBand(null);
            band.View?.OnColumnsChanged();
        }

        public new IEnumerator<BandedGridColumn> GetEnumerator()
        {
            foreach (BandedGridColumn column in List) yield return column;
        }

        IEnumerator<BandedGridColumn> IEnumerable<BandedGridColumn>.GetEnumerator() => GetEnumerator();
    }

    public partial class BandedGridColumn : GridColumn
    {
        private GridBand ownerBand;

        public GridBand OwnerBand
        {
            get { return ownerBand; }
            set
            {
                if (ownerBand == value) return;
                if (value == null) ownerBand?.Columns.Remove(this);
                else value.Columns.Add(this);
            }
        }

        public int ColVIndex { get; set; } = -1;

        public int RowIndex { get; set; }

        public int RowCount { get; set; } = 1;

        public bool AutoFillDown { get; set; }

        internal void SetOwnerBand(GridBand band) { ownerBand = band; }
    }

    public partial class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(BandedGridView view) : base(view) { }

        public new BandedGridColumn this[int index] => (BandedGridColumn)base[index];

        public new BandedGridColumn this[string fieldName] => (BandedGridColumn)base[fieldName];

        public new BandedGridColumn AddField(string fieldName) => (BandedGridColumn)base.AddField(fieldName);

        public new BandedGridColumn AddVisible(string fieldName) => (BandedGridColumn)base.AddVisible(fieldName);

        public new BandedGridColumn AddVisible(string fieldName, string caption) => (BandedGridColumn)base.AddVisible(fieldName, caption);

        public new BandedGridColumn ColumnByFieldName(string fieldName) => (BandedGridColumn)base.ColumnByFieldName(fieldName);

        public new BandedGridColumn ColumnByName(string name) => (BandedGridColumn)base.ColumnByName(name);

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (var column in columns) Add(column);
        }
    }
}
