/*
 * Helpers read and adjust the selection of a DevExpress TreeList. SingleSelectionNode yields a
 * node only when exactly one is selected, and SelectionNodeType turns that node into its state
 * image index. ReSelectionOnCxtMenu uses HitNode to find the row under a point, so a right-click
 * moves focus and selection to that row before a context menu acts on it.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;

namespace DevxWrapper {
    /// <summary>
    /// a treelist group of extend method
    /// </summary>
    public static class DevxTreeUtil
    {
        /// <summary>
        /// the node type of single selection
        /// </summary>
        public static int SelectionNodeType(TreeList t)
        {
            TreeListNode node = SingleSelectionNode(t);
            // -1 means zero or several nodes are selected.
            return node == null ? -1 : node.StateImageIndex;
        }

        /// <summary>
        /// single selection
        /// </summary>
        public static TreeListNode SingleSelectionNode(TreeList t)
        {
            var len = t.Selection.Count;
            if (len == 0 || len > 1) return null;
            TreeListNode node = t.Selection[0];
            return node;
        }

        /// <summary>
        /// reselect the node when ui action:right-mouse-click
        /// </summary>
        public static void ReSelectionOnCxtMenu(TreeList treeList, Point location)
        {
            TreeListNode node = HitNode(treeList, location);
            if (node != null)
            {
                TreeListNode fnode = treeList.FocusedNode;
                if (fnode != null)
                {
                    // Clicking the node that already has focus leaves focus and selection
                    // unchanged.
                    if (node.Equals(fnode)) return;
                }
                treeList.FocusedNode = node;
                // With multi-select on, only the clicked node stays selected and any earlier
                // selection is dropped.
                if (treeList.OptionsSelection.MultiSelect)
                {
                    treeList.Selection.Clear();
                    treeList.Selection.Add(node);
                }
            }
        }

        public static TreeListNode HitNode(TreeList treeList, Point location)
        {
            TreeListHitInfo hitInfo = treeList.CalcHitInfo(location);
            // Only hits on a row, its indicator or a cell count; headers or empty space give null.
            if (hitInfo.HitInfoType == HitInfoType.RowIndicator ||
                hitInfo.HitInfoType == HitInfoType.Row ||
                hitInfo.HitInfoType == HitInfoType.Cell)
            {
                TreeListNode node = hitInfo.Node;
                return node;
            }
            return null;
        }

    }
}
