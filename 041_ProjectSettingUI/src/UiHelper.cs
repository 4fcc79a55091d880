/*
 * Reads DevExpress TreeList nodes whose data record is an ArrayList, with the display name at
 * index 0 and an integer key at index 1, the same caption-and-key pairs that Utility appends.
 * Callers can get the key or name of the selected node, of a given node, or of the node under a
 * point. They can also search the whole tree for a key. Two helpers copy a DXMenuItem's caption
 * onto a DropDownButton.
 */
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraGrid;
using System.Drawing;

using DevExpress.XtraTreeList.Nodes;
using System.Collections;

using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.Utils.Menu;

namespace ProjectSettingUI
{
    public class UiHelper
    {
        public static int GetSelectionNodeKey(TreeList tl)
        {
            // Unlike GetSelectionNode, this does not check for an empty selection, so the caller
            // must make sure a node is selected.
            TreeListNode tln = tl.Selection[0];
            object obj = tl.GetDataRecordByNode(tln);
            ArrayList arlst = obj as ArrayList;
            int nodeKey = (int)arlst[1];
            return nodeKey;
        }
        public static TreeListNode GetSelectionNode(TreeList tl)
        {
            if (tl.Selection.Count == 0) return null;
            return tl.Selection[0];
        }
        /// <summary>
        /// Searches each top-level node's subtree depth-first before the next one and returns the
        /// first match. With duplicate keys, the earliest node in pre-order wins; null means no
        /// node has the key.
        /// </summary>
        public static TreeListNode FindNode(TreeList tl, int nodeKey)
        {
            foreach(object o in tl.Nodes)
            {
                TreeListNode tln = o as TreeListNode;
                if (tln != null)
                {
                    TreeListNode tln2 = FindMatch(tl, tln, nodeKey);

                    if (tln2 != null) return tln2;
                }
            }
            return null;
        }
        /// <summary>
        /// Checks the node itself before its children, so a parent beats a descendant that has the
        /// same key.
        /// </summary>
        private static TreeListNode FindMatch(TreeList tl,TreeListNode tln, int nodeKey)
        {
            int k = GetNodeKey(tl, tln);
            if (k == nodeKey) return tln;

            foreach(object o in tln.Nodes)
            {
                TreeListNode tlnChild = o as TreeListNode;
                if (tlnChild == null) continue;
                TreeListNode tlnR = FindMatch(tl, tlnChild, nodeKey);

                if (tlnR != null) return tlnR;
            }
            return null;
        }
        /// <summary>
        /// Returns -1 when no node is under the point, so -1 must never be used as a real node key.
        /// </summary>
        public static int GetHitNodeKey(TreeList tl, Point pt)
        {
            TreeListNode tln = GetHitNode(tl, pt);
            if (tln == null) return -1;
            object obj = tl.GetDataRecordByNode(tln);
            ArrayList arlst = obj as ArrayList;
            int nodeKey = (int)arlst[1];
            return nodeKey;
        }
        public static int GetNodeKey(TreeList tl, TreeListNode tln)
        {
            object obj = tl.GetDataRecordByNode(tln);
            ArrayList arlst = obj as ArrayList;
            int nodeKey = (int)arlst[1];
            return nodeKey;
        }
        public static TreeListNode GetHitNode(TreeList tl, Point pt)
        {
            TreeListHitInfo info = tl.CalcHitInfo(pt);
            if (info == null) return null;
            TreeListNode tln = info.Node;
            return tln;
        }
        public static string GetNodeName(TreeList tl, TreeListNode tln)
        {
            // A null node gives an empty name instead of an exception.
            if (tln == null) return "";
            object obj = tl.GetDataRecordByNode(tln);
            ArrayList arlst = obj as ArrayList;
            string nodeName = (string)arlst[0];
            return nodeName;
        }
        public static void SetDropDownText(DropDownButton ddb, object item)
        {
            string caption = GetDropDownText(item);
            ddb.Text = caption;
        }
        /// <summary>
        /// Returns an empty string for null or for any item that is not a DXMenuItem.
        /// </summary>
        public static string GetDropDownText(object item)
        {
            DXMenuItem dxItem = item as DXMenuItem;
            if (dxItem != null) return dxItem.Caption;
            return "";
        }
    }
}
