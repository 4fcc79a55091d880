// Written from its caller because no file of the tree held it: the controller of the WinForms
// shared-parts tree (073 ShareTreeCom creates it with the project and its TreeView). It does what
// its DevExpress sibling DevxShareTreeController does on that tree: a right click opens the
// shared-node context menu, a double click places the shared part or wire in the active drawing.
// Folder nodes (DiagramFolder, DevicesFolder) do neither.
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    public class ShareTreeController
    {
        private readonly IProject _project;
        private readonly TreeView _tree;

        public ShareTreeController(IProject project, TreeView tree)
        {
            _project = project;
            _tree = tree;
            if (_tree == null) return;
            _tree.NodeMouseClick += _tree_NodeMouseClick;
            _tree.NodeMouseDoubleClick += _tree_NodeMouseDoubleClick;
        }

        private static bool IsFolder(TreeNode node)
        {
            if (!(node.Tag is EntityType)) return true;
            var type = (EntityType)node.Tag;
            return type == EntityType.DiagramFolder || type == EntityType.DevicesFolder;
        }

        private void _tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.Node == null) return;
            _tree.SelectedNode = e.Node;
            if (IsFolder(e.Node)) return;
            new ContextMenuController.ShareTreeNodeCxtMenuController(_project, e.Node.Name, (EntityType)e.Node.Tag)
                .Do(e.Location, _tree);
        }

        private void _tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Node == null || IsFolder(e.Node)) return;
            ICircuitDesign sc = _project.ActiveDesign;
            if (sc == null) return;
            if (!sc.App.EnabledByAuth("Edit Drawing")) return;
            if (sc.ReadOnly) return;

            _project.App.RepeatFactory.repeatType = RepeatType.SharedCirevt;
            _project.App.RepeatFactory.entityId = e.Node.Name;
            new CircuitDesignCommands.SharedCommand.CreateSharedCmd(sc, e.Node.Name).Run();
        }
    }
}
