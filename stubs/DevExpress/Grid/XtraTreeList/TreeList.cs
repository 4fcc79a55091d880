// Stand-in for DevExpress XtraTreeList (not the real library): TreeList, a multi-column tree control shown with a
// DataGridView; nodes are built by AppendNode, from a data source (KeyFieldName/ParentFieldName) or from
// TreeList.IVirtualTreeListData, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList : Control, ISupportInitialize
    {
        private object dataSource;
        private string dataMember = string.Empty;
        private TreeListNode focusedNode;
        private TreeListColumn focusedColumn;
        private int nextNodeId;
        private int updateCount;
        private bool loading;
        private IList boundList;
        private PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
        private string findFilterText = string.Empty;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this);
            Selection = new TreeListMultiSelection(this);
            NodesIterator = new TreeListNodesIterator(this);
            RepositoryItems = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
            Table = new TreeTable(this);
            Controls.Add(Table);
            // The table fills what the find panel leaves (docking runs from the last child).
            Controls.SetChildIndex(Table, 0);
            Size = new Size(200, 200);
        }

        internal TreeTable Table { get; }

        public TreeListColumnCollection Columns { get; }

        public TreeListNodes Nodes { get; }

        public TreeListMultiSelection Selection { get; }

        public TreeListNodesIterator NodesIterator { get; }

        public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; }

        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();

        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();

        public TreeListOptionsClipboard OptionsClipboard { get; } = new TreeListOptionsClipboard();

        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public TreeListAppearanceCollection AppearancePrint { get; } = new TreeListAppearanceCollection();

        public LineStyle TreeLineStyle
        {
            get { return OptionsView.TreeLineStyle; }
            set { OptionsView.TreeLineStyle = value; }
        }

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public object StateImageList { get; set; }

        public object SelectImageList { get; set; }

        public object ColumnsImageList { get; set; }

        public object HtmlImages { get; set; }

        public string KeyFieldName { get; set; } = "ID";

        public string ParentFieldName { get; set; } = "ParentID";

        public object RootValue { get; set; } = 0;

        public string ImageIndexFieldName { get; set; } = string.Empty;

        public string CheckBoxFieldName { get; set; } = string.Empty;

        public string PreviewFieldName { get; set; } = string.Empty;

        public bool ActiveFilterEnabled { get; set; } = true;

        public string ActiveFilterString { get; set; } = string.Empty;

        public int IndicatorWidth { get; set; } = -1;

        public int RowHeight { get; set; } = -1;

        public int TreeLevelWidth { get; set; } = 18;

        public bool IsUnboundMode => dataSource == null;

        public bool IsLockUpdate => updateCount > 0;

        /// <summary>
        /// Always null in this stub, even while a cell is being edited, unlike DevExpress, where it
        /// gives the cell editor that is open.
        /// </summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor => null;

        public TreeListPainter Painter { get; } = new TreeListPainter();

        /// <summary>
        /// A plain stored value in this stub, not linked to any editor, unlike DevExpress, where it
        /// reads and writes the value of the active cell editor.
        /// </summary>
        public object EditingValue { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (ReferenceEquals(dataSource, value)) return;
                dataSource = value;
                LoadFromDataSource();
                DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; LoadFromDataSource(); }
        }

        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set { SetFocusedNodeCore(value, true); }
        }

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value) return;
                focusedColumn = value;
                Table.ShowFocus();
            }
        }

        public object FocusedValue => focusedNode == null || focusedColumn == null ? null : GetNodeValue(focusedNode, focusedColumn);

        public int VisibleNodesCount => Table.VisibleNodes.Count;

        public int AllNodesCount => AllNodes().Count();

        public int TopVisibleNodeIndex
        {
            get { return Table.TopRow; }
            set { Table.TopRow = value; }
        }

        public string FindFilterText
        {
            get { return findFilterText; }
            set { findFilterText = value ?? string.Empty; Table.Rebuild(); }
        }

        // ---- events ----------------------------------------------------------------------------

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterCheckNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetStateImageEventHandler GetStateImage;
        public event GetSelectImageEventHandler GetSelectImage;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event NodeChangedEventHandler NodeChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler DataSourceChanged;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event FilterNodeEventHandler FilterNode;
        public event NodeEventHandler NodesReloaded;
        public event ValidateNodeEventHandler ValidateNode;

        // ---- update and loading -----------------------------------------------------------------

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) Table.Rebuild();
        }

        public void CancelUpdate() { if (updateCount > 0) updateCount--; }

        public void BeginUnboundLoad() => BeginUpdate();

        public void EndUnboundLoad() => EndUpdate();

        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();

        public void BeginSort() => BeginUpdate();

        public void EndSort() => EndUpdate();

        public void LockReloadNodes() => BeginUpdate();

        public void UnlockReloadNodes() => EndUpdate();

        public void ForceInitialize() => Table.Rebuild();

        public void LayoutChanged() => Table.Rebuild();

        public void RefreshDataSource() => LoadFromDataSource();

        public override void Refresh()
        {
            Table.Rebuild();
            base.Refresh();
        }

        public void RefreshNode(TreeListNode node) => InvalidateNode(node);

        public void RefreshCell(TreeListNode node, TreeListColumn column) => InvalidateNode(node);

        public void InvalidateNode(TreeListNode node) { if (updateCount == 0) Table.InvalidateNode(node); }

        public void InvalidateNodes() => Table.Invalidate();

        internal void OnNodesChanged() { if (updateCount == 0 && !loading) Table.Rebuild(); }

        internal void OnColumnsChanged() { if (updateCount == 0) Table.Rebuild(); }

        internal void OnSortChanged() { if (updateCount == 0) Table.Rebuild(); }

        internal void OnNodeExpandedChanged(TreeListNode node)
        {
            if (updateCount == 0) Table.Rebuild();
            if (node.Expanded) AfterExpand?.Invoke(this, new NodeEventArgs(node));
            else AfterCollapse?.Invoke(this, new NodeEventArgs(node));
        }

        internal bool RaiseBeforeExpandCollapse(TreeListNode node, bool expand)
        {
            if (expand)
            {
                var args = new BeforeExpandEventArgs(node);
                BeforeExpand?.Invoke(this, args);
                return args.CanExpand;
            }
            var collapse = new BeforeCollapseEventArgs(node);
            BeforeCollapse?.Invoke(this, collapse);
            return collapse.CanCollapse;
        }

        internal void OnNodeRemoving(TreeListNode node)
        {
            if (focusedNode != null && (focusedNode == node || focusedNode.HasAsParent(node))) SetFocusedNodeCore(null, false);
            foreach (var selected in Selection.Where(n => n == node || n.HasAsParent(node)).ToList()) Selection.RemoveSilently(selected);
        }

        // ---- nodes ---------------------------------------------------------------------------

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);

        public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId));

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var owner = parentNode == null ? Nodes : parentNode.Nodes;
            var node = new TreeListNode(nextNodeId++, owner) { Tag = tag };
            FillNode(node, nodeData);
            owner.Insert(owner.Count, node);
            NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Add));
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, CheckState checkState)
        {
            var node = AppendNode(nodeData, parentNode);
            node.CheckState = checkState;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            var node = AppendNode(nodeData, parentNodeId);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex)
        {
            var node = AppendNode(nodeData, parentNode);
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState)
        {
            var node = AppendNode(nodeData, parentNode, imageIndex, selectImageIndex, stateImageIndex);
            node.CheckState = checkState;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState, object tag)
        {
            var node = AppendNode(nodeData, parentNode, imageIndex, selectImageIndex, stateImageIndex, checkState);
            node.Tag = tag;
            return node;
        }

        // Values of an unbound node: an object[] in column order, a DataRow, or one value for the first column.
        private void FillNode(TreeListNode node, object nodeData)
        {
            if (nodeData == null) return;
            if (nodeData is object[] values)
            {
                for (int i = 0; i < values.Length; i++) node.StoreValue(i, values[i]);
            }
            else if (nodeData is DataRow row)
            {
                for (int i = 0; i < Columns.Count; i++)
                {
                    string field = Columns[i].FieldName;
                    if (!string.IsNullOrEmpty(field) && row.Table.Columns.Contains(field)) node.StoreValue(i, row[field]);
                }
            }
            else if (!IsUnboundMode)
            {
                node.DataRecord = nodeData;
            }
            else
            {
                node.StoreValue(0, nodeData);
            }
        }

        public void DeleteNode(TreeListNode node) => node?.Owner?.Remove(node);

        public void DeleteSelectedNodes()
        {
            BeginUpdate();
            foreach (var node in Selection.ToList()) DeleteNode(node);
            EndUpdate();
        }

        public void ClearNodes()
        {
            SetFocusedNodeCore(null, false);
            Selection.ClearSilently();
            Nodes.Clear();
        }

        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode) => MoveNode(sourceNode, destinationNode, false);

        /// <summary>
        /// modifySource is ignored here, and only the node is moved, unlike DevExpress, where in
        /// bound mode true also changes the parent field of the record in the data source.
        /// </summary>
        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
        {
            if (sourceNode == null || sourceNode == destinationNode || destinationNode != null && destinationNode.HasAsParent(sourceNode)) return;
            var owner = destinationNode == null ? Nodes : destinationNode.Nodes;
            owner.Insert(owner.Count, sourceNode);
        }

        public TreeListNode CopyNode(TreeListNode sourceNode, TreeListNode destinationNode, bool cloneChildren)
        {
            var values = Enumerable.Range(0, Columns.Count).Select(i => GetNodeValue(sourceNode, i)).ToArray();
            var copy = AppendNode(values, destinationNode, sourceNode.Tag);
            copy.ImageIndex = sourceNode.ImageIndex;
            copy.SelectImageIndex = sourceNode.SelectImageIndex;
            copy.StateImageIndex = sourceNode.StateImageIndex;
            copy.CheckState = sourceNode.CheckState;
            if (cloneChildren) foreach (var child in sourceNode.Nodes.ToList()) CopyNode(child, copy, true);
            return copy;
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            var owner = node?.Owner;
            if (owner == null) return;
            owner.RemoveInternal(node);
            owner.Insert(index, node);
        }

        public int GetNodeIndex(TreeListNode node) => node?.Owner?.IndexOf(node) ?? -1;

        internal IEnumerable<TreeListNode> AllNodes() => Descendants(Nodes);

        private static IEnumerable<TreeListNode> Descendants(TreeListNodes nodes)
        {
            foreach (var node in nodes)
            {
                yield return node;
                foreach (var child in Descendants(node.Nodes)) yield return child;
            }
        }

        public TreeListNode FindNodeByID(int nodeId) => AllNodes().FirstOrDefault(n => n.Id == nodeId);

        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue) =>
            AllNodes().FirstOrDefault(n => ValuesEqual(GetNodeValue(n, fieldName), cellValue));

        public TreeListNode FindNodeByKeyID(object keyValue) =>
            AllNodes().FirstOrDefault(n => ValuesEqual(GetRecordValue(n.DataRecord, KeyFieldName), keyValue));

        public List<TreeListNode> GetNodeList() => AllNodes().ToList();

        public TreeListNode FindNode(Predicate<TreeListNode> match) => AllNodes().FirstOrDefault(n => match(n));

        public List<TreeListNode> FindNodes(Predicate<TreeListNode> match) => AllNodes().Where(n => match(n)).ToList();

        private static bool ValuesEqual(object a, object b)
        {
            if (a == DBNull.Value) a = null;
            if (b == DBNull.Value) b = null;
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        // The bound record of a node, or for an unbound node an ArrayList of its cell values in column order.
        public object GetDataRecordByNode(TreeListNode node)
        {
            if (node == null) return null;
            if (node.DataRecord != null) return node.DataRecord;
            var values = new ArrayList();
            int count = Math.Max(Columns.Count, node.StoredValueCount);
            for (int i = 0; i < count; i++) values.Add(GetNodeValue(node, i));
            return values;
        }

        public TreeListNode GetNodeByVisibleIndex(int visibleIndex) => Table.NodeAt(visibleIndex);

        public int GetVisibleIndexByNode(TreeListNode node) => Table.VisibleNodes.IndexOf(node);

        internal TreeListNode GetNextVisible(TreeListNode node)
        {
            int index = Table.VisibleNodes.IndexOf(node);
            return index >= 0 ? Table.NodeAt(index + 1) : null;
        }

        internal TreeListNode GetPrevVisible(TreeListNode node)
        {
            int index = Table.VisibleNodes.IndexOf(node);
            return index > 0 ? Table.NodeAt(index - 1) : null;
        }

        public void ExpandAll()
        {
            BeginUpdate();
            foreach (var node in AllNodes().ToList()) node.Expanded = true;
            EndUpdate();
        }

        public void CollapseAll()
        {
            BeginUpdate();
            foreach (var node in AllNodes().ToList()) node.Expanded = false;
            EndUpdate();
        }

        public void ExpandToLevel(int level)
        {
            BeginUpdate();
            foreach (var node in AllNodes().ToList()) node.Expanded = node.Level < level;
            EndUpdate();
        }

        public void CheckAll()
        {
            BeginUpdate();
            foreach (var node in AllNodes()) node.CheckState = CheckState.Checked;
            EndUpdate();
        }

        public void UncheckAll()
        {
            BeginUpdate();
            foreach (var node in AllNodes()) node.CheckState = CheckState.Unchecked;
            EndUpdate();
        }

        public List<TreeListNode> GetAllCheckedNodes() => AllNodes().Where(n => n.Checked).ToList();

        public void SetNodeCheckState(TreeListNode node, CheckState state) => SetNodeCheckState(node, state, false);

        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            if (node == null) return;
            node.CheckState = state;
            if (recursive) foreach (var child in AllNodesUnder(node)) child.CheckState = state;
        }

        private static IEnumerable<TreeListNode> AllNodesUnder(TreeListNode node) => Descendants(node.Nodes);

        // A check made by the user: BeforeCheckNode may refuse or change it, AfterCheckNode follows.
        internal void ToggleCheck(TreeListNode node)
        {
            var prev = node.CheckState;
            var next = prev == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            var args = new CheckNodeEventArgs(node, prev, next);
            BeforeCheckNode?.Invoke(this, args);
            if (!args.CanCheck) return;
            node.CheckState = args.State;
            if (OptionsBehavior.AllowRecursiveNodeChecking)
            {
                foreach (var child in AllNodesUnder(node)) child.CheckState = args.State;
                for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    var states = parent.Nodes.Select(n => n.CheckState).Distinct().ToList();
                    parent.CheckState = states.Count == 1 ? states[0] : CheckState.Indeterminate;
                }
            }
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        // ---- focus and selection ------------------------------------------------------------

        public void SetFocusedNode(TreeListNode node) => FocusedNode = node;

        internal void SetFocusedNodeCore(TreeListNode node, bool showInTable)
        {
            if (focusedNode == node) return;
            if (node != null)
            {
                var before = new BeforeFocusNodeEventArgs(focusedNode, node);
                BeforeFocusNode?.Invoke(this, before);
                if (!before.CanFocus) return;
            }
            var old = focusedNode;
            focusedNode = node;
            if (node != null)
            {
                for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                    if (!parent.Expanded) parent.Expanded = true;
                if (!OptionsSelection.MultiSelect) Selection.SetSingle(node);
            }
            if (showInTable) Table.ShowFocus();
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            if (node != null) AfterFocusNode?.Invoke(this, new NodeEventArgs(node));
        }

        public void SelectNode(TreeListNode node) => Selection.Add(node);

        public void SelectNodes(TreeListNode startNode, TreeListNode endNode)
        {
            int a = GetVisibleIndexByNode(startNode), b = GetVisibleIndexByNode(endNode);
            if (a < 0 || b < 0) return;
            Selection.AddRangeSilently(Table.VisibleNodes.Skip(Math.Min(a, b)).Take(Math.Abs(a - b) + 1));
            OnSelectionChanged();
        }

        public void UnselectNode(TreeListNode node) => Selection.Remove(node);

        public void SelectAll()
        {
            Selection.AddRangeSilently(AllNodes());
            OnSelectionChanged();
        }

        public TreeListNode[] GetSelectedNodes() => Selection.ToArray();

        internal void OnSelectionChanged()
        {
            Table.ShowSelection();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null) return;
            for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode) parent.Expanded = true;
            Table.MakeNodeVisible(node);
        }

        public void MoveFirst() => FocusedNode = Table.NodeAt(0);

        public void MoveLast() => FocusedNode = Table.NodeAt(Table.VisibleNodes.Count - 1);

        public void MoveNext() { var next = focusedNode == null ? null : GetNextVisible(focusedNode); if (next != null) FocusedNode = next; }

        public void MovePrev() { var prev = focusedNode == null ? null : GetPrevVisible(focusedNode); if (prev != null) FocusedNode = prev; }

        public TreeListHitInfo CalcHitInfo(Point point) => Table.CalcHitInfo(point);

        // ---- values ---------------------------------------------------------------------------

        internal TreeListColumn ResolveColumn(object columnId)
        {
            if (columnId is TreeListColumn column) return column;
            if (columnId is int index) return index >= 0 && index < Columns.Count ? Columns[index] : null;
            if (columnId is string name) return Columns.ColumnByFieldName(name) ?? Columns.ColumnByName(name);
            return null;
        }

        internal object GetNodeValue(TreeListNode node, object columnId)
        {
            if (node == null) return null;
            var column = ResolveColumn(columnId);
            if (node.DataRecord != null)
            {
                if (dataSource is IVirtualTreeListData virtualData)
                {
                    if (column == null) return null;
                    var info = new VirtualTreeGetCellValueInfo(node.DataRecord, column);
                    virtualData.VirtualTreeGetCellValue(info);
                    return info.CellData;
                }
                string field = column?.FieldName ?? columnId as string;
                if (!string.IsNullOrEmpty(field)) return GetRecordValue(node.DataRecord, field);
                return null;
            }
            int columnIndex = column != null ? column.AbsoluteIndex : columnId is int i ? i : -1;
            return columnIndex >= 0 && node.TryGetStoredValue(columnIndex, out var value) ? value : null;
        }

        internal string GetNodeDisplayText(TreeListNode node, TreeListColumn column)
        {
            object value = GetNodeValue(node, column);
            string text;
            if (value == null || value == DBNull.Value) text = string.Empty;
            else if (!string.IsNullOrEmpty(column.Format.FormatString))
            {
                try
                {
                    text = column.Format.FormatString.Contains("{") ? string.Format(CultureInfo.CurrentCulture, column.Format.FormatString, value)
                        : value is IFormattable formattable ? formattable.ToString(column.Format.FormatString, CultureInfo.CurrentCulture) : value.ToString();
                }
                catch (FormatException)
                {
                    text = Convert.ToString(value, CultureInfo.CurrentCulture);
                }
            }
            else text = Convert.ToString(value, CultureInfo.CurrentCulture);
            return text;
        }

        internal void SetNodeValue(TreeListNode node, object columnId, object value)
        {
            var column = ResolveColumn(columnId);
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
            if (node.DataRecord != null)
            {
                if (dataSource is IVirtualTreeListData virtualData)
                {
                    if (column != null)
                    {
                        var info = new VirtualTreeSetCellValueInfo(node.DataRecord, column, GetNodeValue(node, column), value);
                        virtualData.VirtualTreeSetCellValue(info);
                    }
                }
                else
                {
                    string field = column?.FieldName ?? columnId as string;
                    SetRecordValue(node.DataRecord, field, value);
                }
            }
            else
            {
                int columnIndex = column != null ? column.AbsoluteIndex : columnId is int i ? i : -1;
                if (columnIndex < 0) return;
                node.StoreValue(columnIndex, value);
            }
            InvalidateNode(node);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
        }

        private object GetRecordValue(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            if (record is DataRowView rowView) return rowView.Row.Table.Columns.Contains(field) ? rowView[field] : null;
            if (record is DataRow row) return row.Table.Columns.Contains(field) ? row[field] : null;
            var property = properties.Find(field, true) ?? TypeDescriptor.GetProperties(record).Find(field, true);
            return property?.GetValue(record);
        }

        private void SetRecordValue(object record, string field, object value)
        {
            if (record == null || string.IsNullOrEmpty(field)) return;
            if (record is DataRowView rowView) { rowView[field] = value ?? DBNull.Value; rowView.EndEdit(); return; }
            if (record is DataRow row) { row[field] = value ?? DBNull.Value; return; }
            var property = properties.Find(field, true) ?? TypeDescriptor.GetProperties(record).Find(field, true);
            if (property == null || property.IsReadOnly) return;
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                try
                {
                    var target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    value = target.IsEnum ? Enum.Parse(target, value.ToString()) : Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    return;
                }
            }
            property.SetValue(record, value);
        }

        // ---- data source ------------------------------------------------------------------------

        private void LoadFromDataSource()
        {
            if (boundList is IBindingList oldBinding) oldBinding.ListChanged -= OnListChanged;
            boundList = null;
            if (dataSource == null)
            {
                Table.Rebuild();
                return;
            }
            loading = true;
            try
            {
                var expanded = new HashSet<object>(AllNodes().Where(n => n.Expanded && n.DataRecord != null).Select(n => n.DataRecord));
                object focusedRecord = focusedNode?.DataRecord;
                SetFocusedNodeCore(null, false);
                Selection.ClearSilently();
                Nodes.ClearSilently();
                if (dataSource is IVirtualTreeListData virtualData)
                {
                    LoadVirtual(virtualData, dataSource, Nodes, 0, new HashSet<object>());
                }
                else
                {
                    object resolved = ListBindingHelper.GetList(dataSource, dataMember);
                    boundList = resolved as IList ?? (resolved as IEnumerable)?.Cast<object>().ToList();
                    if (boundList != null)
                    {
                        properties = ListBindingHelper.GetListItemProperties(boundList);
                        if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumnsCore();
                        LoadBound(boundList);
                        if (boundList is IBindingList binding) binding.ListChanged += OnListChanged;
                    }
                }
                foreach (var node in AllNodes()) if (expanded.Contains(node.DataRecord)) node.Expanded = true;
                var refocus = focusedRecord == null ? null : AllNodes().FirstOrDefault(n => Equals(n.DataRecord, focusedRecord));
                if (refocus == null) refocus = Nodes.FirstNode;
                loading = false;
                Table.Rebuild();
                if (refocus != null) SetFocusedNodeCore(refocus, true);
            }
            finally
            {
                loading = false;
            }
            NodesReloaded?.Invoke(this, new NodeEventArgs(null));
        }

        private void LoadBound(IList list)
        {
            var byKey = new Dictionary<string, TreeListNode>();
            var created = new List<Tuple<TreeListNode, object>>();
            foreach (object record in list)
            {
                var node = new TreeListNode(nextNodeId++, Nodes) { DataRecord = record };
                object key = GetRecordValue(record, KeyFieldName);
                if (key != null && key != DBNull.Value) byKey[Convert.ToString(key, CultureInfo.InvariantCulture)] = node;
                created.Add(Tuple.Create(node, GetRecordValue(record, ParentFieldName)));
                if (!string.IsNullOrEmpty(CheckBoxFieldName) && GetRecordValue(record, CheckBoxFieldName) is bool isChecked)
                    node.CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
                if (!string.IsNullOrEmpty(ImageIndexFieldName) && GetRecordValue(record, ImageIndexFieldName) is int image) node.ImageIndex = image;
            }
            foreach (var pair in created)
            {
                object parentKey = pair.Item2;
                TreeListNode parent = null;
                if (parentKey != null && parentKey != DBNull.Value && !ValuesEqual(parentKey, RootValue))
                    byKey.TryGetValue(Convert.ToString(parentKey, CultureInfo.InvariantCulture), out parent);
                if (parent == pair.Item1 || parent != null && parent.HasAsParent(pair.Item1)) parent = null;
                if (parent == null) Nodes.AddSilently(pair.Item1);
                else parent.Nodes.AddSilently(pair.Item1);
                pair.Item1.Nodes.SetTreeList(this);
            }
        }

        private void LoadVirtual(IVirtualTreeListData data, object parentRecord, TreeListNodes owner, int depth, HashSet<object> seen)
        {
            if (depth > 64 || !seen.Add(parentRecord)) return;
            var info = new VirtualTreeGetChildNodesInfo(parentRecord);
            data.VirtualTreeGetChildNodes(info);
            if (info.Children == null) return;
            foreach (object child in info.Children)
            {
                var node = new TreeListNode(nextNodeId++, owner) { DataRecord = child };
                owner.AddSilently(node);
                node.Nodes.SetTreeList(this);
                if (child is IVirtualTreeListData childData) LoadVirtual(childData, child, node.Nodes, depth + 1, seen);
                else LoadVirtual(data, child, node.Nodes, depth + 1, seen);
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (updateCount > 0) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0)
            {
                Table.Invalidate();
                return;
            }
            LoadFromDataSource();
        }

        public void PopulateColumns()
        {
            if (boundList != null) properties = ListBindingHelper.GetListItemProperties(boundList);
            Columns.Clear();
            PopulateColumnsCore();
        }

        private void PopulateColumnsCore()
        {
            int index = 0;
            foreach (PropertyDescriptor property in properties)
            {
                if (!property.IsBrowsable) continue;
                if (property.Name == KeyFieldName || property.Name == ParentFieldName) continue;
                var column = Columns.AddField(property.Name);
                column.Caption = property.DisplayName;
                column.ColumnType = property.PropertyType;
                column.VisibleIndex = index++;
            }
        }

        public void BestFitColumns()
        {
            foreach (TreeListColumn column in Columns) if (column.Visible) column.Width = BestWidth(column);
        }

        public void BestFitColumns(bool applyAutoWidth) => BestFitColumns();

        internal int BestWidth(TreeListColumn column) => Table.BestWidth(column);

        // ---- editing ------------------------------------------------------------------------------

        public bool PostEditor()
        {
            // Always returns true in this stub, whatever the commit does, unlike DevExpress, which
            // returns false when the editor's value fails validation and is not posted.
            Table.CommitEdit(DataGridViewDataErrorContexts.Commit);
            return true;
        }

        public void CloseEditor()
        {
            PostEditor();
            Table.EndEdit();
        }

        public void ShowEditor() => Table.BeginEdit(true);

        public void HideEditor() => Table.CancelEdit();

        /// <summary>Drops the changes made to the focused node's cell values.</summary>
        public void CancelCurrentEdit() => HideEditor();

        /// <summary>Saves the changes made to the focused node's cell values.</summary>
        public void EndCurrentEdit() => CloseEditor();

        internal bool RaiseShowingEditor()
        {
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            return !args.Cancel;
        }

        internal void RaiseShownEditor() => ShownEditor?.Invoke(this, EventArgs.Empty);

        internal void RaiseHiddenEditor() => HiddenEditor?.Invoke(this, EventArgs.Empty);

        internal bool RaiseValidateNode(TreeListNode node)
        {
            if (ValidateNode == null) return true;
            var args = new ValidateNodeEventArgs(node);
            ValidateNode(this, args);
            return args.Valid;
        }

        internal DevExpress.XtraEditors.Repository.RepositoryItem GetCellEditor(TreeListNode node, TreeListColumn column, bool forEditing)
        {
            var args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, args);
            if (forEditing) CustomNodeCellEditForEditing?.Invoke(this, args);
            return args.RepositoryItem;
        }

        // ---- what the table asks for while painting ---------------------------------------------

        internal void RaiseNodeCellStyle(GetCustomNodeCellStyleEventArgs e) => NodeCellStyle?.Invoke(this, e);

        internal bool HasCustomDrawNodeCell => CustomDrawNodeCell != null;

        internal void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e) => CustomDrawNodeCell?.Invoke(this, e);

        internal int GetStateImageIndex(TreeListNode node)
        {
            if (GetStateImage == null) return node.StateImageIndex;
            var args = new GetStateImageEventArgs(node, node.StateImageIndex);
            GetStateImage(this, args);
            return args.NodeImageIndex;
        }

        internal int GetSelectImageIndex(TreeListNode node, bool focused)
        {
            int index = focused && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex;
            if (GetSelectImage == null) return index;
            var args = new GetSelectImageEventArgs(node, index, focused);
            GetSelectImage(this, args);
            return args.NodeImageIndex;
        }

        internal int CompareNodes(TreeListNode a, TreeListNode b, TreeListColumn column)
        {
            object va = GetNodeValue(a, column), vb = GetNodeValue(b, column);
            if (CompareNodeValues != null && column.SortMode == DevExpress.XtraGrid.ColumnSortMode.Custom)
            {
                var args = new CompareNodeValuesEventArgs(a, b, va, vb, column, column.SortOrder);
                CompareNodeValues(this, args);
                return args.Result;
            }
            if (va == DBNull.Value) va = null;
            if (vb == DBNull.Value) vb = null;
            if (va == null) return vb == null ? 0 : -1;
            if (vb == null) return 1;
            if (va.GetType() == vb.GetType() && va is IComparable comparable) return comparable.CompareTo(vb);
            return string.Compare(Convert.ToString(va, CultureInfo.CurrentCulture), Convert.ToString(vb, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        // Whether a node passes the find text and the FilterNode event.
        internal bool IsNodeVisible(TreeListNode node)
        {
            if (!node.Visible) return false;
            if (FilterNode != null)
            {
                var args = new FilterNodeEventArgs(node);
                FilterNode(this, args);
                if (args.Handled) return args.Visible;
            }
            return true;
        }

        internal bool MatchesFind(TreeListNode node)
        {
            if (string.IsNullOrWhiteSpace(findFilterText)) return true;
            string text = findFilterText.Trim();
            foreach (TreeListColumn column in Columns)
                if (column.Visible && GetNodeDisplayText(node, column).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0) return true;
            return false;
        }

        // The menu of a right click: the column menu (sorting, best fit, texts from TreeListLocalizer.Active) or an
        // empty node menu, filled further by PopupMenuShowing handlers and shown when it has items.
        internal void ShowPopupMenu(TreeListHitInfo hitInfo, Point point)
        {
            var menu = new DevExpress.XtraTreeList.Menu.TreeListMenu(this);
            var column = hitInfo.Column;
            if (hitInfo.HitInfoType == HitInfoType.Column && column != null && OptionsMenu.EnableColumnMenu)
            {
                var texts = DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active;
                if (OptionsCustomization.AllowSort && column.OptionsColumn.AllowSort)
                {
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(texts.GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnSortAscending),
                        (s, e) => SortBy(column, DevExpress.Data.ColumnSortOrder.Ascending)));
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(texts.GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnSortDescending),
                        (s, e) => SortBy(column, DevExpress.Data.ColumnSortOrder.Descending)));
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(texts.GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnClearSorting),
                        (s, e) => ClearSorting()));
                }
                var bestFit = new DevExpress.Utils.Menu.DXMenuItem(texts.GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnBestFit), (s, e) => column.BestFit());
                bestFit.BeginGroup = menu.Items.Count > 0;
                menu.Items.Add(bestFit);
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(texts.GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId.MenuCaptionBestFitColumns), (s, e) => BestFitColumns()));
            }
            var args = new PopupMenuShowingEventArgs(hitInfo, point) { Menu = menu };
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && args.Menu != null) DevExpress.XtraGrid.MenuPresenter.Show(args.Menu, this, point);
        }

        internal void SortBy(TreeListColumn column, DevExpress.Data.ColumnSortOrder order)
        {
            BeginUpdate();
            foreach (TreeListColumn other in Columns) if (other != column) other.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            column.SortIndex = 0;
            column.SortOrder = order;
            EndUpdate();
        }

        public void ApplyFindFilter(string text) => FindFilterText = text;

        public void ShowFindPanel() { OptionsFind.AlwaysVisible = true; Table.ShowFindPanel(true); }

        public void HideFindPanel() { Table.ShowFindPanel(false); FindFilterText = string.Empty; }

        public void ClearSorting()
        {
            foreach (TreeListColumn column in Columns) column.SortOrder = DevExpress.Data.ColumnSortOrder.None;
        }

        /// <summary>
        /// Writes only display texts, with numbers after the header row turned back into numeric
        /// cells and the first column indented by two spaces per node level, unlike the DevExpress
        /// export, which keeps the cells' formatting and appearance.
        /// </summary>
        public void ExportToXlsx(string filePath)
        {
            var rows = new List<string[]>();
            var columns = Table.ShownColumns;
            rows.Add(columns.Select(c => c.GetCaption()).ToArray());
            var nodes = OptionsPrint.PrintAllNodes ? AllNodes().ToList() : Table.VisibleNodes;
            foreach (var node in nodes)
                rows.Add(columns.Select((c, i) => (i == 0 ? new string(' ', node.Level * 2) : string.Empty) + GetNodeDisplayText(node, c)).ToArray());
            using (var stream = System.IO.File.Create(filePath)) DevExpress.XtraGrid.Views.Base.XlsxWriter.Write(stream, Name, rows);
        }

        public void CopyToClipboard()
        {
            var columns = Table.ShownColumns;
            var text = new System.Text.StringBuilder();
            foreach (var node in Selection) text.AppendLine(string.Join("\t", columns.Select(c => GetNodeDisplayText(node, c))));
            if (text.Length > 0) Clipboard.SetText(text.ToString());
        }

        // ---- events of the hosted table, passed on as this control's events ---------------------

        internal void RaiseMouseDown(MouseEventArgs e) => OnMouseDown(e);
        internal void RaiseMouseUp(MouseEventArgs e) => OnMouseUp(e);
        internal void RaiseMouseMove(MouseEventArgs e) => OnMouseMove(e);
        internal void RaiseMouseClick(MouseEventArgs e) => OnMouseClick(e);
        internal void RaiseMouseDoubleClick(MouseEventArgs e) => OnMouseDoubleClick(e);
        internal void RaiseMouseWheel(MouseEventArgs e) => OnMouseWheel(e);
        internal void RaiseMouseEnter(EventArgs e) => OnMouseEnter(e);
        internal void RaiseMouseLeave(EventArgs e) => OnMouseLeave(e);
        internal void RaiseClick(EventArgs e) => OnClick(e);
        internal void RaiseDoubleClick(EventArgs e) => OnDoubleClick(e);
        internal void RaiseKeyDown(KeyEventArgs e) => OnKeyDown(e);
        internal void RaiseKeyUp(KeyEventArgs e) => OnKeyUp(e);
        internal void RaiseKeyPress(KeyPressEventArgs e) => OnKeyPress(e);
        internal void RaiseGotFocus(EventArgs e) => OnGotFocus(e);
        internal void RaiseLostFocus(EventArgs e) => OnLostFocus(e);
        internal void RaiseDragEnter(DragEventArgs e) => OnDragEnter(e);
        internal void RaiseDragOver(DragEventArgs e) => OnDragOver(e);
        internal void RaiseDragDrop(DragEventArgs e) => OnDragDrop(e);
        internal void RaiseDragLeave(EventArgs e) => OnDragLeave(e);
        internal void RaiseGiveFeedback(GiveFeedbackEventArgs e) => OnGiveFeedback(e);
        internal void RaiseQueryContinueDrag(QueryContinueDragEventArgs e) => OnQueryContinueDrag(e);

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; Table.AllowDrop = value; }
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            Table.ContextMenuStrip = ContextMenuStrip;
        }

        internal Point TableToTree(Point point) => new Point(point.X + Table.Left, point.Y + Table.Top);

        internal Point TreeToTable(Point point) => new Point(point.X - Table.Left, point.Y - Table.Top);

        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }
    }

    // Paints node cells the default way; handlers of CustomDrawNodeCell call it after their own drawing.
    public partial class TreeListPainter
    {
        public TreeListPaintHelper DefaultPaintHelper { get; } = new TreeListPaintHelper();
    }

    public partial class TreeListPaintHelper
    {
        public void DrawNodeCell(CustomDrawNodeCellEventArgs e) => e.DrawDefault();
    }

    // Visits all nodes with a TreeListOperation.
    public partial class TreeListNodesIterator
    {
        private readonly TreeList treeList;

        public TreeListNodesIterator(TreeList treeList) { this.treeList = treeList; }

        public void DoOperation(TreeListOperation operation) => DoOperation(operation, treeList.Nodes);

        public void DoOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            Visit(operation, nodes);
            operation.FinalizeOperation();
        }

        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes) => DoOperation(operation, nodes);

        public void DoOperation(Action<TreeListNode> operation)
        {
            foreach (var node in treeList.AllNodes().ToList()) operation(node);
        }

        private static bool Visit(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (var node in nodes.ToList())
            {
                if (!operation.CanContinueIteration(node)) return false;
                operation.Execute(node);
                if (operation.NeedsVisitChildren(node) && !Visit(operation, node.Nodes)) return false;
            }
            return true;
        }
    }

    // Selected nodes of a tree list.
    public partial class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public TreeListMultiSelection(TreeList treeList) { this.treeList = treeList; }

        public int Count => nodes.Count;

        public TreeListNode this[int index] => nodes[index];

        public TreeListNode First() => nodes.FirstOrDefault();

        public void Add(TreeListNode node)
        {
            if (node == null || nodes.Contains(node)) return;
            if (!treeList.OptionsSelection.MultiSelect) nodes.Clear();
            nodes.Add(node);
            treeList.OnSelectionChanged();
        }

        public void Add(IEnumerable<TreeListNode> list)
        {
            AddRangeSilently(list);
            treeList.OnSelectionChanged();
        }

        public void Set(TreeListNode node)
        {
            nodes.Clear();
            if (node != null) nodes.Add(node);
            treeList.OnSelectionChanged();
        }

        public void Set(IEnumerable<TreeListNode> list)
        {
            nodes.Clear();
            Add(list);
        }

        public void Remove(TreeListNode node)
        {
            if (nodes.Remove(node)) treeList.OnSelectionChanged();
        }

        public void Clear()
        {
            if (nodes.Count == 0) return;
            nodes.Clear();
            treeList.OnSelectionChanged();
        }

        public bool Contains(TreeListNode node) => nodes.Contains(node);

        public void SelectAll() => treeList.SelectAll();

        public void UnselectAll() => Clear();

        public TreeListNode[] ToArray() => nodes.ToArray();

        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => nodes.GetEnumerator();

        internal void AddRangeSilently(IEnumerable<TreeListNode> list)
        {
            foreach (var node in list) if (!nodes.Contains(node)) nodes.Add(node);
        }

        internal void SetSingle(TreeListNode node)
        {
            if (nodes.Count == 1 && nodes[0] == node) return;
            nodes.Clear();
            nodes.Add(node);
            treeList.OnSelectionChanged();
        }

        internal void SetFromTable(IEnumerable<TreeListNode> list)
        {
            var wanted = list.ToList();
            if (wanted.Count == nodes.Count && wanted.All(nodes.Contains)) return;
            nodes.Clear();
            nodes.AddRange(wanted);
            treeList.OnSelectionChanged();
        }

        internal void RemoveSilently(TreeListNode node) => nodes.Remove(node);

        internal void ClearSilently() => nodes.Clear();
    }
}
