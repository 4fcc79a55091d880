/*
 * Asks for a node name in a dialog and adds it to a DevExpress tree list, either as a top-level
 * node or as a child of the one selected node.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPresentor.Gui.Report.Column;

namespace CircuitDesignPresentor.Action
{
    class AddReportNodeAction
    {
        private readonly TreeList _tl;

        public AddReportNodeAction(TreeList tl)
        {
            _tl = tl;
        }

        public void Do(bool addRoot )
        {
            TreeListMultiSelection sel = _tl.Selection;
            // With nothing selected there is no parent to use, so the node goes to the root, just
            // as when addRoot is set.
            bool addInRoot = (sel == null || sel.Count == 0) || addRoot;

            FrmInputNode frmInp = new FrmInputNode();
            // Checking and locking the root box keeps the user from choosing a parent that does
            // not exist.
            if ( addInRoot ){
                frmInp._ceRoot.Checked = true;
                frmInp._ceRoot.Enabled = false;
            }
            if (frmInp.ShowDialog() == DialogResult.OK)
            {
                string nodeName = frmInp._teName.Text;
                // Cancelling, or entering an empty name, adds nothing.
                if (String.IsNullOrEmpty(nodeName)) return;

                if (addInRoot || frmInp._ceRoot.Checked ) 
                {
                    TreeListNode newNode =  _tl.Nodes.Add( new object[] { nodeName } );
                    if (newNode != null) 
                    { 
                        TreeListNode parent = newNode.ParentNode;
                        if ( parent != null && !parent.Expanded )
                            parent.ExpandAll(); 
                    }
                }
                else
                {
                    if (sel.Count == 1) // If Count > 1, Do nothing. Only accept 1 selection.
                    {
                        sel[0].Nodes.Add( new object[] { nodeName } );
                        // Expanding the selected parent makes the new child visible at once.
                        if ( !sel[0].Expanded )
                            sel[0].ExpandAll();
                    }
                }
            }
        }
    }
}
