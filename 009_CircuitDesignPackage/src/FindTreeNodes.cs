// using Lemonade.Mathmatics.Utilities; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage
{
    public static class FindTreeNodes
    {
        /// <summary>
        /// Maps each parent id to its child nodes sorted by Name. BuildNodes replaces the whole map
        /// and GetChildNodes reads it, so it always reflects the tree most recently passed to
        /// ChildNodes or ChildNodeIds.
        /// </summary>
        private static Dictionary<string, List<Misc.CVTreeNode>> ParentChildRelations;  // PID, []

        /// <summary>
        /// Returns every descendant of the node in depth-first pre-order, with siblings ordered by
        /// Name, and leaves out the start node itself. Example: A has children C and B, and B has
        /// child D, so the result is B, D, C. A null tree or an unknown id gives an empty list.
        /// </summary>
        public static List<Misc.CVTreeNode> ChildNodes(Misc.CVTreeStructure cvt, string nodeId)
        {
            List<Misc.CVTreeNode> ret = new List<Misc.CVTreeNode>();
            if (cvt == null) return ret;
            Misc.CVTreeNode n = Node(cvt, nodeId);
            if (n == null) return ret;

            // The parent map has to be built before the walk, because GetChildNodes reads it;
            // rebuilding it on every call keeps the result in step with the current cvt.Nodes.
            BuildNodes(cvt);

            NodeRecursive(n, ret);

            return ret;
        }

        /// <summary>
        /// Uses the same walk and order as ChildNodes but collects only the ids, so for the A, B,
        /// C, D example the result is B, D, C as ids.
        /// </summary>
        public static List<string> ChildNodeIds(Misc.CVTreeStructure cvt, string nodeId)
        {
            List<string> ret = new List<string>();
            List<Misc.CVTreeNode> l = new List<Misc.CVTreeNode>();
            if (cvt == null) return ret;

            Misc.CVTreeNode n = Node(cvt, nodeId);
            if (n == null) return ret;

            BuildNodes(cvt);
            
            NodeRecursive(n, l);

            foreach (Misc.CVTreeNode cn in l)
            {
                ret.Add(cn.Id);
            }
            return ret;
        }

        /// <summary>
        /// Keys the nodes whose Catg equals catg by Id. Null entries are skipped, the first node
        /// with a given Id wins over later duplicates, and a null list gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, Misc.CVTreeNode> NodesByCategory(List<Misc.CVTreeNode> nodes, int catg)
        {
            Dictionary<string, Misc.CVTreeNode> ret = new Dictionary<string, Misc.CVTreeNode>();
            if (nodes == null) return ret;

            foreach (Misc.CVTreeNode cvt in nodes)
            {
                if (cvt == null) continue;
                if (!cvt.Catg.Equals(catg)) continue;
                if (ret.ContainsKey(cvt.Id)) continue;

                ret.Add(cvt.Id, cvt);
            }
            return ret;
        }

        public static Dictionary<string, Misc.CVTreeNode> NodesByCategory(Misc.CVTreeStructure cvt, int catg)
        {
            // cvt must not be null; an empty Nodes collection returns a new empty dictionary
            // without filtering.
            if (cvt.Nodes.Count == 0) return new Dictionary<string,Misc.CVTreeNode>();

            return NodesByCategory(cvt.Nodes.Values.ToList(), catg);
        }

        /// <summary>
        /// Works like NodesByCategory but matches on Level: nulls are skipped, the first duplicate
        /// Id is kept, and a null list gives an empty result.
        /// </summary>
        public static Dictionary<string, Misc.CVTreeNode> NodesByLevel(List<Misc.CVTreeNode> nodes, int level)
        {
            Dictionary<string, Misc.CVTreeNode> ret = new Dictionary<string, Misc.CVTreeNode>();
            if (nodes == null) return ret;

            foreach (Misc.CVTreeNode cvt in nodes)
            {
                if (cvt == null) continue;
                if (!cvt.Level.Equals(level)) continue;
                if (ret.ContainsKey(cvt.Id)) continue;

                ret.Add(cvt.Id, cvt);
            }
            return ret;
        }

        public static Dictionary<string, Misc.CVTreeNode> NodesByLevel(Misc.CVTreeStructure cvt, int level)
        {
            if (cvt.Nodes.Count == 0) return new Dictionary<string, Misc.CVTreeNode>();

            return NodesByLevel(cvt.Nodes.Values.ToList(), level);
        }

        /// <summary>
        /// A node is included only when both its level and its category match. The order follows
        /// how cvt.Nodes enumerates, and a null tree gives an empty list.
        /// </summary>
        public static List<Misc.CVTreeNode> Nodes(Misc.CVTreeStructure cvt, int level, int catg)
        {
            List<Misc.CVTreeNode> ret = new List<Misc.CVTreeNode>();
            if (cvt == null) return ret;

            foreach (KeyValuePair<string, Misc.CVTreeNode> kv in cvt.Nodes)
            {
                if (kv.Value.Level != level) continue;
                if (kv.Value.Catg != catg) continue;

                ret.Add(kv.Value);
            }
            return ret;
        }

        /// <summary>
        /// Result order follows nodeIds. Ids missing from the tree are skipped, and a repeated id
        /// adds the same node again; cvt and nodeIds must be non-null.
        /// </summary>
        public static List<Misc.CVTreeNode> Nodes(Misc.CVTreeStructure cvt, List<string> nodeIds)
        {
            List<Misc.CVTreeNode> ret = new List<Misc.CVTreeNode>();
            
            foreach (string id in nodeIds)
            {
                if (!cvt.Nodes.ContainsKey(id)) continue;
                ret.Add(cvt.Nodes[id]);
            }
            return ret;
        }

        /// <summary>
        /// Returns null instead of throwing when the id is absent; cvt must not be null.
        /// </summary>
        public static Misc.CVTreeNode Node(Misc.CVTreeStructure cvt, string nodeId)
        {
            if (!cvt.Nodes.ContainsKey(nodeId)) return null;
            return cvt.Nodes[nodeId];
        }

        /// <summary>
        /// Climbs ParentNode links until it reaches a node without a parent. A node that has no
        /// parent is returned as itself.
        /// </summary>
        public static DevExpress.XtraTreeList.Nodes.TreeListNode RootNode(DevExpress.XtraTreeList.Nodes.TreeListNode tln)
        {
            if (tln.ParentNode == null) return tln;

            DevExpress.XtraTreeList.Nodes.TreeListNode t = tln.ParentNode;
            while (true)
            {
                if (t.ParentNode == null) break;
                else t = t.ParentNode;
            }

            return t;
        }


        /// <summary>
        /// BuildNodes for parent, child relation
        /// </summary>
        /// <param name="cvt"></param>
        private static void BuildNodes(Misc.CVTreeStructure cvt)
        {
            // Every node is grouped under its ParentId key, including top-level nodes whose
            // ParentId matches no node in the tree.
            ParentChildRelations = new Dictionary<string, List<Misc.CVTreeNode>>();
            foreach (Misc.CVTreeNode n in cvt.Nodes.Values)
            {
                if (!ParentChildRelations.ContainsKey(n.ParentId))
                {
                    ParentChildRelations.Add(n.ParentId, new List<Misc.CVTreeNode>());
                }
                ParentChildRelations[n.ParentId].Add(n);
            }

            // Sorting each sibling list in place sets the order in which NodeRecursive visits
            // children.
            foreach (List<Misc.CVTreeNode> ns in ParentChildRelations.Values)
            {
                // sort by Name
                ns.Sort(NodeCompare);
            }

        }

        /// <summary>
        /// string.CompareTo compares by the current culture, so the sibling order can vary with
        /// culture settings.
        /// </summary>
        private static int NodeCompare(Misc.CVTreeNode t1, Misc.CVTreeNode t2)
        {
            return t1.Name.CompareTo(t2.Name);
        }

        /// <summary>
        /// Each child is appended before its own subtree, which gives the pre-order result.
        /// ParentId links must form a tree: a node that is its own ancestor would make this
        /// recursion never end.
        /// </summary>
        private static void NodeRecursive(Misc.CVTreeNode parentNode, List<Misc.CVTreeNode> childNodes)
        {
            List<Misc.CVTreeNode> cNodes = GetChildNodes(parentNode);
            if (cNodes == null) return;
            foreach (Misc.CVTreeNode cNode in cNodes)
            {
                childNodes.Add(cNode);
                NodeRecursive(cNode, childNodes);
            }
        }

        /// <summary>
        /// Returns the list stored in the shared map itself, and null for a leaf or when the map
        /// has never been built.
        /// </summary>
        private static List<Misc.CVTreeNode> GetChildNodes(Misc.CVTreeNode parentNode)
        {
            if (ParentChildRelations == null) return null;
            if (ParentChildRelations.ContainsKey(parentNode.Id)) return ParentChildRelations[parentNode.Id];

            return null;
        }

    }

}
