/*
 * Builds and maintains a WinForms tree of a project's shared entities from the project's in-memory
 * shared entity and shared connectivity managers. Build walks each shared entity, attaches pins
 * and wires under their pin containers or multicores by following each design's usage and entity
 * connectivity, leaves out wires that belong to a multicore, and then expands the folder nodes.
 * The per-design manager pairs come from network document lookups and are cached in _mgrs for the
 * length of one build. Activate greys out nodes whose shared connectivity has no usage in a given
 * design. Most IShareCommander members delegate to the ObjectTreeCom base, and the selection
 * members return fixed values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;
using Lemonade;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using CommPackage;

namespace ProjectSystem
{
    /// <summary>
    /// Shared-entity tree view built on ObjectTreeCom. Node ForeColor marks a node as active or
    /// inactive, and a node's Name holds its entity id.
    /// </summary>
    public class ShareTreeCom : ObjectTreeCom, IShareTree, IObjectTree
    {
        readonly IProject _project;
        ShareTreeController _controller;

        System.Drawing.Color _activeColor;
        System.Drawing.Color _disActiveColor;

        /// <summary>
        /// Keyed by design id. FirstItem is the design's entity connectivity manager and SecondItem
        /// its usage manager. FindMgrPair fills it, and Build empties it when done.
        /// </summary>
        Dictionary<string, Pair<EntityManager, EntityManager>> _mgrs;

        /// <summary>
        /// Only stored and returned through HoldOnUpdate; nothing in this class reads it.
        /// </summary>
        bool _holdOnUpdate;

        /// <summary>
        /// Id of the design last passed to the public Activate. It starts empty, so the first
        /// activation of any design with a non-empty id goes ahead.
        /// </summary>
        string _currActivateId = "";

        /// <summary>
        /// The colours are taken before Build runs. Build runs inside the constructor, so the
        /// project's in-memory shared managers must already be usable.
        /// </summary>
        public ShareTreeCom(IProject project, ImageList imgList)
            : base(imgList)
        {
            _project = project;
            _mgrs = new Dictionary<string, Pair<EntityManager, EntityManager>>();
            _controller = new ShareTreeController(project, _treeView);
            _activeColor = _treeView.ForeColor;
            _disActiveColor = SystemColors.GrayText;
            Build();
        }

        #region Implements IShareTree

        #region ITreeCommander
        public bool Build()
        {
            System.Diagnostics.Debug.Assert(_treeView != null);

            EntityManager scm = _project.ShareConnMgrFromMemory;
            EntityManager sem = _project.ShareEntityMgrFromMemory;

            Dictionary<string, EntityPack> multicoreMemberWireCacheMap = new Dictionary<string, EntityPack>(); //MulticoreMember形態を構成するワイヤーのキャッシュ

            // 共有部品・ワイヤの場合
            foreach (CircuitDesignPackage.Document.ICircuitEntity entity in sem.Entities.Values)
            {
                // Entities that are not EntityPack instances are skipped.
                EntityPack sharedEntity = entity as EntityPack;
                if (sharedEntity == null) continue;

                // The switch uses GetRealType, while AddNode switches on the raw Type value.
                EntityType realType = EntityPack.GetRealType(sharedEntity);
                switch (realType)
                {
                    case EntityType.PinContainer:
                    case EntityType.BlockSymbol:
                    case EntityType.PowerSymbol:
                    case EntityType.Terminal:
                        {
                            // Children are read before the parent node is added. A shared entity
                            // of these types with no ShareConn is added as having no matches.
                            List<EntityPack> cEntities = ChildEntities(scm, sem, sharedEntity, multicoreMemberWireCacheMap);
                            ShareConn scv = scm.Find<ShareConn>(sharedEntity.Id);
                            // Passes true as the third argument only when a ShareConn exists and
                            // reports matches.
                            if (scv != null && scv.ExistMatchs)
                                AddPinContainerNode(sharedEntity, cEntities, true);
                            else
                                AddPinContainerNode(sharedEntity, cEntities);
                        }
                        break;
                    // A multicore gets its member wires as children. ChildEntities records those
                    // wires in the cache so they are not also added as top-level wire nodes.
                    case EntityType.Multicore:
                        {
                            List<EntityPack> cEntities = ChildEntities(scm, sem, sharedEntity, multicoreMemberWireCacheMap);
                            AddMulticoreNode(sharedEntity, cEntities);
                        }
                        break;
                    case EntityType.Wire:
                        // A wire found in the cache, or whose connectivity has a parent in some
                        // design, is treated as a multicore member and not added. The direct
                        // parent check keeps this correct even when the wire is enumerated before
                        // its multicore.
                        if (!IsWireMulticoreMember(scm, sem, sharedEntity, multicoreMemberWireCacheMap)) AddNode(sharedEntity);
                        break;
                    default:
                        // AddNode adds nothing for types other than PinContainer, BlockSymbol and
                        // Wire, and returns false for them.
                        AddNode(sharedEntity);
                        break;
                }
            }

            // 各ノード展開
            foreach (KeyValuePair<EntityType, TreeNode> kvp in _folderNodes)
            {
                kvp.Value.Expand();
            }

            // Dropping the cached manager pairs makes the next Build fetch fresh managers for each
            // design.
            _mgrs.Clear();

            return true;
        }

        public void Refresh()
        {
        }

        #endregion ITreeCommander

        #region IShareCommander
        /// <summary>
        /// A call with a single argument binds to this overload rather than the one with an
        /// optional parameter, because C# prefers the candidate that needs no omitted arguments.
        /// </summary>
        public bool AddNode(EntityPack entity)
        {
            return AddNode(entity, false);
        }

        public bool AddNode(EntityPack entity, bool inline = false)
        {
            int type = entity.Type;
            switch (type)
            {
                case (int)EntityType.PinContainer:
                case (int)EntityType.BlockSymbol:
                    return AddPinContainerNode(entity, null, inline);
                case (int)EntityType.Wire:
                    {
                        TreeNode node = CreateWireTreeNode(entity);
                        // Assumes a folder node exists for Wire; a missing key throws
                        // KeyNotFoundException.
                        TreeNode rootNode = _folderNodes[(EntityType)type];
                        rootNode.Nodes.Add(node);
                        return true;
                    }
            }
            return false;
        }
        public bool AddNode(EntityPack parentEntity, List<EntityPack> childEntities, bool inline = false)
        {
            // An empty child list falls back to the single-entity path, so a multicore with no
            // children returns false there. A null list throws.
            if (childEntities.Count == 0) return AddNode(parentEntity, inline);

            EntityType type = (EntityType)parentEntity.Type;
            bool r = false;
            switch (type)
            {
                case EntityType.PinContainer:
                case EntityType.BlockSymbol:
                    r = AddPinContainerNode(parentEntity, childEntities, inline);
                    break;
                case EntityType.Multicore:
                    r = AddMulticoreNode(parentEntity, childEntities);
                    break;
            }
            return r;
        }
        public bool AddWireNode(WireNode wn)
        {
            return AddWireTreeNode(wn); ;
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
        /// Returns false without repainting when icd is null, or when the same design is already
        /// active and enforceUpdate is false. When no cached manager is given, the project's
        /// in-memory shared connectivity manager is used.
        /// </summary>
        public bool Activate(ICircuitDesign icd, EntityManager cacheSharedCvtyMgr, bool enforceUpdate)
        {
            if (icd == null) return false;
            string id = icd.Id;
            if (_currActivateId.Equals(id) && !enforceUpdate) return false;
            _currActivateId = id;

            EntityManager scw = cacheSharedCvtyMgr;
            if (scw == null) scw = _project.ShareConnMgrFromMemory;
            // Each root is handed to the private recursive overload, which recolours the whole
            // subtree.
            for (int i = 0, cnt = _treeView.Nodes.Count; i < cnt; i++)
            {
                TreeNode node = _treeView.Nodes[i];
                Activate(scw, node, id);
            }

            return true;
        }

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
        public bool ReplaceNodeText(object node, string oldTxt, string repTxt, string description)
        {
            return ReplaceTreeNodeText(node, oldTxt, repTxt, description);
        }
        public object ReplacedNode(EntityPack repEntity, object oldNode)
        {
            return ReplaceTreeNode(repEntity, oldNode);
        }
        /// <summary>
        /// Enabled state is shown only by ForeColor. Every node found for the id is recoloured.
        /// </summary>
        public void EnableNode(string entityId)
        {
            TreeNode[] ns = FindTreeNodes(entityId);
            foreach (TreeNode n in ns)
            {
                n.ForeColor = _activeColor;
            }
        }
        public void UnableNode(string entityId)
        {
            TreeNode[] ns = FindTreeNodes(entityId);
            foreach (TreeNode n in ns)
            {
                n.ForeColor = _disActiveColor;
            }
        }
        public void EnableNodes(object[] nodes)
        {
            foreach (object node in nodes)
            {
                TreeNode tn = node as TreeNode;
                if (tn != null) tn.ForeColor = _activeColor;
            }
        }
        /// <summary>
        /// Nodes that are not TreeNode are ignored, so an empty array, or one with no TreeNode
        /// entries, counts as enabled.
        /// </summary>
        public bool Enabled(object[] nodes)
        {
            foreach (object node in nodes)
            {
                TreeNode tn = node as TreeNode;
                if (tn == null) continue;
                if (!tn.ForeColor.Equals(_activeColor)) return false;
            }
            return true;
        }
        public void UnableNodes(object[] nodes)
        {
            foreach (object node in nodes)
            {
                TreeNode tn = node as TreeNode;
                if (tn != null) tn.ForeColor = _disActiveColor;
            }
        }

        /// <summary>
        /// Selecting by schematic id is not supported here; it always returns false with an empty
        /// entityId.
        /// </summary>
        public bool SelectNodeBySchemId(string id, bool multiAdd, out string entityId)
        {
            entityId = "";
            return false;
        }
        /// <summary>
        /// Each selection member below returns a fixed value and leaves the tree unchanged.
        /// </summary>
        public bool SelectNodeBySchemIds(IEnumerable<string> ids)
        {
            return false;
        }
        public bool SelectNodeByEntityId(string id, bool multiAdd)
        {
            return false;
        }
        public bool SelectNodesByEntityIds(IEnumerable<string> ids)
        {
            return false;
        }
        public List<string> SelectedNodeIds()
        {
            return new List<string>();
        }
        public string UnSelectNodeBySchemId(string id)
        {
            return "";
        }
        public bool UnSelectNodeByEntityId(string id)
        {
            return false;
        }

        /// <summary>
        /// The only selection operation here that acts on the tree; it delegates to the base
        /// ClearSelectNode.
        /// </summary>
        public bool ClearSelect()
        {
            return ClearSelectNode();
        }

        public Control TreeGui
        {
            get { return _treeView; }
        }

        public bool HoldOnUpdate
        {
            get { return _holdOnUpdate; }
            set { _holdOnUpdate = value; }
        }

        #endregion IShareCommander

        #endregion Implements IShareTree

        #region private
        /// <summary>
        /// アクティベート処理
        /// </summary>
        void Activate(EntityManager sm, TreeNode n, string designId)
        {
            // The recursion stops at a null node. A node with no ShareConn keeps its current
            // colour, but its children are still visited.
            if (n == null) return;

            // 自身のアクティベート
            string entityId = n.Name;
            ShareConn scw = sm.Find<ShareConn>(entityId);
            if (scw != null)
            {
                if (!scw.ExistUsage(designId))
                {
                    n.ForeColor = _disActiveColor;
                }
                else
                {
                    n.ForeColor = _activeColor;
                }
            }

            // 子のアクティベート
            for (int i = 0, cnt = n.Nodes.Count; i < cnt; i++)
            {
                TreeNode subN = n.Nodes[i];
                Activate(sm, subN, designId);
            }
        }

        /// <summary>
        /// 親を指定して子の一覧を取得する
        /// </summary>
        List<EntityPack> ChildEntities(EntityManager scm, EntityManager sem, EntityPack parent, Dictionary<string, EntityPack> multicoreMemberWireCacheMap)
        {
            //get share conn by parent(sharePinContainer or shareMulticore)
            if (parent == null) return new List<EntityPack>();
            // A parent with no ShareConn has no children here. Only the designs listed in
            // UsedSchemCountPerDesignMap are searched.
            ShareConn scv = scm.Find<ShareConn>(parent.Id);
            if (scv == null) return new List<EntityPack>();

            // Keyed by child entity id, so a child reached through several designs appears once,
            // as found in the first design that yields it.
            Dictionary<string, EntityPack> entities = new Dictionary<string, EntityPack>();
            //get schemConn by parent
            foreach (string dgnId in scv.UsedSchemCountPerDesignMap.Keys)
            {
                // A design whose document or managers cannot be loaded is skipped.
                Pair<EntityManager, EntityManager> pair = FindMgrPair(dgnId);
                if (pair == null) continue;
                EntityManager sm = pair.FirstItem;
                EntityManager usms = pair.SecondItem;

                // The parent's usage in this design maps the shared id to the design's own
                // EntityConn id, whose ChildIds lead to the child connectivity records.
                Usage uv = usms.Find<Usage>(parent.Id);
                if (uv == null)
                {
                    continue;
                }

                // A missing EntityConn skips the whole design, and a missing child EntityConn
                // skips only that child.
                string schemCvId = uv.EntityConnectivityId;
                // A missing EntityConn skips the design, and a missing child EntityConn skips
                // that child.
                EntityConn scCv = sm.Find<EntityConn>(schemCvId);
                if (scCv == null) continue;
                //get childIds from schemConn
                foreach (string childSchemCvId in scCv.ChildIds.Values)
                {
                    EntityConn childScCv = sm.Find<EntityConn>(childSchemCvId);
                    if (childScCv == null) continue;
                    string childSchemId = childScCv.EntityId;
                    if (entities.ContainsKey(childSchemId)) continue;
                    //get child share from sharecvw.childids
                    EntityPack childEntity = sem.Find<EntityPack>(childSchemId);
                    if (childEntity != null)
                    {
                        EntityType realType = (EntityType)childEntity.Type;
                        // Only pins and wires become children; other child types are dropped.
                        if (realType == EntityType.Pin
                            || realType == EntityType.Wire)
                        {
                            // Recording the wire here lets IsWireMulticoreMember answer true from
                            // the cache without more manager lookups.
                            if (realType == EntityType.Wire
                                && !multicoreMemberWireCacheMap.ContainsKey(childSchemId))
                                multicoreMemberWireCacheMap.Add(childSchemId, childEntity);

                            entities.Add(childSchemId, childEntity);
                        }
                    }
                }

            }

            return new List<EntityPack>(entities.Values);
        }

        /// <summary>
        /// Returns true at once for a cached wire. Otherwise it checks each design that uses the
        /// wire and returns true at the first EntityConn that has a parent, caching the wire first.
        /// It returns false when no design shows a parent or when no ShareConn exists.
        /// </summary>
        bool IsWireMulticoreMember(EntityManager scm, EntityManager sem, EntityPack wire, Dictionary<string, EntityPack> multicoreMemberWireCacheMap)
        {
            if (wire == null) return false;
            if (multicoreMemberWireCacheMap.ContainsKey(wire.Id)) return true;

            ShareConn scv = scm.Find<ShareConn>(wire.Id);
            if (scv == null) return false;

            foreach (string dgnId in scv.UsedSchemCountPerDesignMap.Keys)
            {
                Pair<EntityManager, EntityManager> pair = FindMgrPair(dgnId);
                if (pair == null) continue;
                EntityManager sm = pair.FirstItem;
                EntityManager usms = pair.SecondItem;

                Usage uv = usms.Find<Usage>(wire.Id);
                if (uv == null)
                {
                    continue;
                }

                string schemCvId = uv.EntityConnectivityId;
                EntityConn schemCv = sm.Find<EntityConn>(schemCvId);
                if (schemCv == null)
                {
                    continue;
                }
                if (schemCv.ExistParent) //multicoremember
                {
                    if (!multicoreMemberWireCacheMap.ContainsKey(wire.Id)) multicoreMemberWireCacheMap.Add(wire.Id, wire);
                    return true;
                }
            }

            return false;
        }

        private Pair<EntityManager, EntityManager> FindMgrPair(string dgnId)
        {
            // The design document is looked up before the cache is checked, so even a cached
            // design costs one document query per call.
            DesignDB dbv = NetObjGetter.FindDocument<DesignDB>(
                DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.ABOVE.ToString()), CollectionNames.Project, dgnId);
            if (dbv != null)
            {
                if (_mgrs.ContainsKey(dgnId)) return _mgrs[dgnId];

                Dictionary<string, EntityManager> mv = NetObjGetter.FindDocuments<EntityManager>(
                    DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.ABOVE.ToString()), CollectionNames.EntityManager,
                    new List<string>() { dbv.EntityConnMgrId, dbv.DesignUsageMgrId });
                // A failed manager lookup returns null and is not cached, so a later call tries
                // again.
                if (mv == null) return null;

                // Both manager ids must be keys in the result, or the indexer throws
                // KeyNotFoundException.
                EntityManager em = mv[dbv.EntityConnMgrId];
                EntityManager udm = mv[dbv.DesignUsageMgrId];
                Pair<EntityManager, EntityManager> pair = new Pair<EntityManager, EntityManager>(em, udm);
                _mgrs.Add(dgnId, pair);
                return pair;
            }
            else return null;
        }

        #endregion private
    }
}
