/*
 * Tree-list operation that keeps each node it is run on whose state is Checked.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Report
{
    public class CalcCheckedNodesOperation : DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation
    {
        readonly List<TreeListNode> _checkedNodes = new List<TreeListNode>();
        public List<TreeListNode> CheckedNodes
        {
            // Returns a new list on each call, so callers cannot change the collected nodes.
            get { List<TreeListNode> cloneNode = new List<TreeListNode>(_checkedNodes.ToArray()); return cloneNode; }
        }
        public override void Execute(TreeListNode node)
        {
            // Unchecked and indeterminate nodes are skipped.
            if (node.CheckState == CheckState.Checked)
                _checkedNodes.Add(node);
        }
    }
}
