// Stand-in for DevExpress XtraTreeList (not the real library): tree nodes and node collections, which keep their
// values, tag, check state, images and expanded/selected state, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();
        private bool expanded;
        private CheckState checkState;
        private int imageIndex = -1;
        private int selectImageIndex = -1;
        private int stateImageIndex = -1;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            Nodes = new TreeListNodes(owner?.TreeList, this);
        }

        public int Id { get; }

        public TreeListNodes Owner { get; internal set; }

        public TreeList TreeList => Owner?.TreeList;

        public TreeListNodes Nodes { get; }

        public TreeListNode ParentNode => Owner?.ParentNode;

        public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;

        public object Tag { get; set; }

        // The data object of a bound or virtual node (row, list item or virtual data item).
        internal object DataRecord { get; set; }

        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool HasChildren => Nodes.Count > 0;

        public bool HasAsParent(TreeListNode node)
        {
            for (var parent = ParentNode; parent != null; parent = parent.ParentNode)
                if (parent == node) return true;
            return false;
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                var tree = TreeList;
                if (tree != null && !tree.RaiseBeforeExpandCollapse(this, value)) return;
                expanded = value;
                tree?.OnNodeExpandedChanged(this);
            }
        }

        public bool Visible { get; set; } = true;

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value) return;
                checkState = value;
                TreeList?.InvalidateNode(this);
            }
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                var tree = TreeList;
                if (tree == null) return;
                if (value) tree.Selection.Add(this);
                else tree.Selection.Remove(this);
            }
        }

        public bool Focused
        {
            get { return TreeList != null && TreeList.FocusedNode == this; }
            set { if (value && TreeList != null) TreeList.FocusedNode = this; }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; TreeList?.InvalidateNode(this); }
        }

        public int SelectImageIndex
        {
            get { return selectImageIndex; }
            set { selectImageIndex = value; TreeList?.InvalidateNode(this); }
        }

        public int StateImageIndex
        {
            get { return stateImageIndex; }
            set { stateImageIndex = value; TreeList?.InvalidateNode(this); }
        }

        public TreeListNode FirstNode => Nodes.FirstNode;

        public TreeListNode LastNode => Nodes.LastNode;

        public TreeListNode NextNode
        {
            get
            {
                var siblings = Owner;
                if (siblings == null) return null;
                int index = siblings.IndexOf(this);
                return index >= 0 && index + 1 < siblings.Count ? siblings[index + 1] : null;
            }
        }

        public TreeListNode PrevNode
        {
            get
            {
                var siblings = Owner;
                if (siblings == null) return null;
                int index = siblings.IndexOf(this);
                return index > 0 ? siblings[index - 1] : null;
            }
        }

        public TreeListNode NextVisibleNode => TreeList?.GetNextVisible(this);

        public TreeListNode PrevVisibleNode => TreeList?.GetPrevVisible(this);

        public int Index => Owner?.IndexOf(this) ?? -1;

        public object this[object columnId]
        {
            get { return GetValue(columnId); }
            set { SetValue(columnId, value); }
        }

        public object GetValue(object columnId)
        {
            var tree = TreeList;
            if (tree != null) return tree.GetNodeValue(this, columnId);
            int index = columnId is int i ? i : -1;
            return index >= 0 && values.TryGetValue(index, out var value) ? value : null;
        }

        public string GetDisplayText(object columnId)
        {
            var tree = TreeList;
            var column = tree?.ResolveColumn(columnId);
            return column == null ? Convert.ToString(GetValue(columnId)) : tree.GetNodeDisplayText(this, column);
        }

        public void SetValue(object columnId, object value)
        {
            var tree = TreeList;
            if (tree != null) tree.SetNodeValue(this, columnId, value);
            else if (columnId is int index) values[index] = value;
        }

        internal bool TryGetStoredValue(int columnIndex, out object value) => values.TryGetValue(columnIndex, out value);

        internal int StoredValueCount => values.Count == 0 ? 0 : values.Keys.Max() + 1;

        internal void StoreValue(int columnIndex, object value) => values[columnIndex] = value;

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode child in Nodes) child.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (TreeListNode child in Nodes) child.CollapseAll();
            Expanded = false;
        }

        public void CheckAll()
        {
            CheckState = CheckState.Checked;
            foreach (TreeListNode child in Nodes) child.CheckAll();
        }

        public void UncheckAll()
        {
            CheckState = CheckState.Unchecked;
            foreach (TreeListNode child in Nodes) child.UncheckAll();
        }

        public void Remove() => Owner?.Remove(this);

        // A detached copy with the same values, tag, images, check state and cloned children.
        public virtual object Clone()
        {
            var copy = new TreeListNode(Id, null)
            {
                Tag = Tag,
                DataRecord = DataRecord,
                imageIndex = imageIndex,
                selectImageIndex = selectImageIndex,
                stateImageIndex = stateImageIndex,
                checkState = checkState,
                expanded = expanded
            };
            var tree = TreeList;
            if (tree != null && DataRecord == null)
                for (int i = 0; i < tree.Columns.Count; i++) copy.values[i] = tree.GetNodeValue(this, i);
            else
                foreach (var pair in values) copy.values[pair.Key] = pair.Value;
            foreach (TreeListNode child in Nodes) copy.Nodes.AddSilently((TreeListNode)child.Clone());
            return copy;
        }

        public override string ToString()
        {
            var tree = TreeList;
            if (tree == null || tree.Columns.Count == 0) return base.ToString();
            return Convert.ToString(GetValue(tree.Columns[0]));
        }
    }

    public partial class TreeListNodes : IEnumerable<TreeListNode>, IList
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList) : this(treeList, null) { }

        public TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public TreeList TreeList { get; internal set; }

        public TreeListNode ParentNode { get; }

        public int Count => nodes.Count;

        public TreeListNode this[int index] => nodes[index];

        public TreeListNode FirstNode => nodes.Count > 0 ? nodes[0] : null;

        public TreeListNode LastNode => nodes.Count > 0 ? nodes[nodes.Count - 1] : null;

        public TreeListNode Add(object nodeData)
        {
            var tree = TreeList;
            if (tree != null) return tree.AppendNode(nodeData, ParentNode);
            var node = new TreeListNode(0, this);
            if (nodeData is object[] data) for (int i = 0; i < data.Length; i++) node.StoreValue(i, data[i]);
            nodes.Add(node);
            return node;
        }

        public int Add(TreeListNode node)
        {
            Insert(nodes.Count, node);
            return nodes.Count - 1;
        }

        public void Insert(int index, TreeListNode node)
        {
            if (node.Owner != null && node.Owner != this) node.Owner.RemoveInternal(node);
            if (nodes.Contains(node)) return;
            node.Owner = this;
            node.Nodes.SetTreeList(TreeList);
            nodes.Insert(Math.Min(Math.Max(0, index), nodes.Count), node);
            TreeList?.OnNodesChanged();
        }

        public void Remove(TreeListNode node)
        {
            if (!nodes.Contains(node)) return;
            TreeList?.OnNodeRemoving(node);
            RemoveInternal(node);
            TreeList?.OnNodesChanged();
        }

        public void RemoveAt(int index) => Remove(nodes[index]);

        public void Clear()
        {
            if (nodes.Count == 0) return;
            foreach (var node in nodes.ToList()) TreeList?.OnNodeRemoving(node);
            nodes.Clear();
            TreeList?.OnNodesChanged();
        }

        public bool Contains(TreeListNode node) => nodes.Contains(node);

        public int IndexOf(TreeListNode node) => nodes.IndexOf(node);

        public TreeListNode[] ToArray() => nodes.ToArray();

        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();

        internal void RemoveInternal(TreeListNode node)
        {
            nodes.Remove(node);
        }

        internal void SetTreeList(TreeList treeList)
        {
            TreeList = treeList;
            foreach (var node in nodes) node.Nodes.SetTreeList(treeList);
        }

        internal void ClearSilently() => nodes.Clear();

        internal void AddSilently(TreeListNode node)
        {
            node.Owner = this;
            nodes.Add(node);
        }

        IEnumerator IEnumerable.GetEnumerator() => nodes.GetEnumerator();

        object IList.this[int index]
        {
            get { return nodes[index]; }
            set { throw new NotSupportedException(); }
        }

        bool IList.IsReadOnly => false;

        bool IList.IsFixedSize => false;

        int IList.Add(object value) => Add((TreeListNode)value);

        bool IList.Contains(object value) => value is TreeListNode node && Contains(node);

        int IList.IndexOf(object value) => value is TreeListNode node ? IndexOf(node) : -1;

        void IList.Insert(int index, object value) => Insert(index, (TreeListNode)value);

        void IList.Remove(object value) { if (value is TreeListNode node) Remove(node); }

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => nodes;

        void ICollection.CopyTo(Array array, int index) => ((ICollection)nodes).CopyTo(array, index);
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    // Visits nodes (TreeList.NodesIterator.DoOperation); derived classes do the work in Execute.
    public abstract partial class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual bool NeedsVisitChildren(TreeListNode node) => true;

        public virtual bool CanContinueIteration(TreeListNode node) => true;

        public virtual bool NeedsFullIteration => true;

        public virtual void FinalizeOperation() { }
    }
}
