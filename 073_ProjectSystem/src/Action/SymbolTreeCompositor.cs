/*
 * Supplies row values and count-suffixed captions for a symbol tree. GetNodeObj turns a CVTreeNode
 * into an object array of id, caption, level, view type and symbol type. Non-root nodes take their
 * view type from the default-view attribute and get a " (n)" suffix when the count attribute is
 * positive. SetChildCountName counts descendants at a given level through NodeRecursive and writes
 * "name (n)" back through the DevxSymbolMainTree, and GetSplitCountName can strip an earlier
 * suffix so suffixes don't stack. The tree-writing methods do nothing and return false when no
 * DevxSymbolMainTree was supplied.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem.Action
{
    public class SymbolTreeCompositor : ITreeCompositor
    {
        /// <summary>
        /// Null after the parameterless constructor, or when the TreeList passed in is not a
        /// DevxSymbolMainTree, since the cast uses "as".
        /// </summary>
        private DevxSymbolMainTree _symTree;

        private const string _lSymbol = "(";
        private const string _rSymbol = ")";
        private const string _space = " ";

        public SymbolTreeCompositor(TreeList tl)
        {
            if (tl == null) return;

            _symTree = tl as DevxSymbolMainTree;
        }

        public SymbolTreeCompositor()
        {

        }

        public object GetNodeObj(CVTreeNode node)
        {
            if (node == null) return null;

            if (node.Level == 0)
            {
                // Root rows carry an empty view type and never get a count suffix.
                return new object[] { node.Id, node.Name, node.Level, "", (SymbolType)node.Catg };
            }
            else
            {
                // Falls back to the _ALL view name when the node has no default-view attribute.
                string viewType = SymbolViewType._ALL.ToString();
                if (node.Attrs.ContainsKey(CVTreeAttr._DEFUALT_VIEW.ToString())) viewType = node.Attrs[CVTreeAttr._DEFUALT_VIEW.ToString()];

                int count = 0;
                // Convert.ToInt32 throws FormatException on a non-numeric count. Name "Relay" with
                // count "3" becomes "Relay (3)"; with "0" it stays "Relay".
                if (node.Attrs.ContainsKey(CVTreeAttr._COUNT.ToString())) count = Convert.ToInt32(node.Attrs[CVTreeAttr._COUNT.ToString()]);

                string name = node.Name;
                if (count > 0) name = name + " (" + count.ToString() + ")";

                return new object[] { node.Id, name, node.Level, viewType, (SymbolType)node.Catg };
            }
        }

        public bool SetSpecialImageIcon(TreeListNode node)
        {
            return false;
        }

        /// <summary>
        /// Cuts at the last " (", so "Relay (A) (3)" becomes "Relay (A)", and a name with no count
        /// but a bracket, such as "Relay (A)", becomes "Relay".
        /// </summary>
        public string GetSplitCountName(string name)
        {
            if (String.IsNullOrEmpty(name)) return "";

            string cutStr = " (";
            if (name.Contains(cutStr))
            {
                name = name.Substring(0, name.LastIndexOf(cutStr));
            }

            return name;
        }

        /// <summary>
        /// Counts every descendant at childLevel, not only direct children. Without split, an
        /// existing suffix is kept and a new one is appended, so "Relay (2)" becomes "Relay (2)
        /// (5)".
        /// </summary>
        public bool SetChildCountName(TreeListNode parentNode, int childLevel, bool split)
        {
            if (_symTree == null) return false;
            if (parentNode == null) return false;

            List<TreeListNode> childNodes = new List<TreeListNode>();
            NodeRecursive(parentNode, childNodes, childLevel);

            string name = _symTree.GetName(parentNode);
            string id = _symTree.GetId(parentNode);

            if(split)
            {
                name = GetSplitCountName(name);
            }

            name = name + " (" + childNodes.Count + ")";

            _symTree.SetName(id, name);

            return true;
        }

        /// <summary>
        /// Appends the suffix without stripping any earlier one.
        /// </summary>
        public bool SetCountName(TreeListNode node, int count)
        {
            if (_symTree == null) return false;
            if (node == null) return false;
            
            string name = _symTree.GetName(node);
            string id = _symTree.GetId(node);

            name = name + " (" + count + ")";
            _symTree.SetName(id, name);

            return true;
        }

        /// <summary>
        /// Depth-first walk that keeps descending below matching nodes. The level is read through
        /// _symTree.GetLevel, not from TreeListNode.Level.
        /// </summary>
        private void NodeRecursive(TreeListNode parentNode, List<TreeListNode> childNodes, int level)
        {
            if (_symTree == null) return;
            if (parentNode == null) return;
            if (!parentNode.HasChildren) return;

            foreach (TreeListNode child in parentNode.Nodes)
            {
                int cLevel = _symTree.GetLevel(child);
                if (cLevel.Equals(level)) childNodes.Add(child);

                NodeRecursive(child, childNodes, level);
            }
        }

        public bool ReWork(Dictionary<string, TreeListNode> cacheNodes, int category)
        {
            return false;
        }

        public bool UseBestFitColumns()
        {
            return false;
        }
    }
}
