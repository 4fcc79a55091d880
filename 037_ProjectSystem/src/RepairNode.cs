/*
 * Snapshot of a DevExpress tree list used to rebuild it. Each RepairNode records a node's id and
 * text as row data, its expanded state, the live TreeListNode and its children keyed by id.
 * RecursiveCreate and Append capture nodes, and UpdateData refreshes the captured id and text from
 * live nodes. Repair appends the captured subtree back under a given parent.
 */
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using CircuitDesignPresentor.Cmd.TreeManager;

namespace ProjectSystem
{
    public class RepairNode
    {
        public TreeListNode TreeNode { get; set; }

        public Dictionary<string, RepairNode> Childs { get; set; }

        public object[] Data { get; set; }

        public bool Expanded { get; set; }

        public RepairNode()
        {
            Childs = new Dictionary<string, RepairNode>();
            Expanded = false;
        }

        public static RepairNode RecursiveCreate(DevxObjectTree treeList, TreeListNode node)
        {
            RepairNode rn = Create(treeList, node);            
            foreach(var child in node.Nodes)
            {
                // Children are keyed by id, so two siblings with the same id make Dictionary.Add
                // throw.
                rn.Childs.Add(treeList.GetId(child), RecursiveCreate(treeList, child as TreeListNode));
            }

            return rn;
        }

        public static void Append(DevxObjectTree treeList, RepairNode parentRepairNode, TreeListNode node)
        {
            RepairNode rn = RecursiveCreate(treeList, node);
            var id = treeList.GetId(node);

            parentRepairNode.Childs.Add(id, rn);
        }

        static RepairNode Create(DevxObjectTree treeList, TreeListNode node)
        {
            string id = treeList.GetId(node);
            string text = treeList.GetText(node);
            var data = new object[] { id, text };

            // The live TreeListNode is kept so Repair can copy its image indexes and Tag later.
            RepairNode rn = new RepairNode() { TreeNode = node, Data = data, Expanded = node.Expanded };

            return rn;
        }

        public static void UpdateData(DevxObjectTree treeList, TreeListNode tn, RepairNode rn)
        {
            string id = treeList.GetId(tn);
            string text = treeList.GetText(tn);            

            rn.Data = new object[] { id, text };
            foreach(var tlNodeRaw in tn.Nodes)
            {
                var subTn = tlNodeRaw as TreeListNode;
                string subId = treeList.GetId(tlNodeRaw);
                // Live children with no captured counterpart are only reported to debug output;
                // captured children no longer in the tree are kept.
                if(rn.Childs.ContainsKey(subId))
                {
                    RepairNode subRn = rn.Childs[subId];
                    UpdateData(treeList, subTn, subRn);
                }
                else
                {
                    Debug.WriteLine("Update TreeListNode error in Update RepairNode!");
                }
            }
        }

        public static void Repair(DevxObjectTree treeList, TreeListNode parentNode, RepairNode rn)
        {
            // The new node gets the stored id and text as its row values, plus the image indexes
            // and Tag of the captured node.
            var node = treeList.AppendNode(rn.Data, parentNode);
            node.ImageIndex = rn.TreeNode.ImageIndex;
            node.SelectImageIndex = rn.TreeNode.SelectImageIndex;
            node.StateImageIndex = rn.TreeNode.StateImageIndex;
            node.Tag = rn.TreeNode.Tag;

            foreach (var child in rn.Childs.Values)
            {
                Repair(treeList, node, child);
                // Expanded is set after each child is attached, so a node with no children never
                // gets its stored state.
                node.Expanded = rn.Expanded;
            }
        }
    }
}
