// Stand-in for DevExpress XtraTreeList (not the real library): tree list columns and their collection,
// written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListColumn : Component
    {
        private string fieldName = string.Empty;
        private string caption = string.Empty;
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private DevExpress.Data.ColumnSortOrder sortOrder;

        public string Name { get; set; } = string.Empty;

        public TreeList TreeList { get; internal set; }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; TreeList?.OnColumnsChanged(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; TreeList?.OnColumnsChanged(); }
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
                if (value && visibleIndex < 0) visibleIndex = TreeList == null ? 0 : TreeList.Columns.Count(c => c.Visible && c != this);
                if (!value) visibleIndex = -1;
                TreeList?.OnColumnsChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                TreeList?.OnColumnsChanged();
            }
        }

        public int AbsoluteIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);

        public int Width
        {
            get { return width; }
            set { width = value; TreeList?.OnColumnsChanged(); }
        }

        /// <summary>
        /// VisibleWidth here always equals Width, whereas in DevExpress it reports the width the
        /// column actually takes on screen, which can differ from Width when columns are auto-sized
        /// to fill the tree list.
        /// </summary>
        public int VisibleWidth => width;

        public int MinWidth { get; set; } = 20;

        public int MaxWidth { get; set; }

        public object Tag { get; set; }

        public int ImageIndex { get; set; } = -1;

        public DevExpress.XtraTreeList.Columns.FixedStyle Fixed { get; set; }

        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }

        public int SortIndex { get; set; } = -1;

        public DevExpress.Data.ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; TreeList?.OnSortChanged(); }
        }

        public DevExpress.XtraTreeList.ShowButtonModeEnum ShowButtonMode { get; set; }

        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }

        public string UnboundExpression { get; set; } = string.Empty;

        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }

        public DevExpress.Utils.FormatInfo Format { get; } = new DevExpress.Utils.FormatInfo();

        public DevExpress.Utils.AppearanceObject AppearanceCell { get; } = new DevExpress.Utils.AppearanceObject();

        public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        public Type ColumnType { get; set; } = typeof(object);

        public string GetCaption() => string.IsNullOrEmpty(caption) ? fieldName : caption;

        public string GetTextCaption() => GetCaption();

        public void BestFit() { if (TreeList != null) Width = TreeList.BestWidth(this); }

        public override string ToString() => GetCaption();
    }

    public enum FixedStyle { None, Left, Right }

    public partial class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool Printable { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean AllowIncrementalSearch { get; set; }
    }

    public partial class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public partial class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
    {
        private readonly TreeList treeList;

        public TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }

        public TreeList TreeList => treeList;

        public TreeListColumn this[int index] => (TreeListColumn)List[index];

        public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName);

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn column in List) if (column.FieldName == fieldName) return column;
            return null;
        }

        public TreeListColumn ColumnByName(string name)
        {
            foreach (TreeListColumn column in List) if (column.Name == name) return column;
            return null;
        }

        public TreeListColumn Add()
        {
            var column = new TreeListColumn();
            Add(column);
            return column;
        }

        public int Add(TreeListColumn column)
        {
            if (List.Contains(column)) return List.IndexOf(column);
            return List.Add(column);
        }

        public TreeListColumn AddField(string fieldName)
        {
            var column = new TreeListColumn { FieldName = fieldName };
            Add(column);
            return column;
        }

        public TreeListColumn AddVisible(string fieldName)
        {
            var column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public TreeListColumn AddVisible(string fieldName, string caption)
        {
            var column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns) Add(column);
        }

        public void Insert(int index, TreeListColumn column) => List.Insert(index, column);

        public void Remove(TreeListColumn column) => List.Remove(column);

        public bool Contains(TreeListColumn column) => List.Contains(column);

        public int IndexOf(TreeListColumn column) => List.IndexOf(column);

        public new IEnumerator<TreeListColumn> GetEnumerator()
        {
            foreach (TreeListColumn column in List) yield return column;
        }

        IEnumerator<TreeListColumn> IEnumerable<TreeListColumn>.GetEnumerator() => GetEnumerator();

        protected override void OnInsertComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = treeList;
            treeList.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TreeListColumn)value).TreeList = null;
            treeList.OnColumnsChanged();
        }

        protected override void OnClearComplete() => treeList.OnColumnsChanged();
    }
}
