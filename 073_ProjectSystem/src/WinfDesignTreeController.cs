/*
 * Links a WinForms TreeView to design selection. On AfterSelect, a node that is not a root and
 * differs from the last handled node is selected in the design by its Name, with its Tag read as
 * EntityType. Only AfterSelect is subscribed, and the other handlers just write debug text.
 */
using System;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;

namespace ProjectSystem
{
    public class WinfDesignTreeController : DesignTreeController
    {
        private TreeView _tree;
        /// <summary>
        /// Last node passed to Select. ValidNode compares against it by Name.
        /// </summary>
        private TreeNode _oldSelectNode;

        public WinfDesignTreeController(ICircuitDesign design, TreeView tree)
            : base(design)
        {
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
            var tn = e.Node;

            if (ValidNode(tn))
            {
                // Tag must hold a boxed EntityType, or the cast throws InvalidCastException.
                Select(tn.Name, (EntityType)tn.Tag);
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

        private bool ValidNode(TreeNode tn)
        {
            if (tn == null) return false;

            if (_oldSelectNode != null)
            {
                // A node whose Name matches the previous selection is rejected, even if it is a
                // different node.
                if (_oldSelectNode.Name.Equals(tn.Name)) return false;
            }

            if (tn.Level == 0) return false; //레벨 0의 노드는 프로젝트다. 선택하지  않는다.
            return true;
        }
    }
}
