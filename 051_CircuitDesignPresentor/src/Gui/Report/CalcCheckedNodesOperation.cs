/*
 * TreeList operation that collects every node whose CheckState is Checked as the tree visits each
 * node, for example through NodesIterator; indeterminate or unchecked nodes are skipped.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Report
{
    public class CalcCheckedNodesOperation : TreeListOperation
    {
        List<TreeListNode> _checkedNodes = new List<TreeListNode>();
        public List<TreeListNode> CheckedNodes
        {
            get
            {
                // Returns a copy, so callers cannot change the collected list.
                var checkedNodes = new List<TreeListNode>(_checkedNodes.ToArray());
                return checkedNodes;
            }
        }
        public override void Execute(TreeListNode node)
        {
            if (node.CheckState == CheckState.Checked)
                _checkedNodes.Add(node);
        }
    }
}
