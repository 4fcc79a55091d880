/*
 * Static helpers for a DevExpress TreeList whose data records are ArrayLists holding a string name
 * at index 0 and an int key at index 1. They read the key or name of a node, get the selected node
 * or the node under a point, and search the whole tree for a key. Two further methods turn a
 * clicked DXMenuItem into the text of a DropDownButton.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

namespace ProjectSettingUI
{
    public class UiHelper
    {
        /// <summary>
        /// Unlike GetSelectionNode, this expects at least one selected node; an empty selection
        /// makes Selection[0] fail.
        /// </summary>
        public static int GetSelectionNodeKey(TreeList tl)
        {
            object dr = tl.GetDataRecordByNode(tl.Selection[0]);
            ArrayList al = dr as ArrayList;
            int key = (int)al[1];

            return key;
        }

        // Get the starting selection
        public static TreeListNode GetSelectionNode(TreeList tl)
        {
            if (tl.Selection.Count == 0)
                return null;

            return tl.Selection[0];
        }

        // nodeKey: TreeListNode Key Value
        public static TreeListNode FindNode(TreeList tl, int nodeKey)
        {
            // Searches depth-first, visiting each root and then its children before the next root,
            // and returns the first node found. Example: root A (key 1) with child B (key 5), then
            // root C (key 5): FindNode with key 5 returns B. Returns null if no node matches.
            foreach (var o in tl.Nodes)
            {
                TreeListNode ntl = o as TreeListNode;
                if (ntl == null)
                {
                    continue;
                }

                TreeListNode match = FindMatch(tl, ntl, nodeKey);
                if (match != null)
                    return match;
            }

            return null;
        }

        private static TreeListNode FindMatch(TreeList tl, TreeListNode tln, int nodeKey)
        {
            // The node is checked before its children, which is what gives FindNode its
            // parent-first order.
            int key = GetNodeKey(tl, tln);

            if (key == nodeKey)                     // if matching node
                return tln;
            else
            {
                foreach (var o in tln.Nodes)
                {
                    TreeListNode csn = o as TreeListNode;
                    if (csn == null)
                    {
                        continue;
                    }

                    TreeListNode match = FindMatch(tl, csn, nodeKey);      // Recursive call
                    if (match != null)
                        return match;
                }

                return null;                        // no match
            }
        }

        // Key associated with the hit Node
        public static int GetHitNodeKey(TreeList tl, Point pt)
        {
            TreeListNode hitn = GetHitNode(tl, pt);

            // -1 means no node lies under the point, so real node keys should not be -1.
            if (hitn == null)
                return -1;

            return GetNodeKey(tl, hitn);
        }

        public static int GetNodeKey(TreeList tl, TreeListNode tln)
        {
            object dr = tl.GetDataRecordByNode(tln);
            ArrayList al = dr as ArrayList;
            int key = (int)al[1];

            return key;
        }

        public static TreeListNode GetHitNode(TreeList tl, Point pt)
        {
            TreeListHitInfo hi = tl.CalcHitInfo(pt);
            // Even when hit info is returned, hi.Node is null if the point misses every node, so
            // callers must handle null either way.
            if (hi == null)
                return null;

            TreeListNode hitn = hi.Node;
            return hitn;
        }

        public static string GetNodeName(TreeList tl, TreeListNode tln)
        {
            // A null node gives an empty name instead of an exception.
            if (tln == null)
                return "";

            object dr = tl.GetDataRecordByNode(tln);
            ArrayList al = dr as ArrayList;
            string name = (string)al[0];

            return name;
        }

        public static void SetDropDownText(DropDownButton ddb, object item)
        {
            string text = GetDropDownText(item);
            ddb.Text = text;
        }

        public static string GetDropDownText(object item)
        {
            // A sender that is not a DXMenuItem yields an empty string, which clears the button
            // text.
            DXMenuItem dxItem = item as DXMenuItem;
            if (dxItem != null)
                return dxItem.Caption;
            return "";
        }
    }
}
