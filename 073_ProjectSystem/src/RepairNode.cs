/*
 * Keeps a snapshot of a DevxObjectTree subtree so its rows can be rebuilt later. RecursiveCreate
 * and Append copy each node's id, text, expanded state and original TreeListNode, with children
 * keyed by id. UpdateData refreshes the stored id and text from the live tree, and Repair appends
 * the saved rows back under a given parent.
 */
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem
{
    public class RepairNode
    {
        public Dictionary<string, RepairNode> Childs { get; set; }
        public TreeListNode TreeNode { get; set; }
        public object[] Data { get; set; }
        public bool Expanded { get; set; }

        public RepairNode()
        {
            Childs = new Dictionary<string, RepairNode>();
            Expanded = false;
        }
        public static RepairNode RecursiveCreate(DevxObjectTree treeList, TreeListNode node)
        {
            RepairNode repairNode = Create(treeList, node);
            foreach (var child in node.Nodes)
            {
                // Childs.Add throws if two sibling rows return the same id from GetId.
                repairNode.Childs.Add(treeList.GetId(child), RecursiveCreate(treeList, child as TreeListNode));
            }
            return repairNode;
        }
        public static void Append(DevxObjectTree treeList, RepairNode parentRepairNode, TreeListNode node)
        {
            RepairNode repairNode = RecursiveCreate(treeList, node);
            string id = treeList.GetId(node);
            parentRepairNode.Childs.Add(id, repairNode);
        }
        private static RepairNode Create(DevxObjectTree treeList, TreeListNode node)
        {
            string id = treeList.GetId(node);
            string text = treeList.GetText(node);
            // Only id and text are saved, so Repair restores these two values as the row data.
            object[] data = new object[] { id, text };

            RepairNode repairNode = new RepairNode
            {
                TreeNode = node,
                Data = data,
                Expanded = node.Expanded
            };
            return repairNode;
        }
        /// <summary>
        /// Walks the live row and the snapshot together by child id; a live child with no saved
        /// entry is only reported through Debug, and its subtree is not refreshed.
        /// </summary>
        public static void UpdateData(DevxObjectTree treeList, TreeListNode tn, RepairNode rn)
        {
            string id = treeList.GetId(tn);
            string text = treeList.GetText(tn);
            rn.Data = new object[] { id, text };

            foreach (TreeListNode node in tn.Nodes)
            {
                string childId = treeList.GetId(node);
                if (rn.Childs.ContainsKey(childId))
                {
                    RepairNode childrn = rn.Childs[childId];
                    UpdateData(treeList, node, childrn);
                }
                else
                {

                    Debug.WriteLine("Update TreeListNode error in Update RepairNode!");
                }

            }
        }
        /// <summary>
        /// Image indices and Tag are read from the saved TreeListNode, so that node must still be
        /// readable when Repair runs. Expanded is set inside the child loop, so it is applied only
        /// to nodes that have children.
        /// </summary>
        public static void Repair(DevxObjectTree treeList, TreeListNode parentNode, RepairNode rn)
        {
            TreeListNode newNode = treeList.AppendNode(rn.Data, parentNode);
            newNode.ImageIndex = rn.TreeNode.ImageIndex;
            newNode.SelectImageIndex = rn.TreeNode.SelectImageIndex;
            newNode.StateImageIndex = rn.TreeNode.StateImageIndex;
            newNode.Tag = rn.TreeNode.Tag;
            foreach (RepairNode child in rn.Childs.Values)
            {
                Repair(treeList, newNode, child);
                newNode.Expanded = rn.Expanded;
            }
        }
    }
}
