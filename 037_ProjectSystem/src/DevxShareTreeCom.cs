/*
 * Builds and maintains a DevExpress tree of the project's shared entities and exposes it through
 * IShareTree, on top of the node helpers inherited from DevxObjectTreeCom. Build fills the tree
 * once from the project's in-memory shared entity and connectivity managers and sends each entity
 * through AddTreeNode, which picks the node shape from the entity's real type. Refresh compares
 * the nodes already shown with the same managers, adds and removes only the entities that changed,
 * and then calls Activate. Activate runs ActivateNodeOperation over every node to grey out entries
 * the given design does not use, and it remembers the last design id so a repeat call can be
 * skipped. The IObjectTree region mostly forwards to base-class helpers.
 */
using System;
using System.Collections.Generic;
using NLog;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;

using CircuitDesignPackage.Entity;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;

namespace ProjectSystem
{
    public class DevxShareTreeCom : DevxObjectTreeCom, IShareTree
    {
        private readonly IProject _project;
        private readonly CacheProjectManager _cpm;

        private DevxShareTreeController _controller;

        /// <summary>
        /// Id of the design last applied by Activate; because it starts empty, the first Activate
        /// call with a non-empty design id always walks the tree.
        /// </summary>
        private string _currActivateId = "";

        /// <summary>
        /// The project and the cache manager are stored before Build runs at the end, because Build
        /// reads _project; the tree is filled as soon as the object is constructed.
        /// </summary>
        public DevxShareTreeCom(IProject project, ImageCollection imgList, CacheProjectManager cpm)
        : base(project.App, imgList, true)
        {
            _project = project;
            _cpm = cpm;

            _controller = new DevxShareTreeController(project, _treeList, false);

            // Must set "false"
            // because DevExpress can not control 
            // the column width when no region has attribute of 'Auto expansion'.
            _treeList.OptionsBehavior.Editable = false;

            _treeList.LocalizeColumnNames(project.App);
            _treeList.LocalizeColumnDescription(project.App);

            Build();
        }

        public bool Build()
        {
            System.Diagnostics.Debug.Assert(_treeList != null);

            var logger = _project.App.Logger;

            logger.Trace("Build shared tree...");
            logger.Trace("Project id : {0}", _project.Id);

            // Dictionary of the same shape that Refresh uses for its id sets.
            var satmap = new Dictionary<string, EntityPack>();

            var cvtyMgr = _project.ShareConnMgrFromMemory;
            var entityMgr = _project.ShareEntityMgrFromMemory;

            if (entityMgr != null && cvtyMgr != null)
            {
                logger.Trace("number of shared entities : {0}", entityMgr.Entities.Count);
                logger.Trace("number of shared connectivities : {0}", cvtyMgr.Entities.Count);
            }

            // Built once and shared by every AddTreeNode call below, so child lookups and
            // multicore-membership checks all use the same pair of managers.
            var finder = new ShareObjFinder(_project, cvtyMgr, entityMgr); // as a local searching variable

            // Only EntityPack entities whose ShareConn reports some usage get a node; EmptyUsage
            // treats a missing ShareConn as empty, so entities without connectivity data are
            // skipped as well.
            foreach (var entity in entityMgr.Entities.Values)
            {
                var sce = entity as EntityPack;
                if (sce == null) continue; // for other entity types

                // function EmptyUsage has dependency of cvtyMgr
                if (EmptyUsage(sce.Id, cvtyMgr)) continue;

                // add nodes depend on each entity type
                AddTreeNode(cvtyMgr, finder, sce, false); // don't expanded what is first added
            }

            // expand group folder nodes
            foreach (var fns in _folderNodes)
            {
                // Group folders are expanded only after every entity node has been added.
                fns.Value.Expanded = true;
            }

            logger.Trace("End of bulilding a shared tree...");
            return true;
        }

