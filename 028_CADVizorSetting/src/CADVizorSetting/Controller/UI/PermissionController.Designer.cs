using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Localization;
using LocalizationPackage;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CADVizorSetting.Controller.UI
{
    public class PermissionController
    {
        private CADVizorSetting.Module.Sub.User.PnlPermission _pPms = null;

        private TreeList _tree = null;
        private MenuLocalizer _lcz;
        private ToolTipController _ttc;

        public PermissionController(CADVizorSetting.Module.Sub.User.PnlPermission ppms, ToolTipController ttc)
        {

            _lcz = LocalizerUtil.GetMenuLocalizer();
            _ttc = ttc;

            _pPms = ppms;
            _pPms.InitUI += _pPms_InitUI;
        }

        private void _pPms_InitUI(TreeList tree)
        {
            _tree = tree;

            _tree.FocusedNodeChanged += _tree_FocusedNodeChanged;
            _tree.BeforeCheckNode += _tree_BeforeCheckNode;
            _tree.AfterCheckNode += _tree_AfterCheckNode;
            _tree.LostFocus += _tree_LostFocus;

            InitTree();
        }

        private void _tree_LostFocus(object sender, EventArgs e)
        {
            _ttc.HideHint();
        }

        private void _tree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null)
                return;
            var _value = e.Node.GetValue("Permission");
            if (_value == null)
                return;

            string _hint = string.Empty;
            if (_value.ToString() == "Edit Project")
            {
                _hint = _lcz.GetCaption(MenuStrings.mnuEdirPrj);
            }
            else if (_value.ToString() == "Edit Drawing")
            {
                _hint = _lcz.GetCaption(MenuStrings.mnuEditView);
            }
            else if (_value.ToString() == "Logic Report")
            {
                _hint = _lcz.GetCaption(MenuStrings.mnuReportLogi);
            }
            else if (_value.ToString() == "MFG Report")
            {
                _hint = _lcz.GetCaption(MenuStrings.mnuReportMfg);
            }
            else if (_value.ToString() == "Edit Data Library")
            {
                _hint = _lcz.GetCaption(MenuStrings.mnuEditDataLibrary);
            }
            else if (_value.ToString() == "Edit Symbol Library")
            {
                _hint = _lcz.GetCaption(MenuStrings.mnuEditSymbolLibrary);
            }

            var args = CreateShowArgs(_hint);
            _ttc.ShowHint(args);
        }
        private void _tree_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            TreeList _tr = sender as TreeList;
            e.CanCheck = _tr.OptionsBehavior.Editable;
            e.State = (e.PrevState == CheckState.Checked) ? CheckState.Unchecked : CheckState.Checked;
        }

        private void _tree_AfterCheckNode(object sender, NodeEventArgs e)
        {
            SetCheckedChildNodes(e.Node, e.Node.CheckState);
            SetCheckedParentNodes(e.Node, e.Node.CheckState);
        }

        private void SetCheckedChildNodes(TreeListNode node, CheckState check)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = check;
                SetCheckedChildNodes(node.Nodes[i], check);
            }
        }
        private void SetCheckedParentNodes(TreeListNode node, CheckState check)
        {
            if (node.ParentNode != null)
            {
                bool bWantNoChange = false;
                CheckState cS;
                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {
                    cS = (CheckState)node.ParentNode.Nodes[i].CheckState;
                    if (!check.Equals(cS))
                    {
                        bWantNoChange = !bWantNoChange;
                        break;
                    }
                }
                node.ParentNode.CheckState = bWantNoChange ? CheckState.Indeterminate : check;
                SetCheckedParentNodes(node.ParentNode, check);
            }
        }

        private void InitTree()
        {
            _tree.ImportFromXml(Application.StartupPath + @"/BasePermissions.xml");
            _tree.ExpandAll();

            _pPms.SetTreeByPermission(null);
        }

        private ToolTipControllerShowEventArgs CreateShowArgs(string val)
        {
            MenuLocalizer _lcz = LocalizerUtil.GetMenuLocalizer();

            ToolTipControllerShowEventArgs args = _ttc.CreateShowArgs();
            args.Title = _lcz.GetCaption(MenuStrings.mnuHelpTip);
            args.ToolTip = val;
            args.IconType = ToolTipIconType.Hand;
            args.AppearanceTitle.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
            args.Appearance.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);

            return args;
        }

    }
}
