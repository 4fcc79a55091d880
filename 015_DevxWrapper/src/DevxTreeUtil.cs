/*
 * Tree list helpers for reading the single selected node and for moving focus and selection to the
 * node under a point. ReSelectionOnCxtMenu uses HitNode to map the point to a node, and
 * SelectionNodeType builds on SingleSelectionNode.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevxWrapper
{
    public static class DevxTreeUtil
    {
        /// <summary>
        /// With no single selected node (none, or several), SingleSelectionNode returns null and
        /// -1 is returned.
        /// </summary>
        public static int SelectionNodeType(TreeList t)
        {
            TreeListNode n = SingleSelectionNode(t);

            // The node's state image index serves as its type.
            return n == null ? -1 : n.StateImageIndex;
        }

        public static TreeListNode SingleSelectionNode(TreeList t)
        {
            int vc = t.Selection.Count;

            // Zero or several selected nodes both give null.
            if (vc == 0 || vc > 1)
                return null;

            TreeListNode n = t.Selection[0];

            return n;
        }

        public static void ReSelectionOnCxtMenu(TreeList treeList, Point location)
        {
            TreeListNode NodeHit = HitNode(treeList, location);

            if (NodeHit != null)
            {
                TreeListNode tln = treeList.FocusedNode;

                if (tln != null)
                {
                    // Hitting the already focused node leaves focus and selection unchanged.
                    if (NodeHit.Equals(tln))
                        return;
                }

                treeList.FocusedNode = NodeHit;

                // With multi-select on, the selection is cleared and rebuilt so that the hit node
                // is the only selected one.
                if (treeList.OptionsSelection.MultiSelect)
                {
                    treeList.Selection.Clear();
                    treeList.Selection.Add(NodeHit);
                }
            }
        }

        public static TreeListNode HitNode(TreeList treeList, Point location)
        {
            TreeListHitInfo hitInfo = treeList.CalcHitInfo(location);

            // Only cell, focused-cell and row-indent hits count as hitting a node; any other area
            // under the point returns null.
            if (hitInfo.HitInfoType == HitInfoType.Cell ||
                hitInfo.HitInfoType == HitInfoType.FocusCell ||
                hitInfo.HitInfoType == HitInfoType.RowIndent
                )
            {
                TreeListNode node = hitInfo.Node;

                return node;
            }

            return null;
        }
    }
}
