// Stand-in for DevExpress.Utils.Layout (not the real library): TablePanel on the WinForms TableLayoutPanel, with its rows and columns, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityAutoSizeMode { Default, Absolute, Relative, AutoSize, WrappedControl, Fill }

    /// <summary>A row or column: its size mode and size (pixels for Absolute, a weight for Relative and Fill).</summary>
    public abstract partial class TablePanelEntity
    {
        private TablePanelEntityAutoSizeMode style;
        private float size;

        protected TablePanelEntity(TablePanelEntityAutoSizeMode style, float size)
        {
            this.style = style;
            this.size = size;
        }

        internal event EventHandler Changed;

        public TablePanelEntityAutoSizeMode Style { get { return style; } set { style = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public float Size { get { return size; } set { size = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Visible is only stored here. ApplyStyles still gives a hidden row or column its full
        /// size, unlike DevExpress, which collapses it.
        /// </summary>
        public bool Visible { get; set; } = true;

        internal SizeType GetSizeType()
        {
            switch (style)
            {
                case TablePanelEntityAutoSizeMode.Absolute: return SizeType.Absolute;
                case TablePanelEntityAutoSizeMode.AutoSize:
                case TablePanelEntityAutoSizeMode.WrappedControl: return SizeType.AutoSize;
                default: return SizeType.Percent;
            }
        }
    }

    public partial class TablePanelRow : TablePanelEntity
    {
        public TablePanelRow() : this(TablePanelEntityAutoSizeMode.Default, 26f) { }
        public TablePanelRow(TablePanelEntityAutoSizeMode style, float height) : base(style, height) { }
        public float Height { get { return Size; } set { Size = value; } }
    }

    public partial class TablePanelColumn : TablePanelEntity
    {
        public TablePanelColumn() : this(TablePanelEntityAutoSizeMode.Default, 50f) { }
        public TablePanelColumn(TablePanelEntityAutoSizeMode style, float width) : base(style, width) { }
        public float Width { get { return Size; } set { Size = value; } }
    }

    public partial class TablePanelEntityCollection<T> : IEnumerable<T> where T : TablePanelEntity
    {
        private readonly List<T> items = new List<T>();
        private readonly Action changed;

        internal TablePanelEntityCollection(Action changed) { this.changed = changed; }

        public int Count { get { return items.Count; } }
        public T this[int index] { get { return items[index]; } }

        public void Add(T item) { items.Add(item); item.Changed += (s, e) => changed(); changed(); }

        public void AddRange(T[] newItems)
        {
            foreach (T item in newItems) { items.Add(item); item.Changed += (s, e) => changed(); }
            changed();
        }

        public void Remove(T item) { items.Remove(item); changed(); }
        public void Clear() { items.Clear(); changed(); }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A TableLayoutPanel whose row and column styles follow the Rows and Columns collections.</summary>
    public partial class TablePanel : TableLayoutPanel
    {
        public TablePanel()
        {
            Rows = new TablePanelEntityCollection<TablePanelRow>(ApplyStyles);
            Columns = new TablePanelEntityCollection<TablePanelColumn>(ApplyStyles);
        }

        public TablePanelEntityCollection<TablePanelRow> Rows { get; private set; }
        public TablePanelEntityCollection<TablePanelColumn> Columns { get; private set; }
        /// <summary>
        /// UseAnimation and Appearance are only stored and never read by this stub, unlike
        /// DevExpress, where Appearance sets the panel's colors and font.
        /// </summary>
        public DefaultBoolean UseAnimation { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        private void ApplyStyles()
        {
            SuspendLayout();
            RowStyles.Clear();
            ColumnStyles.Clear();
            float rowWeights = 0, columnWeights = 0;
            foreach (TablePanelRow row in Rows) if (row.GetSizeType() == SizeType.Percent) rowWeights += row.Size;
            foreach (TablePanelColumn column in Columns) if (column.GetSizeType() == SizeType.Percent) columnWeights += column.Size;
            foreach (TablePanelRow row in Rows)
                RowStyles.Add(new RowStyle(row.GetSizeType(), row.GetSizeType() == SizeType.Percent ? 100f * row.Size / Math.Max(1f, rowWeights) : row.Size));
            foreach (TablePanelColumn column in Columns)
                ColumnStyles.Add(new ColumnStyle(column.GetSizeType(), column.GetSizeType() == SizeType.Percent ? 100f * column.Size / Math.Max(1f, columnWeights) : column.Size));
            RowCount = Rows.Count;
            ColumnCount = Columns.Count;
            ResumeLayout();
        }
    }
}