        /// <summary>
        /// Brings the tree in line with the in-memory managers without rebuilding it: it works out
        /// which entity ids to add and which to delete, applies both, and then re-applies the
        /// active-design state.
        /// </summary>
        public void Refresh()
        {
            // Both dictionaries are used as id sets; the stored 0 values are never read.
            var newshps = new Dictionary<string, int>();
            var delshps = new Dictionary<string, int>();

            var cacheCvtyMgr = _project.ShareConnMgrFromMemory;
            var cacheEntityMgr = _project.ShareEntityMgrFromMemory;

            // Folder group nodes are removed from the snapshot, so only entity nodes, keyed by
            // entity id, take part in the comparison.
            var oldshtns = AllNodes();
            ExceptFolderNodes(oldshtns);

            foreach (var shp in oldshtns)
            {
                var enid = shp.Key;
                var tns = shp.Value;
                // An id leaves the tree when the cache no longer holds it, or when it is still
                // held but its ShareConn is missing or reports no usage.
                if (!cacheEntityMgr.Contains(enid))
                {
                    delshps.Add(enid, 0);
                    continue;
                }

                if (EmptyUsage(enid, cacheCvtyMgr)) delshps.Add(enid, 0);
            }

            // if empty usage nodes already exist, do not try to add
            foreach (var cp in cacheEntityMgr.Entities)
            {
                // Ids already in the tree are never re-added, so an entity that stays in use keeps
                // its existing node.
                if (oldshtns.ContainsKey(cp.Key)) continue;

                if (!EmptyUsage(cp.Key, cacheCvtyMgr)) newshps.Add(cp.Key, 0);
            }

            var design = _project.ActiveDesign;
            // With nothing to add or delete, the tree is still re-activated with enforceUpdate
            // set, so usage changes within the current design are repainted.
            if (newshps.Count == 0 && delshps.Count == 0)
            {
                Activate(design, cacheCvtyMgr, true);
                return;
            }

            var finder = new ShareObjFinder(_project, cacheCvtyMgr, cacheEntityMgr); // as a local searching variable

            foreach (var enId in newshps.Keys)
            {
                var cEnPack = cacheEntityMgr.Find<EntityPack>(enId);
                if (cEnPack == null) continue;

                // The node is opened again when its id was recorded in _expandeds, so a re-added
                // container keeps its open state.
                bool exp = _expandeds.ContainsKey(enId);
                var type = AddTreeNode(cacheCvtyMgr, finder, cEnPack, exp);
                // AddNode adds a node only for pin-container, cable and wire types, so an entity
                // whose real type is NONE_OBJECT is hung under the first tree node of its parent
                // entity. This is skipped when the parent is also new in this pass, because the
                // parent's container node is then built from its child entities.
                if (type == EntityType.NONE_OBJECT)
                {
                    string parEnId = FindQueries.ParentEntityId(design, cEnPack);
                    if (!newshps.ContainsKey(parEnId))
                    {
                        var tgtns = FindTreeNodes(parEnId);
                        if (tgtns.Length != 0)
                            AddPinTreeNodes(tgtns[0], new List<EntityPack> { cEnPack });
                    }
                }
            }

            // Removal runs after the additions, and Activate runs last so both new and kept nodes
            // get the current design's inactive state.
            List<TreeListNode> remns = GetRemoveNodes(oldshtns, delshps);
            RemoveNodesByRefresh(remns, delshps);

            Activate(design, cacheCvtyMgr, true);
        }

        /// <summary>
        /// Returns the ShareConn usage flag only when sem holds a PinEntity with this id and scm
        /// holds a ShareConn for it; in every other case it returns false, which is the opposite
        /// default from EmptyUsage.
        /// </summary>
        private bool EmptyUsagePin(string entityId, EntityManager scm, EntityManager sem)
        {
            var shp = sem.Find<PinEntity>(entityId);
            if (shp != null)
            {
                var sctn = scm.Find<ShareConn>(entityId);
                if (sctn != null) return sctn.EmptyUsage;
            }
            return false;
        }

        /// <summary>
        /// A missing ShareConn counts as empty usage (true), which keeps entities without
        /// connectivity data out of the tree.
        /// </summary>
        private bool EmptyUsage(string entityId, EntityManager scm)
        {
            var sctn = scm.Find<ShareConn>(entityId);
            if (sctn != null) return sctn.EmptyUsage;

            return true;
        }

        /// <summary>
        /// Chooses the node shape from the entity's real type and returns that type, so that
        /// Refresh can detect NONE_OBJECT entities that this method did not place.
        /// </summary>
        private EntityType AddTreeNode(EntityManager scm, ShareObjFinder sof, EntityPack sce, bool expanded = false)
        {
            var type = EntityPack.GetRealType(sce);
            switch (type)
            {
                case EntityType.PIN_CONTAINER:
                case EntityType.CABLE:
                case EntityType.TERM_BLOCK:
                case EntityType.PLC:
                    var econts = sof.ChildEntities(sce);
                    // Container-like entities get a node only when a ShareConn exists for them;
                    // its ExistMatchs flag is passed unchanged as the last argument of
                    // AddPinContainerNode.
                    var sctn = scm.Find<ShareConn>(sce.Id);
                    if (sctn != null)
                    {
                        if (sctn.ExistMatchs) AddPinContainerNode(sce, econts, expanded, true);
                        else AddPinContainerNode(sce, econts, expanded, false);
                    }
                    break;
                case EntityType.MULTICORE:
                    var ems = sof.ChildEntities(sce);
                    AddMulticoreNode(sce, ems, expanded);
                    break;
                case EntityType.WIRE:
                    // A wire that belongs to a multicore is skipped here, since it is shown among
                    // the children that AddMulticoreNode receives.
                    if (!sof.IsWireMulticoreMember(sce)) // if it is not member of multicore.
                        AddNode(sce);
                    break;
                default:
                    AddNode(sce);
                    break;
            }

            return type;
        }

