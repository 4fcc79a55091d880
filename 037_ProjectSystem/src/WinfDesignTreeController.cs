/*
 * Connects a WinForms TreeView to DesignTreeController. When a node is selected and passes
 * ValidNode, Select is called with the node's Name and its Tag as an EntityType. The node is then
 * remembered, so selecting a node with the same Name again is ignored. The other handlers only
 * write debug text.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using System.Windows.Forms;

namespace ProjectSystem
{
    public class WinfDesignTreeController : DesignTreeController
    {
        private TreeView _tree;
        private TreeNode _oldSelectNode = null;

        public WinfDesignTreeController(ICircuitDesign design, TreeView tree) 
            : base (design)
        {
            // With a null tree, _tree stays null and no selection handler is attached.
            if (tree != null)
            {
                _tree = tree;
                _tree.AfterSelect += _tree_AfterSelect;
            }
        }

        private void _tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            _design.App.AppendDbgTxt("_tree_BeforeExpand");
        }

        private void _tree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            _design.App.AppendDbgTxt("_tree_BeforeCollapse");
        }

        private void _tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _design.App.AppendDbgTxt("_tree_AfterSelect");
            TreeNode node = e.Node;
            if(ValidNode(node))
            {
                // The node's Tag must hold an EntityType, or this cast throws.
                Select(node.Name, (EntityType)node.Tag);
                _tree.SelectedNode = e.Node;
                _oldSelectNode = e.Node;
                _oldSelectNode = e.Node;
            }
        }

        private void _tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            _design.App.AppendDbgTxt("_tree_NodeMouseClick");
            _design.App.AppendDbgTxt("_tree_NodeMouseClick");
        }

        /// <summary>
        /// Returns false for a null node, for a node at level 0, and for a node whose Name matches
        /// the last accepted one.
        /// </summary>
        private bool ValidNode(TreeNode tn)
        {
            if (tn == null) return false;
            if (_oldSelectNode != null)
            {
                if (_oldSelectNode.Name.Equals(tn.Name)) return false;
            }
            if (tn.Level == 0) return false;

            return true;
        }
    }
}
