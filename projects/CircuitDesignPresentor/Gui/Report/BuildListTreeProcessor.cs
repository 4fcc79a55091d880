// Written from its caller (051 PnlLogicReport.GetCheckDataOnTreeList) because no file of the tree
// holds it: the tree-list operation that gathers the designs checked under the project's root node.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace CircuitDesignPresentor.Gui.Report
{
    /// <summary>
    /// Visits every node of the design tree (through NodesIterator, which reaches collapsed nodes
    /// too) and keeps the checked nodes below the given root; the root itself is not kept.
    /// </summary>
    public class BuildListTreeProcessor : DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation
    {
        private readonly TreeListNode _root;
        private readonly List<TreeListNode> _checkedNodes = new List<TreeListNode>();

        public BuildListTreeProcessor(TreeListNode root)
        {
            _root = root;
        }

        public List<TreeListNode> CheckedNodes
        {
            get { return new List<TreeListNode>(_checkedNodes); }
        }

        public override void Execute(TreeListNode node)
        {
            if (node == _root || node.CheckState != CheckState.Checked) return;

            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                if (parent == _root)
                {
                    _checkedNodes.Add(node);
                    return;
                }
            }
        }
    }
}