        public bool AddNode(EntityPack entity)
        {
            return AddNode(entity, false);
        }

        /// <summary>
        /// Switches on the raw Type value rather than the real type. Pin containers and cables get
        /// a container node with no children, and wires go under the WIRE group folder. Any other
        /// type adds nothing and returns false.
        /// </summary>
        public bool AddNode(EntityPack entity, bool inline = false)
        {
            var type = (EntityType)entity.Type;

            switch (type)
            {
                case EntityType.PIN_CONTAINER:
                case EntityType.CABLE:
                    {
                        return AddPinContainerNode(entity, null, inline);
                    }
                case EntityType.WIRE:
                    {
                        // The created wire node itself is not used; success only means the call to
                        // create it returned.
                        var parentNode = _folderNodes[type];
                        var node = CreateWireTreeNode(parentNode, entity);
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// An empty child list falls back to the single-entity overload. Multicores are added only
        /// when they have children, and types other than pin container, cable and multicore return
        /// false.
        /// </summary>
        public bool AddNode(EntityPack parentEntity, List<EntityPack> childEntities, bool inline = false)
        {
            if (childEntities.Count == 0)
                return AddNode(parentEntity, inline);

            var type = (EntityType)parentEntity.Type;
            bool ret = false;

            switch (type)
            {
                case EntityType.PIN_CONTAINER:
                case EntityType.CABLE:
                    {
                        ret = AddPinContainerNode(parentEntity, childEntities, inline);
                        break;
                    }
                case EntityType.MULTICORE:
                    {
                        ret = AddMulticoreNode(parentEntity, childEntities);
                        break;
                    }
            }

            return ret;
        }

        public bool AddWireNode(WireNode wn)
        {
            return AddWireTreeNode(wn);
        }


        public bool RmvNode(EntityPack entity)
        {
            return RemoveNode(entity, false);
        }

        public bool RmvNode(EntityPack entity, bool inline = false)
        {
            return RemoveNode(entity, inline);
        }

        public bool RmvOnlyChildNodes(EntityPack parentEntity, List<EntityPack> childEntities)
        {
            return RemoveChildNodes(parentEntity, childEntities);
        }

        public bool ExistNode(string entityId)
        {
            return Exists(entityId);
        }

        /// <summary>
        /// Returns false without touching the tree when icd is null, or when the same design is
        /// already active and no update is forced.
        /// </summary>
        public bool Activate(ICircuitDesign icd, EntityManager cacheSharedCvtyMgr, bool enforceUpdate = false)
        {
            if (icd == null) return false;

            var designId = icd.Id;

            if (_currActivateId.Equals(designId) && !enforceUpdate) return false;
            _currActivateId = designId;

            var sem = cacheSharedCvtyMgr;
            // When the caller passes no connectivity manager, the project's in-memory shared one
            // is used instead.
            if (sem == null)
                sem = _project.ShareConnMgrFromMemory;

            ActivateNodeOperation op = new ActivateNodeOperation(_treeList, sem, designId);
            _treeList.NodesIterator.DoOperation(op);

            // Repaints the tree so that the inactive flags changed by the operation become
            // visible.
            _treeList.Refresh();

            return true;
        }

        #region IObjectTree

        // multi core wire or inline entity(terminal, etc pin..) just one
        public object[] FindNodes(string entityId)
        {
            return FindTreeObjNodes(entityId);
        }

        public object[] CloneNodes(object[] nodes)
        {
            return CloneTreeNodes(nodes);
        }

        public object ParentNode(object node)
        {
            return ParentTreeNode(node);
        }

        public bool InsertNode(string id, object parentNode, object childNode, int at)
        {
            return AddTreeNode(id, parentNode, childNode, at);
        }

        public bool RmvNode(string id, string parentId, object parentNode, object childNode)
        {
            return RmvTreeNode(id, parentId, parentNode, childNode);
        }

        public int NodeIndex(object node)
        {
            return TreeNodeIndex(node);
        }

        public string NodeId(object node)
        {
            return TreeNodeId(node);
        }

        public string[] NodeIds(object[] nodes)
        {
            return TreeNodeIds(nodes);
        }

        public string NodeText(object node)
        {
            return TreeNodeText(node);
        }

        public bool ReplaceNodeText(object node, string oldTxt, string repTxt, string descritpion)
        {
            return ReplaceTreeNodeText(node, oldTxt, repTxt, descritpion);
        }

        public object ReplacedNode(EntityPack repEntity, object oldNode)
        {
            return ReplaceTreeNode(repEntity, oldNode);
        }

        /// <summary>
        /// All nodes found for the id are re-enabled, because one entity can appear in the tree
        /// more than once.
        /// </summary>
        public void EnableNode(string entityId)
        {
            var nodes = FindTreeNodes(entityId);
            foreach (var node in nodes)
            {
                _treeList.RemoveUnActiveNode(node);
            }
        }

        public void UnableNode(string entityId)
        {
            var nodes = FindTreeNodes(entityId);
            foreach (var node in nodes)
            {
                _treeList.AddUnActiveNode(node);
            }
        }

        public void EnableNodes(object[] nodes)
        {
            foreach (var node in nodes)
            {
                _treeList.RemoveUnActiveNode(node as TreeListNode);
            }
        }

        public void UnableNodes(object[] nodes)
        {
            foreach (var node in nodes)
            {
                _treeList.AddUnActiveNode(node as TreeListNode);
            }
        }

        /// <summary>
        /// Returns false as soon as any node is marked inactive. Entries that are not TreeListNode
        /// are ignored, and an empty array gives true.
        /// </summary>
        public bool Enabled(object[] nodes)
        {
            foreach (var node in nodes)
            {
                var tn = node as TreeListNode;
                if (tn != null && _treeList.IsUnActiveNode(tn)) return false;
            }

            return true;
        }

        public Control TreeGui { get { return _treeList; } }

        /// <summary>
        /// Schematic ids are resolved against the project's currently active design.
        /// </summary>
        public bool SelectNodeBySchemId(string id, bool multiAdd, out string entityId)
        {
            entityId = "";
            return SelectTreeNodeBySchemId(_project.ActiveDesign, id, multiAdd, out entityId);
        }

        public bool SelectNodeBySchemIds(IEnumerable<string> ids)
        {
            return SelectTreeNodesBySchemIds(_project.ActiveDesign, ids);
        }

        public bool SelectNodeByEntityId(string id, bool multiAdd)
        {
            return SelectTreeNodeByEntityId(id, multiAdd);
        }

        public bool SelectNodesByEntityIds(IEnumerable<string> ids)
        {
            return SelectTreeNodesByEntityIds(ids);
        }

        public List<string> SelectedNodeIds()
        {
            return SelectedTreeNodeIds();
        }

        public string UnSelectNodeBySchemId(string id)
        {
            return UnSelectTreeNodeBySchemId(_project.ActiveDesign, id);
        }

        public bool UnSelectNodeByEntityId(string id)
        {
            return UnSelectTreeNodeByEntityId(id);
        }

        public bool ClearSelect()
        {
            return ClearSelectNode();
        }

        public bool HoldOnUpdate
        {
            get
            {
                return _treeList.HoldOnSelectionChanged;
            }
            set
            {
                _treeList.HoldOnSelectionChanged = value;
            }
        }

        #endregion IObjectTree
    }

    /// <summary>
    /// Visitor that Activate runs on every node through NodesIterator.DoOperation. A node whose
    /// ShareConn has no usage in the design is marked inactive, and one with usage is made active
    /// again. Nodes that have no ShareConn keep whatever state they had.
    /// </summary>
    class ActivateNodeOperation : DevExpress.XtraTreeList.Nodes.Operations.TreeListOperation
    {
        EntityManager _scm;
        string _designId;
        private DevxObjectTree _tree;

        public ActivateNodeOperation(DevxObjectTree tree, EntityManager sem, string designId)
        {
            _tree = tree;
            _scm = sem;
            _designId = designId;
        }

        public override void Execute(TreeListNode node)
        {
            // First tree level are groups
            if (node.Level == 0) return;
            // The node's entity id is read through the tree and used as the ShareConn key, the
            // same key Build and Refresh use.
            string id = _tree.GetId(node);
            var sctn = _scm.Find<ShareConn>(id);
            if (sctn != null)
            {
                if (!sctn.ExistUsage(_designId))
                {
                    _tree.AddUnActiveNode(node);
                }
                else
                {
                    _tree.RemoveUnActiveNode(node);
                }
            }
        }
    }
}
