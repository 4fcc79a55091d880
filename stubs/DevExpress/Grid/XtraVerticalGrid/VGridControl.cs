// Stand-in for DevExpress XtraVerticalGrid (not the real library): VGridControl with editor and category rows,
// shown as a two-column DataGridView (caption, value) in which the values can be edited, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public partial class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, int recordIndex, object value)
        {
            Row = row;
            RecordIndex = recordIndex;
            Value = value;
        }

        public BaseRow Row { get; }
        public int RecordIndex { get; }
        public object Value { get; }
    }

    public partial class VGridControl : Control, ISupportInitialize
    {
        private readonly DataGridView table = new DataGridView();
        private readonly List<BaseRow> shownRows = new List<BaseRow>();
        private int updateCount;
        private bool syncing;

        public VGridControl()
        {
            Rows = new VGridRows(this, null);
            RepositoryItems = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
            table.Dock = DockStyle.Fill;
            table.AllowUserToAddRows = false;
            table.AllowUserToDeleteRows = false;
            table.AllowUserToResizeRows = false;
            table.RowHeadersVisible = false;
            table.ColumnHeadersVisible = false;
            table.BackgroundColor = SystemColors.Window;
            table.BorderStyle = BorderStyle.None;
            table.SelectionMode = DataGridViewSelectionMode.CellSelect;
            table.MultiSelect = false;
            table.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, Width = RowHeaderWidth, SortMode = DataGridViewColumnSortMode.NotSortable });
            table.Columns.Add(new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.NotSortable });
            table.CellValueChanged += OnTableCellValueChanged;
            table.CellBeginEdit += (s, e) => { if (e.RowIndex >= 0 && e.RowIndex < shownRows.Count && !(shownRows[e.RowIndex] is EditorRow row && row.Enabled && OptionsBehavior.Editable)) e.Cancel = true; };
            table.DataError += (s, e) => e.ThrowException = false;
            table.MouseDown += (s, e) => OnMouseDown(e);
            table.MouseUp += (s, e) => OnMouseUp(e);
            table.MouseClick += (s, e) => OnMouseClick(e);
            table.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            table.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(table);
            Size = new Size(200, 200);
        }

        public VGridRows Rows { get; }

        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; }

        /// <summary>
        /// Stored only: neither LayoutStyle nor RecordWidth changes the two-column table here,
        /// whereas DevExpress lays out rows and records by them.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; } = LayoutViewStyle.BandsView;

        public int RecordWidth { get; set; } = 100;

        public int RowHeaderWidth
        {
            get { return rowHeaderWidth; }
            set
            {
                rowHeaderWidth = value;
                if (table.Columns.Count > 0) table.Columns[0].Width = Math.Max(2, value);
            }
        }

        private int rowHeaderWidth = 100;

        /// <summary>
        /// Of these options only Editable is read in this stub; the others, like OptionsView and
        /// Appearance, are kept but never drawn, unlike DevExpress, which applies them to the view.
        /// </summary>
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();

        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();

        public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();

        public BaseRow FocusedRow
        {
            get
            {
                int index = table.CurrentCell?.RowIndex ?? -1;
                return index >= 0 && index < shownRows.Count ? shownRows[index] : null;
            }
            set
            {
                int index = shownRows.IndexOf(value);
                if (index >= 0) table.CurrentCell = table[1, index];
            }
        }

        /// <summary>
        /// Setting FocusedRecord moves nothing here and every row shows the single value held in
        /// its Properties, while the DevExpress grid focuses and shows the chosen record.
        /// </summary>
        public int FocusedRecord { get; set; }

        /// <summary>
        /// Fixed at 1 in this stub; DevExpress reports the number of records in the bound data
        /// source.
        /// </summary>
        public int RecordCount => 1;

        public event CellValueChangedEventHandler CellValueChanged;

        public event CellValueChangedEventHandler CellValueChanging;

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) Rebuild();
        }

        public void BeginDataUpdate() => BeginUpdate();

        public void EndDataUpdate() => EndUpdate();

        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();

        /// <summary>
        /// recordIndex is ignored and the value always comes from the row's Properties.Value,
        /// unlike DevExpress, which reads the record at that index.
        /// </summary>
        public object GetCellValue(BaseRow row, int recordIndex) => (row as EditorRow)?.Properties.Value;

        /// <summary>
        /// The text is Convert.ToString of the value, with the row's Format and RowEdit not
        /// applied, whereas DevExpress builds the display text through them.
        /// </summary>
        public string GetCellDisplayText(BaseRow row, int recordIndex) => Convert.ToString(GetCellValue(row, recordIndex));

        public void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            if (!(row is EditorRow editor)) return;
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(row, recordIndex, value));
            editor.Properties.SetValueSilently(value);
            ShowValue(row);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, recordIndex, value));
        }

        public BaseRow GetRowByFieldName(string fieldName) => AllRows(Rows).FirstOrDefault(r => r.Properties.FieldName == fieldName);

        /// <summary>
        /// Always returns true here; DevExpress returns false when the edited value fails
        /// validation and is not posted.
        /// </summary>
        public bool PostEditor()
        {
            table.CommitEdit(DataGridViewDataErrorContexts.Commit);
            return true;
        }

        public void CloseEditor()
        {
            PostEditor();
            table.EndEdit();
        }

        public void ExpandAllRows()
        {
            foreach (var row in AllRows(Rows)) row.Expanded = true;
            Rebuild();
        }

        internal void OnRowsChanged() { if (updateCount == 0) Rebuild(); }

        internal void ShowValue(BaseRow row)
        {
            int index = shownRows.IndexOf(row);
            if (index < 0) return;
            syncing = true;
            try
            {
                table[1, index].Value = (row as EditorRow)?.Properties.Value;
            }
            finally
            {
                syncing = false;
            }
        }

        private static IEnumerable<BaseRow> AllRows(VGridRows rows)
        {
            foreach (var row in rows)
            {
                yield return row;
                foreach (var child in AllRows(row.ChildRows)) yield return child;
            }
        }

        private void Rebuild()
        {
            syncing = true;
            try
            {
                table.Rows.Clear();
                shownRows.Clear();
                AddRows(Rows, 0);
            }
            finally
            {
                syncing = false;
            }
        }

        private void AddRows(VGridRows rows, int level)
        {
            foreach (var row in rows)
            {
                if (!row.Visible) continue;
                int index = table.Rows.Add(new string(' ', level * 2) + row.Properties.Caption, (row as EditorRow)?.Properties.Value);
                shownRows.Add(row);
                var shown = table.Rows[index];
                if (row.Height > 0) shown.Height = row.Height;
                if (row is CategoryRow)
                {
                    shown.DefaultCellStyle.BackColor = SystemColors.Control;
                    shown.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                    shown.ReadOnly = true;
                }
                else
                {
                    shown.Cells[1].ReadOnly = !(row is EditorRow editor && editor.Enabled && !editor.Properties.ReadOnly && OptionsBehavior.Editable);
                }
                if (row.Expanded) AddRows(row.ChildRows, level + 1);
            }
        }

        private void OnTableCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (syncing || e.ColumnIndex != 1 || e.RowIndex < 0 || e.RowIndex >= shownRows.Count) return;
            if (!(shownRows[e.RowIndex] is EditorRow row)) return;
            object value = table[1, e.RowIndex].Value;
            object old = row.Properties.Value;
            if (old != null && value is string text && !(old is string))
            {
                try
                {
                    value = TypeDescriptor.GetConverter(old.GetType()).ConvertFromString(text);
                }
                catch (Exception)
                {
                }
            }
            SetCellValue(row, 0, value);
        }
    }

    public partial class VGridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ResizeRowHeaders { get; set; } = true;
        public bool ResizeRowValues { get; set; } = true;
        public bool UseEnterAsTab { get; set; }
    }

    public partial class VGridOptionsView
    {
        public bool ShowButtons { get; set; } = true;
        public bool ShowRows { get; set; } = true;
        public bool ShowEmptyRowImage { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool AutoScaleBands { get; set; }
    }

    public partial class VGridAppearanceCollection
    {
        public DevExpress.Utils.AppearanceObject RowHeaderPanel { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject RecordValue { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Category { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject FocusedRow { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject FocusedRecord { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject Empty { get; } = new DevExpress.Utils.AppearanceObject();
    }

    public partial class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> rows = new List<BaseRow>();
        private readonly VGridControl grid;
        private readonly BaseRow parent;

        public VGridRows(VGridControl grid, BaseRow parent)
        {
            this.grid = grid;
            this.parent = parent;
        }

        internal VGridControl Grid => grid ?? parent?.Grid;

        public int Count => rows.Count;

        public BaseRow this[int index] => rows[index];

        public BaseRow this[string name] => rows.FirstOrDefault(r => r.Name == name);

        public void Add(BaseRow row)
        {
            rows.Add(row);
            row.Parent = parent;
            row.SetGrid(Grid);
            Grid?.OnRowsChanged();
        }

        public void AddRange(BaseRow[] items)
        {
            foreach (var row in items)
            {
                rows.Add(row);
                row.Parent = parent;
                row.SetGrid(Grid);
            }
            Grid?.OnRowsChanged();
        }

        public void Remove(BaseRow row)
        {
            if (rows.Remove(row)) Grid?.OnRowsChanged();
        }

        public void Clear()
        {
            rows.Clear();
            Grid?.OnRowsChanged();
        }

        public bool Contains(BaseRow row) => rows.Contains(row);

        public IEnumerator<BaseRow> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => rows.GetEnumerator();
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract partial class BaseRow : Component
    {
        private int height = -1;

        protected BaseRow()
        {
            ChildRows = new VGridRows(null, this);
            Properties = new RowProperties(this);
        }

        public string Name { get; set; } = string.Empty;

        public RowProperties Properties { get; }

        public VGridRows ChildRows { get; }

        public BaseRow ParentRow => Parent;

        internal BaseRow Parent { get; set; }

        internal VGridControl Grid { get; private set; }

        public int Height
        {
            get { return height; }
            set { height = value; Grid?.OnRowsChanged(); }
        }

        /// <summary>
        /// Setting Visible or Expanded does not rebuild the table, so the change shows only after a
        /// later rebuild (EndUpdate, a row list change, a Caption or Height change, or
        /// ExpandAllRows); DevExpress updates the view at once.
        /// </summary>
        public bool Visible { get; set; } = true;

        public bool Expanded { get; set; } = true;

        public object Tag { get; set; }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        public bool HasChildren => ChildRows.Count > 0;

        internal void SetGrid(VGridControl grid)
        {
            Grid = grid;
            foreach (var child in ChildRows) child.SetGrid(grid);
        }
    }

    public partial class EditorRow : BaseRow
    {
        public EditorRow() { }

        public EditorRow(string fieldName) { Properties.FieldName = fieldName; }

        public bool Enabled { get; set; } = true;
    }

    public partial class CategoryRow : BaseRow
    {
        public CategoryRow() { }

        public CategoryRow(string caption) { Properties.Caption = caption; }
    }

    public partial class RowProperties
    {
        private readonly BaseRow row;
        private object value;
        private string caption = string.Empty;

        public RowProperties(BaseRow row) { this.row = row; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; row.Grid?.OnRowsChanged(); }
        }

        public string FieldName { get; set; } = string.Empty;

        public string ToolTip { get; set; } = string.Empty;

        public bool ReadOnly { get; set; }

        public int ImageIndex { get; set; } = -1;

        /// <summary>
        /// RowEdit is stored but never used: every value is edited in a plain text cell, whereas
        /// DevExpress edits it with the assigned repository editor.
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItem RowEdit { get; set; }

        public DevExpress.Utils.FormatInfo Format { get; } = new DevExpress.Utils.FormatInfo();

        public object Value
        {
            get { return value; }
            set
            {
                if (row.Grid != null) row.Grid.SetCellValue(row, 0, value);
                else this.value = value;
            }
        }

        internal void SetValueSilently(object newValue) { value = newValue; }
    }
}
