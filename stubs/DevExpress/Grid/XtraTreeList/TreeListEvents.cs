// Stand-in for DevExpress XtraTreeList (not the real library): event arguments, delegates, enums, hit info and
// virtual-data infos of the tree list, written from the calls this project makes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
    public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);

    public enum HitInfoType { None, Empty, Cell, Row, RowIndent, RowIndicator, Button, StateImage, SelectImage, Column, ColumnButton, ColumnEdge, FocusCell, RightEmpty, RowPreview, RowFooter, ExpandButton, CheckBox, HScrollBar, VScrollBar, FilterPanel, SummaryFooter, BehindColumn, Caption }

    public enum LineStyle { None, Percent50, Dark, Light, Wide, Large, Solid, DotDash }

    public enum FilterMode { Default, Standard, Smart, Extended, ParentBranch, EntireBranch, Matches }

    public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }

    public enum DragNodesMode { None, Single, Multiple, Standard, Advanced }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public enum NodeChangeTypeEnum { Add, Remove, Expanded, CheckState, Tag, ImageIndex, SelectImageIndex, StateImageIndex, User1, User2, User3 }

    public enum TreeListMultiSelectMode { RowSelect, CellSelect }

    public partial class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }

        public TreeListNode Node { get; }
    }

    public partial class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }

        public TreeListNode OldNode { get; }
    }

    public partial class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }

        public TreeListNode OldNode { get; }
        public bool CanFocus { get; set; } = true;
    }

    public partial class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node)
        {
            PrevState = prevState;
            State = state;
        }

        public CheckState PrevState { get; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; } = true;
    }

    public partial class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(TreeListNode node) : base(node) { }

        public bool CanExpand { get; set; } = true;
    }

    public partial class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(TreeListNode node) : base(node) { }

        public bool CanCollapse { get; set; } = true;
    }

    public partial class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node)
        {
            Column = column;
            Appearance = appearance;
        }

        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public partial class CustomDrawNodeCellEventArgs : HandledEventArgs
    {
        private readonly Action defaultDraw;

        public CustomDrawNodeCellEventArgs(Graphics graphics, Rectangle bounds, TreeListNode node, TreeListColumn column, object cellValue,
            string cellText, AppearanceObject appearance, Action defaultDraw)
        {
            Graphics = graphics;
            Bounds = bounds;
            Node = node;
            Column = column;
            CellValue = cellValue;
            CellText = cellText;
            Appearance = appearance;
            this.defaultDraw = defaultDraw;
        }

        public Graphics Graphics { get; }
        /// <summary>
        /// Each read of Cache wraps Graphics in a new GraphicsCache, so two reads in one handler
        /// give two separate objects, unlike DevExpress, whose event arguments hand out the single
        /// cache the painter is already drawing with.
        /// </summary>
        public DevExpress.Utils.Drawing.GraphicsCache Cache => new DevExpress.Utils.Drawing.GraphicsCache(Graphics);
        public Rectangle Bounds { get; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public object CellValue { get; }
        public string CellText { get; set; }
        public AppearanceObject Appearance { get; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; set; }

        public void DefaultDraw()
        {
            defaultDraw?.Invoke();
            Handled = true;
        }

        internal void DrawDefault() => defaultDraw?.Invoke();
    }

    public partial class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex) : base(node) { NodeImageIndex = nodeImageIndex; }

        public int NodeImageIndex { get; set; }
    }

    public partial class GetSelectImageEventArgs : GetStateImageEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int nodeImageIndex, bool focusedNode) : base(node, nodeImageIndex) { FocusedNode = focusedNode; }

        public bool FocusedNode { get; }
    }

    public partial class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
        {
            Column = column;
            Value = value;
        }

        public TreeListColumn Column { get; }
        public object Value { get; }
        public object OldValue { get; set; }
    }

    public partial class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem) : base(node)
        {
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public TreeListColumn Column { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }

    public partial class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object nodeValue1, object nodeValue2, TreeListColumn column, DevExpress.Data.ColumnSortOrder sortOrder)
        {
            Node1 = node1;
            Node2 = node2;
            NodeValue1 = nodeValue1;
            NodeValue2 = nodeValue2;
            Column = column;
            SortOrder = sortOrder;
        }

        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public object NodeValue1 { get; }
        public object NodeValue2 { get; }
        public TreeListColumn Column { get; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; }
        public int Result { get; set; }
    }

    public partial class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }

        public NodeChangeTypeEnum ChangeType { get; }
    }

    public partial class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(TreeListHitInfo hitInfo, Point point)
        {
            HitInfo = hitInfo;
            Point = point;
        }

        public TreeListHitInfo HitInfo { get; }
        public Point Point { get; }
        public DevExpress.XtraTreeList.Menu.TreeListMenu Menu { get; set; }
        public bool Allow { get; set; } = true;
    }

    public partial class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node) { }

        public bool Handled { get; set; }
        public bool Visible { get; set; } = true;
    }

    public partial class ValidateNodeEventArgs : NodeEventArgs
    {
        public ValidateNodeEventArgs(TreeListNode node) : base(node) { }

        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = string.Empty;
    }

    public partial class TreeListHitInfo
    {
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public Point MousePoint { get; set; }
        public Rectangle Bounds { get; set; }
        public bool InRow => Node != null;
        public bool InRowCell => HitInfoType == HitInfoType.Cell;
        public bool InColumn => HitInfoType == HitInfoType.Column;
        public bool InColumnPanel => HitInfoType == HitInfoType.Column || HitInfoType == HitInfoType.BehindColumn;
    }

    public partial class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }

        public object Node { get; }
        public IList Children { get; set; }
    }

    public partial class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }

    public partial class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object node, TreeListColumn column, object oldCellData, object newCellData)
        {
            Node = node;
            Column = column;
            OldCellData = oldCellData;
            NewCellData = newCellData;
        }

        public object Node { get; }
        public TreeListColumn Column { get; }
        public object OldCellData { get; }
        public object NewCellData { get; }
        public bool Cancel { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    // Menu shown for a tree list header or node; items come from DevExpress.Utils.Menu.
    public partial class TreeListMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        public TreeListMenu(TreeList treeList) { TreeList = treeList; }

        public TreeList TreeList { get; }
    }
}
