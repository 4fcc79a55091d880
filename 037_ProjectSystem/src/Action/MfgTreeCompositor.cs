/*
 * Supplies row values and icons for the manufacturing tree through the ITreeCompositor hooks.
 * GetNodeObj turns a CVTreeNode into a seven-column row, and SetSpecialImageIcon gives items that
 * have an item code the object-tree icon. The other hooks do nothing and return false.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Nodes;
using ProjectSystem.Action;
// using ProjectSystem.Report; (no file declares this namespace)
using System;
using System.Collections.Generic;


namespace ProjectSystem.Action
{
    public class MfgTreeCompositor : ITreeCompositor
    {
        private DevxMfgMainTree _mfgTree;
        /// <summary>
        /// SetSpecialImageIcon needs _mfgTree, which is set only when the passed tree is a
        /// DevxMfgMainTree; a null tree or any other TreeList leaves it null.
        /// </summary>
        public MfgTreeCompositor(DevExpress.XtraTreeList.TreeList tl)
        {
            if (tl == null)
                return;
            this._mfgTree = tl as DevxMfgMainTree;
        }

        public object GetNodeObj(CVTreeNode node)
        {
            if (node == null)
                return null;

            // Nodes with no attributes get the same seven-column layout with empty hybrid and
            // model cells: id, two blanks, name, hybrid, model, level.
            if (node.Attrs.Count == 0)
                return new object[] { node.Id, "", "", node.Name, "", "", node.Level };

            string model = "";
            if (node.Attrs.ContainsKey(CVTreeAttr.Model.ToString()))
                model = node.Attrs[CVTreeAttr.Model.ToString()];

            string hybrid = "";
            if (node.Attrs.ContainsKey(CVTreeAttr.Hybrid.ToString()))
                hybrid = node.Attrs[CVTreeAttr.Hybrid.ToString()];


            object[] obj = { (object)node.Id, "", "", node.Name, hybrid, model, node.Level, };
            return obj;
        }

        /// <summary>
        /// Sets the state, selected and normal image to ObjectTree and returns true only when the
        /// tree reports a non-empty item code for the node; otherwise the icons are left unchanged.
        /// </summary>
        public bool SetSpecialImageIcon(TreeListNode node) 
        {
            string code = _mfgTree.GetItemCode(node);
            if (string.IsNullOrEmpty(code))
                return false;

            node.StateImageIndex = (int)Define.ImageCollectionIdxKeys.ObjectTree;
            node.SelectImageIndex = (int)Define.ImageCollectionIdxKeys.ObjectTree;
            node.ImageIndex = (int)Define.ImageCollectionIdxKeys.ObjectTree;
            return true;
        }

        public bool SetChildCountName(TreeListNode parentNode, int childLevel, bool split)
        {
            return false;
        }

        public bool SetCountName(TreeListNode node, int count) 
        {
            return false;
        }
        public bool ReWork(Dictionary<string, TreeListNode> cacheNodes, int category) { return false; }
        public bool UseBestFitColumns() { return false; }
    }
}
