/*
 * Helpers for DevExpress TreeList that read the single selected node and map a mouse point to a
 * node. HitNode turns a point into a node, and ReSelectionOnCxtMenu uses it to move focus and
 * selection to the node under the cursor. SelectionNodeType builds on SingleSelectionNode.
 */
using System.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
namespace CADVizorSetting.Util
{
    public static class DevxTreeUtil
    {
        public static int SelectionNodeType(TreeList treeList)
        {
            // Returns the state image index of the one selected node, so it needs exactly one node
            // selected.
            TreeListNode treeListNode = SingleSelectionNode(treeList);
            return treeListNode.StateImageIndex;                        
        }

        public static TreeListNode SingleSelectionNode(TreeList treeList)
        {
            int nodeCount = treeList.Selection.Count;
            // Both no selection and multi-selection give null, so callers only get a node when the
            // choice is unambiguous.
            if (nodeCount == 0 || nodeCount > 1)
                return null;

            TreeListNode node = treeList.Selection[0];
            return node;
        }

        public static void ReSelectionOnCxtMenu(TreeList treeList, Point location)
        {
            TreeListNode node = HitNode(treeList, location);
            if (node != null)
            {
                TreeListNode focusedNode = treeList.FocusedNode;
                if (focusedNode != null)
                {
                    // Clicking the node that already has focus returns early, which leaves an
                    // existing multi-selection untouched.
                    if (node.Equals(focusedNode))
                        return;
                }

                treeList.FocusedNode = node;

                if (treeList.OptionsSelection.MultiSelect)
                {
                    treeList.Selection.Clear();
                    treeList.Selection.Add(node);
                }
            }
        }

        public static TreeListNode HitNode(TreeList treeList, Point location)
        {
            TreeListHitInfo info = treeList.CalcHitInfo(location);
            // Only the RightEmpty, Empty and Row hit types return info.Node. Any other area, such
            // as a header, gives null.
            if (!(info.HitInfoType != HitInfoType.RightEmpty && info.HitInfoType != HitInfoType.Empty) ||
                info.HitInfoType == HitInfoType.Row)
            {
                TreeListNode node = info.Node;
                return node;
            }

            return null;
        }
    }
}
