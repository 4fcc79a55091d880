using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPackage.Entity.Response; (no file declares this namespace)
using CircuitDesignPackage.Misc;
using CommPackage;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using Lemonade.Mathmatics;
using NetDataPkg;
// using NetDataPkgClient; (no file declares this namespace)
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPackage
{
    public static class CircuitAppSettings
    {
        /// <summary>
        /// so-called auto-route on execution
        /// </summary>
        public static bool OnAutoRoute { get; set; }
        public static bool EnableAutoRoute { get; set; }
        public static bool OnceExecutedAutoRoute { get; set; }
        /// <summary>
        /// for stack fine tuning by contrl wire pin move, airway modfing, order selction and etc
        /// </summary>
        public static bool OnceExecutedWireBodyMove { get; set; }
        /// <summary>
        /// for screen/export, relative to diagram size
        /// </summary>
        public static double Grid = 2.0;
        /// <summary>
        /// for figure snap on drag
        /// </summary>
        public static double MinGrid = 1.0;
        public static double PlateScale = 1.5;
        public static double PinScale = 1.0;
        public static double TextScale = 0.5;
        public static double TextMargin = 0.1;
        public static double PinPixelRadius = 5.0;
        public static double SpliceRadius = 0.5;
        public static double SplicePinRadius = 0.2;
        public static double JackCornerScale = 0.25;

    }
    /// <summary>
    /// TreeNode helper
    /// </summary>
#if DUPLICATE_COPY // FindTreeNodes builds from 009_CircuitDesignPackage/src/FindTreeNodes.cs
    public static class FindTreeNodes
    {
        /// <summary>
        /// Holds the parent-to-children index from the last BuildNodes call; it is shared static
        /// state, so two trees searched at once would overwrite each other's index.
        /// </summary>
        static Dictionary<string, List<CVTreeNode>> ParentChildRelations;

        /// <summary>
        /// Returns every descendant of nodeId in depth-first order, children of one parent sorted
        /// by name; empty when the tree or the node is missing, and the node itself is never
        /// included.
        /// </summary>
        public static List<CVTreeNode> ChildNodes(CVTreeStructure cvt, string nodeId)
        {
            List<CVTreeNode> cvtns = new List<CVTreeNode>();
            if (cvt == null) return cvtns;
            CVTreeNode parentNode = Node(cvt, nodeId);
            if (parentNode == null) return cvtns;
            // Rebuilt on every call so the index always matches the tree passed in, even if the
            // previous call used another tree.
            BuildNodes(cvt);
            NodeRecursive(parentNode, cvtns);
            return cvtns;
        }
        /// <summary>
        /// Same walk as ChildNodes but returns only the ids, in the same depth-first order.
        /// </summary>
        public static List<string> ChildNodeIds(CVTreeStructure cvt, string nodeId)
        {
            List<string> retList = new List<string>();
            List<CVTreeNode> cvtns = new List<CVTreeNode>();
            if (cvt == null) return retList;
            CVTreeNode parentNode = Node(cvt, nodeId);
            if (parentNode == null) return retList;
            BuildNodes(cvt);
            NodeRecursive(parentNode, cvtns);
            foreach(CVTreeNode node in cvtns)
            {
                retList.Add(node.Id);
            }
            return retList;
        }
        /// <summary>
        /// Keeps only nodes whose Catg equals catg; null entries are skipped and a repeated Id
        /// keeps the first node seen.
        /// </summary>
        public static Dictionary<string, CVTreeNode> NodesByCategory(List<CVTreeNode> nodes, int catg)
        {            
            Dictionary<string, CVTreeNode> retVal = new Dictionary<string, CVTreeNode>();
            if (nodes == null) return retVal;
            foreach (CVTreeNode cvtn in nodes)
            {
                if (cvtn == null) continue;
                if (!cvtn.Catg.Equals(catg)) continue;
                if (retVal.ContainsKey(cvtn.Id)) continue;
                retVal.Add(cvtn.Id, cvtn);
            }
            return retVal;
        }
        /// <summary>
        /// cvt must not be null here, unlike ChildNodes.
        /// </summary>
        public static Dictionary<string, CVTreeNode> NodesByCategory(CVTreeStructure cvt, int catg)
        {
            if (cvt.Nodes.Count == 0) return new Dictionary<string, CVTreeNode>();
            return NodesByCategory(cvt.Nodes.Values.ToList(), catg);
        }
        /// <summary>
        /// Same filtering as NodesByCategory but on Level; duplicates by Id keep the first node
        /// seen.
        /// </summary>
        public static Dictionary<string,CVTreeNode> NodesByLevel(List<CVTreeNode> nodes, int level)
        {            
            Dictionary<string, CVTreeNode> retVal = new Dictionary<string, CVTreeNode>();
            if (nodes == null) return retVal;
            foreach (CVTreeNode cvtn in nodes)
            {
                if (cvtn == null) continue;
                if (!cvtn.Level.Equals(level)) continue;
                if (retVal.ContainsKey(cvtn.Id)) continue;
                retVal.Add(cvtn.Id, cvtn);
            }
            return retVal;
        }
        public static Dictionary<string, CVTreeNode> NodesByLevel(CVTreeStructure cvt, int level)
        {
            if (cvt.Nodes.Count == 0) return new Dictionary<string, CVTreeNode>();
            return NodesByLevel(cvt.Nodes.Values.ToList(), level);
        }
        /// <summary>
        /// Returns nodes matching both level and category in dictionary enumeration order, not
        /// sorted.
        /// </summary>
        public static List<CVTreeNode> Nodes(CVTreeStructure cvt, int level, int catg)
        {
            List<CVTreeNode> treeNodes = new List<CVTreeNode>();
            if (cvt == null) return treeNodes;
            foreach (KeyValuePair<string, CVTreeNode> kvp in cvt.Nodes)
            {
                if (kvp.Value.Level != level) continue;
                if (kvp.Value.Catg != catg) continue;
                treeNodes.Add(kvp.Value);
            }
            return treeNodes;
        }
        /// <summary>
        /// Ids not present in the tree are skipped silently, so the result can be shorter than
        /// nodeIds.
        /// </summary>
        public static List<CVTreeNode> Nodes(CVTreeStructure cvt, List<string> nodeIds)
        {
            List<CVTreeNode> treeNodes = new List<CVTreeNode>();
            foreach (string id in nodeIds)
            {
                if (!cvt.Nodes.ContainsKey(id)) continue;
                treeNodes.Add(cvt.Nodes[id]);
            }
            return treeNodes;
        }
        public static CVTreeNode Node(CVTreeStructure cvt, string nodeId)
        {
            if (!cvt.Nodes.ContainsKey(nodeId)) return null;
            return cvt.Nodes[nodeId];
        }
        /// <summary>
        /// Walks ParentNode links upward until a node with no parent is found; a node with no
        /// parent is its own root.
        /// </summary>
        public static TreeListNode RootNode(TreeListNode tln)
        {
            if (tln.ParentNode == null) return tln;
            TreeListNode parentNode = tln.ParentNode;
            while (true) {
                if (parentNode.ParentNode == null) break;
                parentNode = parentNode.ParentNode;
            }
            return parentNode;
        }

        private static void BuildNodes(CVTreeStructure cvt)
        {
            // Nodes are grouped under their ParentId, so root nodes end up in a group keyed by
            // whatever ParentId they carry.
            ParentChildRelations = new Dictionary<string, List<CVTreeNode>>();
            foreach(CVTreeNode cvtn in cvt.Nodes.Values)
            {
                if(!ParentChildRelations.ContainsKey(cvtn.ParentId))
                {
                    ParentChildRelations.Add(cvtn.ParentId, new List<CVTreeNode>());
                }
                ParentChildRelations[cvtn.ParentId].Add(cvtn);
            }
            foreach (List<CVTreeNode> cvtns in ParentChildRelations.Values)
            {
                // Sorting here fixes the sibling order seen by NodeRecursive; uses
                // ordinal-by-culture string comparison of Name, and a null Name on the left would
                // throw.
                cvtns.Sort(NodeCompare);
            }
        }
        private static int NodeCompare(CVTreeNode t1, CVTreeNode t2)
        {
            return t1.Name.CompareTo(t2.Name);
        }
        /// <summary>
        /// Recursion depth equals the tree depth; a ParentId cycle would recurse without end.
        /// </summary>
        private static void NodeRecursive(CVTreeNode parentNode, List<CVTreeNode> childNodes)
        {
            List<CVTreeNode> children = GetChildNodes(parentNode);
            if (children == null) return;
            foreach (CVTreeNode cn in children)
            {
                childNodes.Add(cn);
                NodeRecursive(cn, childNodes);
            }
        }
        private static List<CVTreeNode> GetChildNodes(CVTreeNode parentNode)
        {
            if (ParentChildRelations == null) return null;
            if (ParentChildRelations.ContainsKey(parentNode.Id)) return ParentChildRelations[parentNode.Id];
            return null;
        }
    }
#endif



    /// <summary>
    /// create counter ids, e.g for WIRE-1
    /// </summary>
    public class IDGen
    {
        private Dictionary<string, List<uint>> _items;
        private StringBuilder _sb;
        private string _con;
        private string _hex;

        public IDGen()
        {
            _items = new Dictionary<string, List<uint>>();
            _sb = new StringBuilder();
            _con = "_";
            _hex = "X8";
        }

        /// <summary>
        /// First call for a prefix gives "P_00000000", then "P_00000001", and so on; after
        /// "P_FFFFFFFF" the next id is "P_FFFFFFFF_00000000". Not thread-safe, since _items and _sb
        /// are shared.
        /// </summary>
        public string Do(string prefix)
        {
            if (!_items.ContainsKey(prefix))
            {
                uint val = (uint)0;
                _items.Add(prefix, new List<uint> { val });
                return prefix + _con + val.ToString(_hex);
            }
            else
            {
                var list = _items[prefix];
                int count = list.Count;
                uint n = list[count - 1];
                if (n == uint.MaxValue)
                {
                    // The full counter is kept and a new 0 segment added, so ids stay unique after
                    // the wrap.
                    list.Add(0);
                    count = list.Count;
                }
                else
                {
                    n++;
                    list[count - 1] = n;
                }
                _sb.Clear();
                _sb.Append(prefix);
                _sb.Append(_con);
                for (int i = 0; i < count; i++)
                {
                    _sb.Append(list[i].ToString(_hex));
                    if (i + 1 < count) _sb.Append(_con);
                }
                return _sb.ToString();
            }
        }
    }
}
