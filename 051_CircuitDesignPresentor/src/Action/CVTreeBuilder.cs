/*
 * Turns the flat node set of a CVTreeStructure into a DevExpress tree list. Init splits the nodes
 * into roots and sorted per-parent child lists. Build then appends each root and its descendants
 * depth first. A tree compositor supplies each node's display data, special icons, child-count
 * naming and a rework pass per root. Image indices come from a level-to-index map, and tags come
 * from an optional id-to-tag map.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using Localization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CircuitDesignPresentor.Action
{
    public class CVTreeBuilder
    {
        private CVTreeStructure _cts;
        private TreeList _tl;
        private Dictionary<string, List<CVTreeNode>> _parentChildRelations;
        private List<CVTreeNode> _roots;
        private Dictionary<int, int> _levelToImgIdxMap;
        /// <summary>
        /// Optional id-to-tag map; a node without an entry is tagged with its level instead.
        /// </summary>
        private Dictionary<string, object> _tags;
        /// <summary>
        /// When non-empty, limits which parentless nodes become roots and supplies each one's
        /// PrefixName attribute.
        /// </summary>
        private Dictionary<string, string> _addedRoots;
        private ITreeCompositor _compos;
        private MenuLocalizer _loc;
        
        public CVTreeBuilder( CVTreeStructure cts, TreeList tl, Dictionary<int, int> levelToImgIndexMap, 
                              Dictionary<string, object> nodeTags, Dictionary<string, string> addedRoots, ITreeCompositor compos
                              )
        {
            _cts = cts;
            _tl = tl;
            _levelToImgIdxMap = levelToImgIndexMap;
            _parentChildRelations = new Dictionary<string, List<CVTreeNode>>();
            _roots = new List<CVTreeNode>();
            _tags = nodeTags;
            _addedRoots = addedRoots;
            _compos = compos;
            _loc = LocalizerUtil.GetMenuLocalizer();
        }
        /// <summary>
        /// Uses empty tag and root maps, so every node is tagged with its level and every
        /// parentless node becomes a root.
        /// </summary>
        public CVTreeBuilder( CVTreeStructure cts, TreeList tl, Dictionary<int, int> levelToImgIndexMap, ITreeCompositor compos)
           :this( cts, tl, levelToImgIndexMap, new Dictionary<String, object>(), new Dictionary<string, string>() ,compos)
        {
        }
        /// <summary>
        /// Levels missing from the map get no image index from AddNode.
        /// </summary>
        public static Dictionary<int, int> GetProjectTreeNodeLevelToImgIdxMap()
        {
            Dictionary<int, int> _levelToImgIdxMap = new Dictionary<int, int>();
            _levelToImgIdxMap.Add(0, 0);   //project
            _levelToImgIdxMap.Add(3, 1);  //sdwg
            _levelToImgIdxMap.Add(2, 2);  //Symbol
            _levelToImgIdxMap.Add(1, 1);  //folder

            return _levelToImgIdxMap;
        }
        public static Dictionary<int, int> GetSymbolTreeNodeLevelToImgIdxMap()
        {
            Dictionary<int, int> _levelToImgIdxMap = new Dictionary<int, int>();
            _levelToImgIdxMap.Add(0, 0);  //favorite
            _levelToImgIdxMap.Add(2, 2); //auto symbol
            _levelToImgIdxMap.Add(1, 1); //folder
            _levelToImgIdxMap.Add(4, 9); //user symbol
            
            return _levelToImgIdxMap;
        }
        /// <summary>
        /// Returns false and adds nothing when Init finds no root. BeginUpdate and EndUpdate are
        /// paired on both paths so the control resumes painting.
        /// </summary>
        public bool Build()
        {
            _tl.BeginUpdate();
            Init();
            if (_roots.Count == 0)
            {
                _tl.EndUpdate();
                return false;
            }
            foreach (CVTreeNode root in _roots)
            {
                // Holds only this root's descendants, keyed by node id, for the compositor's
                // ReWork; the root itself is not cached.
                Dictionary<string, TreeListNode> cacheNodes = new Dictionary<string, TreeListNode>();
                TreeListNode tlnRoot =  AddNode(root, null);
                AddNodesRecursive(root, tlnRoot, cacheNodes);
                _compos.SetChildCountName(tlnRoot, 2, false);
                _compos.ReWork(cacheNodes, root.Catg );
                cacheNodes.Clear();
            }
            _tl.TopVisibleNodeIndex = 0;
            _tl.ForceInitialize();
            if (_compos.UseBestFitColumns()) _tl.BestFitColumns();
            _tl.EndUpdate();
            return true;
        }
        /// <summary>
        /// Parentless nodes become roots and every other node is filed under its ParentId, so a
        /// node whose parent id matches no node is never reached from a root.
        /// </summary>
        private void Init( )
        {
            foreach (CVTreeNode node in _cts.Nodes.Values)
            {
                if (String.IsNullOrEmpty(node.ParentId))
                {
                    if (_addedRoots.Count == 0)
                    {
                        _roots.Add(node);
                    } else
                    {
                        if (_addedRoots.ContainsKey(node.Id))
                        {
                            node.Attrs.Add(CVTreeAttr.PrefixName.ToString(), _addedRoots[node.Id] );
                            _roots.Add(node);
                        }
                    }
                }
                else
                {
                    if (!_parentChildRelations.ContainsKey(node.ParentId))
                    {
                        _parentChildRelations.Add( node.ParentId, new List<CVTreeNode>() );
                    }
                    _parentChildRelations[node.ParentId].Add(node);
                }
            }
            foreach (List<CVTreeNode> childNodes in _parentChildRelations.Values)
            {
                // Siblings are ordered by Name with string.CompareTo, which compares by culture,
                // whatever order they had in the structure.
                childNodes.Sort(TreeNodeCompare);
            }
        }
        /// <summary>
        /// Depth first: each child is appended, then its own children, so the tree mirrors the
        /// parent-child lists. If ids repeat, the first node appended stays in the cache.
        /// </summary>
        private void AddNodesRecursive( CVTreeNode parent, TreeListNode tlnParent , Dictionary<string, TreeListNode> cacheNodes)
        {
            List<CVTreeNode> nodes = GetChildNodes(parent);        
            if ( nodes == null) 
                return ;
            foreach (CVTreeNode node in nodes)
            {
                TreeListNode newNode = AddNode(node, tlnParent);
                if (!cacheNodes.ContainsKey(node.Id)) cacheNodes.Add(node.Id, newNode);
                AddNodesRecursive( node, newNode, cacheNodes );
            }
        }
        private List<CVTreeNode> GetChildNodes( CVTreeNode parent )
        {
            if (_parentChildRelations.ContainsKey(parent.Id))
                return _parentChildRelations[parent.Id];
            else
                return null;
        }

        private int TreeNodeCompare(CVTreeNode t1, CVTreeNode t2)
        {
            return t1.Name.CompareTo(t2.Name);
        }
        /// <summary>
        /// Returns null for a null node; otherwise appends under parent, or at top level when
        /// parent is null.
        /// </summary>
        private TreeListNode AddNode(CVTreeNode node, TreeListNode parent)
        {
            if (node == null) return null;
            TreeListNode tln = _tl.AppendNode( _compos.GetNodeObj(node), parent );
            if ( _tags.ContainsKey(node.Id) )
                tln.Tag = _tags[node.Id];
            else
                tln.Tag = node.Level;

            if (_levelToImgIdxMap.ContainsKey(node.Level))
            {
                int imgIndex = _levelToImgIdxMap[node.Level];
                tln.StateImageIndex = imgIndex;
                tln.SelectImageIndex = imgIndex;
                tln.ImageIndex = imgIndex;
            }

            // Runs after the level images are set, so the compositor can replace them for
            // particular nodes.
            _compos.SetSpecialImageIcon( tln );

            tln.Expanded = true;
            return tln;
        }
    }
}
