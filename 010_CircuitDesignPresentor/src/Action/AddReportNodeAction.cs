/*
 * Asks the user for a node name in a FrmInputNode dialog and adds it to the DevExpress TreeList.
 * The node goes in as a root when nothing is selected, when the caller asks for a root, or when
 * the user ticks the root box; otherwise it becomes a child of the one selected node.
 */
using DevExpress.XtraTreeList;
using CircuitDesignPresentor.Gui.Report.Column;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Action
{
    class AddReportNodeAction
    {
        private readonly TreeList _tl;
        public AddReportNodeAction(TreeList tl)
        {
            _tl = tl;
        }

        public void Do(bool addRoot)
        {
            TreeListMultiSelection nodes = _tl.Selection;
            // A root is forced when the selection is null or empty, because there is no parent to
            // add under.
            bool isRoot = (nodes == null || nodes.Count == 0) || addRoot;

            FrmInputNode frm = new FrmInputNode();
            if (isRoot)
            {
                frm._ceRoot.Checked = true;
                // The root box is ticked and locked so the user cannot ask for a child when there
                // is no parent.
                frm._ceRoot.Enabled = false;
            }

            DialogResult result = frm.ShowDialog();
            if (result != DialogResult.OK) return;

            string name = frm._teName.Text;
            // A cancelled dialog or an empty name adds nothing.
            if (string.IsNullOrEmpty(name)) return;

            if (isRoot || frm._ceRoot.Checked)
            {
                var newNode = _tl.Nodes.Add(name);
                if (newNode != null)
                {
                    var parentNode = newNode.ParentNode;
                    if (parentNode != null && !parentNode.Expanded) parentNode.ExpandAll();
                }
            }
            else
            {
                // With two or more nodes selected and root unticked, no node is added.
                if (nodes.Count == 1)
                {
                    nodes[0].Nodes.Add(name);
                    if (!nodes[0].Expanded) nodes[0].ExpandAll();
                }
            }
        }
    }
}
