/*
 * Builds a DevExpress TreeList from the flat node collection of a CVTreeStructure. Init sorts
 * every node into either the root list (no ParentId) or a map from parent Id to its children, and
 * sorts each child list by name. Build then appends each root and walks its descendants
 * depth-first, appending a TreeList node for each one. While walking, it caches the created nodes
 * by Id so the ITreeCompositor can rework them for that root. The compositor supplies each node's
 * display object, special icons and the child-count caption; tags and image indexes come from the
 * maps given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using LocalizationPackage;

namespace CircuitDesignPresentor.Action
{
    public class CVTreeBuilder
    {

        #region fields

        private CVTreeStructure _cts;
        private TreeList _tl;
        /// <summary>
        /// Parent Id to its child nodes, filled by Init and sorted by Name; leaves have no entry.
        /// </summary>
        private Dictionary<string, List<CVTreeNode>>_parentChildRelations;

        /// <summary>
        /// Kept in the order the structure's Nodes dictionary yields them; unlike children, roots
        /// are not sorted.
        /// </summary>
        private List<CVTreeNode> _roots;

        #region maps
        /// <summary>
        /// Tree level to image index; levels with no entry keep the TreeList's default images.
        /// </summary>
        private Dictionary<int, int> _levelToImgIdxMap;
        /// <summary>
        /// Tag per node Id; a node without an entry gets its Level as Tag instead.
        /// </summary>
        private Dictionary<string, object> _tags;
        /// <summary>
        /// When non-empty, only parentless nodes whose Id is a key here become roots; the values
        /// are not read.
        /// </summary>
        private Dictionary<string, int> _addedRoots;

        #endregion
        private ITreeCompositor _compos;
        private Localization.MenuLocalizer _loc;
        #endregion

        #region constructors
        /// <summary>
        /// The three maps are stored as passed, not copied, so the caller's later changes to them
        /// are seen by AddNode and Init.
        /// </summary>
        public CVTreeBuilder(CVTreeStructure cts,TreeList tl,
                             Dictionary<int,int> levelToImgIndexMap,
                             Dictionary<string,object> nodeTags,
                             Dictionary<string,int> addedRoots,ITreeCompositor compos)
        {
            _cts = cts;
            _tl = tl;
            _levelToImgIdxMap = levelToImgIndexMap;
            _parentChildRelations = new Dictionary<string, List<CVTreeNode>>();
            _roots = new List<CVTreeNode>();
            _tags = nodeTags;
            _addedRoots = addedRoots;
            _compos = compos;
            _loc = Localization.LocalizerUtil.GetMenuLocalizer();
        }

        /// <summary>
        /// With empty tag and root maps, every parentless node becomes a root and every tag falls
        /// back to the node's level.
        /// </summary>
        public CVTreeBuilder(CVTreeStructure cts,TreeList tl,
            Dictionary<int,int> levelToImgIndexMap,ITreeCompositor compos)
            : this(cts,tl,levelToImgIndexMap,new Dictionary<string, object>(),
            new Dictionary<string, int>(),compos)
        {
        }

        #region pre-sets for tree level image index

        public static Dictionary<int, int> GetProjectTreeNodeLevelToImgIdxMap()
        {
            return new Dictionary<int, int>()
                       {{0, 0}, {3, 1}, {2, 2}, {1, 1}};
            
        }

        /// <summary>
        /// Level 3 has no entry here, so level-3 symbol nodes keep default images; level 4 maps to
        /// image 9.
        /// </summary>
        public static Dictionary<int, int> GetSymbolTreeNodeLevelToImgIdxMap()
        {
            return new Dictionary<int, int>()
                       {{0,0}, {2,2}, {1,1},{4,9}};
        }
        #endregion
        #endregion

        #region methods

        /// <summary>
        /// Returns false when no roots are found; in that case EndUpdate is called before
        /// returning.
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
            foreach (var root in _roots)
            {
                // The cache is per root and never holds the root itself, only its descendants, so
                // ReWork sees one subtree at a time.
                var cacheNodes = new Dictionary<string, TreeListNode>();
                var newRoot = AddNode(root, null);
                AddNodesRecursive(root, newRoot, cacheNodes);
                _compos.SetChildCountName(newRoot, 2, false);
                _compos.ReWork(cacheNodes, root.Catg);

                cacheNodes.Clear();
            }

            _tl.TopVisibleNodeIndex = 0;
            _tl.ForceInitialize();
            if (_compos.UseBestFitColumns())
                _tl.BestFitColumns();
            _tl.EndUpdate();
            return true;
        }

        private void Init()
        {
            foreach (var node in _cts.Nodes.Values)
            {
                // A null or empty ParentId marks a root candidate.
                if (string.IsNullOrEmpty(node.ParentId))
                {
                    if (_addedRoots.Count == 0)
                    {
                        _roots.Add(node);
                        continue;
                    }
                    if (_addedRoots.ContainsKey(node.Id))
                        _roots.Add(node);
                }
                else
                {
                    if (!_parentChildRelations.ContainsKey(node.ParentId))
                    {
                        _parentChildRelations.Add(node.ParentId,
                            new List<CVTreeNode>());
                    }
                    _parentChildRelations[node.ParentId].Add(node);
                }
            }

            foreach (var pcl in _parentChildRelations.Values)
            {
                // Children are ordered by string.CompareTo on Name, which is culture-sensitive;
                // List.Sort is not stable, so equal names may come in any order.
                pcl.Sort(TreeNodeCompare);
            }
        }

        private void AddNodesRecursive(CVTreeNode parent,TreeListNode tlnParent,
            Dictionary<string,TreeListNode> cacheNodes)
        {
            var cns = GetChildNodes(parent);
            if(cns == null) return;
            foreach (var cn in cns)
            {
                var tlNode = AddNode(cn, tlnParent);
                // If an Id is met twice under one root, the first TreeListNode stays in the cache.
                if (!cacheNodes.ContainsKey(cn.Id))
                    cacheNodes.Add(cn.Id, tlNode);
                AddNodesRecursive(cn,tlNode,cacheNodes);
            }
        }

        private List<CVTreeNode> GetChildNodes(CVTreeNode parent)
        {
            if (_parentChildRelations.ContainsKey(parent.Id))
                return _parentChildRelations[parent.Id];
            return null;
        }

        private int TreeNodeCompare(CVTreeNode t1,CVTreeNode t2)
        {
            return t1.Name.CompareTo(t2.Name);
        }

        private TreeListNode AddNode(CVTreeNode node,TreeListNode parent )
        {
            if (node == null) return null;
            // A null parent makes AppendNode create a top-level node, which is how Build adds
            // roots.
            var tlNode = _tl.AppendNode(_compos.GetNodeObj(node), parent);
            if (_tags.ContainsKey(node.Id)) tlNode.Tag = _tags[node.Id];
            else tlNode.Tag = node.Level;
            if (_levelToImgIdxMap.ContainsKey(node.Level))
            {
                var imgIndex = _levelToImgIdxMap[node.Level];
                tlNode.StateImageIndex = imgIndex;
                tlNode.SelectImageIndex = imgIndex;
                tlNode.ImageIndex = imgIndex;

                
            }
            // Runs after the level image is set, so the compositor's icon takes precedence; every
            // node is then expanded.
            _compos.SetSpecialImageIcon(tlNode);
            tlNode.Expanded = true;

            return tlNode;
        }
        #endregion
    }
}
