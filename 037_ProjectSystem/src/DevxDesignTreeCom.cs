/*
 * Shows a circuit design's entities in a DevExpress tree list and keeps that tree in step with the
 * design document. The constructor builds the tree once. When the active module is SmartSystem,
 * the logic tree is built from connectivity records, each resolved to its entity. Otherwise the
 * manufacturing tree is built straight from the document's entity manager. Refresh rebuilds
 * nothing: it compares the ids already in the tree with the current source, adds nodes for new ids
 * and removes nodes whose ids are gone, keeping the expanded state recorded in _expandeds. Most
 * interface members forward to tree helpers in DevxObjectTreeCom.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

using Lemonade.Core;
using CircuitDesignPackage;
using CircuitDesignPackage.FindMore;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.FindQuery;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Enums;
using CircuitDesignPackage.FindQuery.More;
using CircuitDesignPackage.WireLine;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using CircuitDesignPackage.CommandCore;
using CircuitDesignPackage.Commands;
// using Lemonade.Geometry.CollectionModel; (no file declares this namespace)
using CircuitDesignPackage.WireLine.Part;
using CommPackage;
using System.Linq;
using AccessConfigService;
using Localization.Lang;

namespace ProjectSystem
{
    public class DevxDesignTreeCom : DevxObjectTreeCom, IDesignTree, IObjectTree
    {
        /// <summary>
        /// The design whose document and project supply every entity, connectivity record and query
        /// context used below.
        /// </summary>
        readonly ICircuitDesign         _design;
        readonly DevxDesignTreeController _controller;
        readonly CacheProjectManager    _cpm;

        #region Constructor
        public DevxDesignTreeCom(ICircuitDesign design, DevExpress.Utils.ImageCollection imgList, CacheProjectManager cpm)
            : base(design.App, imgList, false)
        {
            _design = design;
            _cpm = cpm;
            // The controller gets the same _treeList, so the base constructor must already have
            // created it.
            _controller = new DevxDesignTreeController(design, _treeList);
            this._treeList.LocalizeColumnNames(design.App);
            this._treeList.LocalizeColumnDescription(design.App);
            // Building runs last, after the column names and descriptions are localized.
            Build();
        }
        #endregion
        #region Init Build Refresh

        public bool Build()
        {
             // The tree kind is chosen from the globally active module, while Refresh chooses from
             // its argument. The two must agree, or a refresh diffs against the wrong source.
             if (AccessConfiguration.ActiveModule == Apps.SmartSystem.ToString())
            {
                BuildLogicTree();
            }
            else
            {
                BuildMfgTree();
            }

            return true;
        }

        private void BuildLogicTree()
        {
            Debug.Assert(_treeList != null);
            EntityManager sem = _design.Project.ShareEntityMgrFromMemory;
            // Begin/EndUnboundLoad wrap the whole load so the tree list takes in the added nodes
            // as one batch.
            _treeList.BeginUnboundLoad();
            foreach (ICircuitEntity ice in _design.CDocument.EntityConnMgr.Entities.Values)
            {
                // Only connectivity records are shown. Anything else in the manager is skipped.
                var ce = ice as EntityConn;
                if (ce == null) continue;

                // cvty 에 해당하는 엔티티를 읽을 수 없으면 보여주지 않는다.
                // Project share mode 에서는 Cvty 는 다 읽을 수 있지만 읽을 수 없는 엔티티들이 생길 수 있다.
                // 현재 에디트 문서이거나 현재 에디트 부품이면 당연히 다 읽을 수 있다.
                var entity = FindQueries.EntityByCvty<EntityPack>(_design, sem, ce);
                if (entity == null) continue;
                AddTreeNode(sem, ce, entity);
            }

            // Folder nodes are expanded only after every entity has been added beneath them.
            foreach (var de in _folderNodes)
            {
                de.Value.Expanded = true;
            }
            _treeList.EndUnboundLoad();
        }

        private void BuildMfgTree()
        {
            _treeList.BeginUnboundLoad();
            
            foreach (ICircuitEntity ice in _design.CDocument.EntityMgr.Entities.Values)
            {
                // Entities that are not EntityPack get no node.
                var ce = ice as EntityPack;
                if (ce == null) continue;

                // 보여준다. 
                AddMfgTreeNode(ce);
            }

             foreach (var de in _folderNodes)
            {
                de.Value.Expanded = true;
            }
            _treeList.EndUnboundLoad();
        }

        private void UpdateLogicTree()
        {
            // These dictionaries act as sets of ids. The int value is always 0 and only the keys
            // are read.
            var newEntities = new Dictionary<string, int>();
            var rmvEntities = new Dictionary<string, int>();
            EntityManager usageMgr = _design.CDocument.UsageMgr;

            // Maps each entity id to the tree nodes showing it. One id can appear under several
            // nodes.
            var allNodes = AllNodes();
            ExceptFolderNodes(allNodes);

            foreach (var idNs in allNodes)
            {
                string id = idNs.Key;
                List<TreeListNode> tns = idNs.Value;

                // 이 에디트 문서의 $Usage 에 더이상 없으므로 제거해야 한다. 
                if (!usageMgr.Contains(id) && !IsFolderNode(id))
                    rmvEntities.Add(id, 0);
            }

            // 이 에디트 문서의 $Usage 에 새로 추가된 것을 식별한다. 
            if (usageMgr != null && usageMgr.Entities.Count > 0)
            {
                foreach (var kv in usageMgr.Entities)
                {
                    if (!allNodes.ContainsKey(kv.Key))
                        newEntities.Add(kv.Key, 0);
                }
            }

            // Nothing is added or removed when both sets are empty, so the tree is left untouched.
            if (newEntities.Count == 0 && rmvEntities.Count == 0) return;


            var sCvtMgr = _design.Project.ShareConnMgrFromMemory;
            var sEntMgr = _design.Project.ShareEntityMgrFromMemory;

            foreach (string entityId in newEntities.Keys)
            {
                // A usage entry points to its connectivity record, which is needed both to resolve
                // the entity and to find its pins or conductors.
                Usage usg = usageMgr.Find<Usage>(entityId);
                string cvtyId = usg.EntityConnectivityId;
                EntityConn cv = _design.CDocument.EntityConnMgr.Find<EntityConn>(cvtyId);
                if (cv == null) continue;  // 이럴 수 없다. 

                // $Cvty:SE1 의 경우 
                // Project share mode - entityMgr 을 구할 수 없으면 reference 된 Entity 는 표현하지 않는다.
                if (sEntMgr == null && cv.Shared)
                    continue;

                // cvty 에 해당하는 엔티티를 읽을 수 없으면 보여주지 않는다.
                // Project share mode 에서는 Cvty 는 다 읽을 수 있지만 읽을 수 없는 엔티티들이 생길 수 있다.
                // 현재 에디트 문서이거나 현재 에디트 부품이면 당연히 다 읽을 수 있다.
                EntityPack entity = FindQueries.EntityByCvty<EntityPack>(_design, sEntMgr, cv);
                if (entity == null) continue;

                // A node added again takes back the expanded state recorded for its id, so
                // refreshing does not collapse it.
                bool expanded = _expandeds.ContainsKey(entityId);
                EntityType aT = AddTreeNode(sEntMgr, cv, entity, expanded);

                // 새로 추가된 PinContainer 에 대해서는 기존에 존재하는 부모 노드에 PinNode 가 추가될 수 있다. 
                if (aT == EntityType.Pin)
                {
                    string parentId = FindQueries.ParentEntityId(_design, entity);
                    if (!newEntities.ContainsKey(parentId)) // 새로 추가되는 부모 노드는 핀을 함께 추가한다 
                    {
                        TreeListNode[] tns = FindTreeNodes(parentId);
                        if (tns.Length != 0)
                            AddPinTreeNodes(tns[0], new List<EntityPack>() { entity });
                    }
                }
            }

            // Removal comes after all additions, and only for ids collected in rmvEntities.
            var reTns = GetRemoveNodes(allNodes, rmvEntities);
            RemoveNodesByRefresh(reTns, rmvEntities);
        }

        private void UpdateMfgTree()
        {
            var newEntities = new Dictionary<string, int>();
            var rmvEntities = new Dictionary<string, int>();
            EntityManager mgr = _design.CDocument.EntityMgr;

            var allNodes = AllNodes();
            ExceptFolderNodes(allNodes);

            foreach (var idNs in allNodes)
            {
                string id = idNs.Key;
                List<TreeListNode> tns = idNs.Value;

                // 이 에디트 문서의 EntityMgr 에 더이상 없으므로 제거해야 한다. 
                if ( !mgr.Entities.ContainsKey(id) && !IsFolderNode(id) ) rmvEntities.Add(id, 0);
            }

            // 이 에디트 문서의 EntityMgr 에 새로 추가된 것을 식별한다. 
            foreach (var kv in mgr.Entities)
            {
                string id = kv.Key;
                if (!allNodes.ContainsKey(id))
                    newEntities.Add(id, 0);
            }

            if (newEntities.Count == 0 && rmvEntities.Count == 0) return;


            foreach (string entityId in newEntities.Keys)
            {
                // Each new id is looked up again in EntityMgr before its node is added.
                if (!_design.CDocument.EntityMgr.Entities.ContainsKey(entityId))
                    continue;

                ICircuitEntity ice = _design.CDocument.EntityMgr.Entities[entityId];
                if (ice == null)
                    continue;
                var entity = ice as EntityPack;
                bool expanded = _expandeds.ContainsKey(entityId);
                EntityType rT = AddMfgTreeNode(entity, expanded);
            }

            var reTns = GetRemoveNodes(allNodes, rmvEntities);
            RemoveNodesByRefresh(reTns, rmvEntities);
        }

        /// <summary>
        /// Only SmartSystem and Manufacturing trigger an update. Any other value does nothing.
        /// </summary>
        public void Refresh(Apps apps)
        {
            if (apps == Apps.SmartSystem) UpdateLogicTree();
            if (apps == Apps.Manufacturing) UpdateMfgTree();
        }

         private EntityType AddMfgTreeNode(EntityPack entity, bool expanded = false)
        {
            // The returned type is the real type of the entity, and the node itself is added
            // through AddAssignByNode.
            EntityType retT = EntityPack.GetRealType(entity);

            AddAssignByNode(entity, true);
            return retT;
        }

        private EntityType AddTreeNode(EntityManager sem, EntityConn cvty, EntityPack entity, bool expanded = false)
        {
            EntityType realT = EntityPack.GetRealType(entity);
            // A raw type of ICurWire overrides the resolved type, so these entities are shown as
            // pin containers with their pins.
            if (entity.Type == (int)EntityType.ICurWire)
                realT = EntityType.ICurWire;

            switch (realT)
            {
                // Pins and other types get no node here. Pins come in with their container, or
                // through the follow-up in UpdateLogicTree.
                case EntityType.A_Other:
                case EntityType.Pin:
                case EntityType.CompPin:
                    break;
                case EntityType.Net:
                    AddNode(entity);
                    break;
                case EntityType.Wire:
                    // The wire node is built from the wire's pin-container/pin pairs, resolved
                    // through the shared entity manager.
                    AddWireNode(WireNode.Gen(entity, FindQueries.PinContainerAndPinPairs<EntityPack, EntityPack>(_design, sem, entity)));

                    // 새로 추가된 Wire 에 대해서는 기존 존재하는 멀티 코어 노드에 Wire 노드가 추가되어야 한다.
                    string parentId = FindQueries.ParentEntityId(_design, cvty);
                    // A wire whose connectivity record has a parent id is also placed under that
                    // parent's existing multicore node.
                    if (!string.IsNullOrEmpty(parentId))
                        AddWireOnExistMulticore(parentId, entity);
                    break;
                case EntityType.Device:
                case EntityType.ICurWire:
                case EntityType.Cable:
                case EntityType.CableSingle:
                case EntityType.Connector:
                case EntityType.ConnectorPlug:
                case EntityType.ConnectorJack:
                case EntityType.ConnectorBox:
                    List<EntityPack> pins = FindQueries.InDesignChildPinEntities<EntityPack>(_design, sem, cvty);
                    // Whether the container is an inline connector is looked up by entity id and
                    // passed on to the pin container node.
                    bool inline = BoolQueries.InlineConnector(_design, entity.Id);
                    AddPinContainerNode(entity, pins, inline, expanded);
                    break;
                case EntityType.Multicore:
                    // A multicore's children are read from its connectivity record and shown under
                    // it.
                    List<EntityPack> conductors = FindQueries.InDesignChildEntities<EntityPack>(_design, sem, cvty);
                    AddMulticoreNode(entity, conductors, expanded);
                    break;
                default:
                    break;
            }

            // The type is returned so a caller can react to specific kinds, as UpdateLogicTree
            // does for pins.
            return realT;
        }
        #endregion
        #region IDesignTree 구현

        public bool SelectNodeBySchemId(string id, bool multiAdd, out string entityId)
        {
            // The out value is set before forwarding. The base helper then supplies the real
            // entity id.
            entityId = "";
            return SelectTreeNodeBySchemId(_design, id, multiAdd, out entityId);
        }

        public bool SelectNodeBySchemIds(IEnumerable<string> ids)
        {
            return SelectTreeNodesBySchemIds(_design, ids);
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
            return UnSelectTreeNodeBySchemId(_design, id);
        }

        public bool UnSelectNodeByEntityId(string id)
        {
            return UnSelectTreeNodeByEntityId(id);
        }

        public bool ClearSelect()
        {
            return ClearSelectNode();
        }

        /// <summary>
        /// A single-argument call resolves here rather than to the inline overload, and forwards
        /// with inline set to false.
        /// </summary>
        public bool AddNode(EntityPack entity)
        {
            return AddNode(entity, false);
        }

        public bool AddNode(EntityPack entity, bool inline = false)
        {
            // A null entity and any type not listed below return false, and no node is added.
            if (entity == null) return false;

            switch ((EntityType)entity.Type)
            {
                case EntityType.Device:
                case EntityType.Cable:
                    // A container added this way starts with no pin children (null list).
                    return AddPinContainerNode(entity, null, inline, expanded: false);
                case EntityType.Pin:
                    TreeListNode pcn = FindParentTreeNode(entity);
                    // A pin can only be added when its parent entity already has a node. Otherwise
                    // the call returns false.
                    if (pcn == null) return false;
                    TreeListNode pn = CreatePinTreeNode(pcn, entity);
                    return true;
                case EntityType.Net:
                    // Nets and wires hang under their folder node, looked up by entity type.
                    TreeListNode rnsn = _folderNodes[EntityType.Net];
                    TreeListNode rnn = CreateNetTreeNode(rnsn, entity);
                    return true;
                case EntityType.Wire:
                    TreeListNode rwsn = _folderNodes[EntityType.Wire];
                    TreeListNode rwn = CreateWireTreeNode(rwsn, entity);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 부모노드가 있어야 자식노드(pin, multicore)를 추가할 수 있다.
        /// 우선 부모노드가 있는지 확인한다.
        /// </summary>
        /// <param name="parentEntity"></param>
        /// <param name="childEntities"></param>
        /// <param name="inline"></param>
        /// <returns></returns>
        public bool AddNode(EntityPack parentEntity, List<EntityPack> childEntities, bool inline = false)
        {
            // The raw Type is used here, not GetRealType, so only the listed raw types add a node.
            // Any other type returns false.
            EntityType realT = (EntityType)parentEntity.Type;
            bool result = false;

            switch (realT)
            {
                case EntityType.Device:
                case EntityType.Cable:
                case EntityType.CableSingle:
                case EntityType.Connector:
                case EntityType.ConnectorPlug:
                result = AddPinContainerNode(parentEntity, childEntities, inline, expanded:false);
                break;
                // 부모노드(multicore) 하위에 sheath, core 노드 add
                case EntityType.Multicore:
                    result = AddMulticoreNode(parentEntity, childEntities, expanded: false);
                    break;
            }

            return result;
        }

        /// <summary>
        /// The single-argument form removes with inline false, like the AddNode pair.
        /// </summary>
        public bool RmvNode(EntityPack entity)
        {
            return RemoveNode(entity, false);
        }

        public bool RmvNode(EntityPack entity, bool inline = false)
        {
            return RemoveNode(entity, inline);
        }

        /// <summary>
        /// Only the given children of the parent are removed.
        /// </summary>
        public bool RmvOnlyChildNodes(EntityPack parentEntity, List<EntityPack> childEntities)
        {
            return RemoveChildNodes(parentEntity, childEntities);
        }

        public bool AddWireNode(WireNode wn)
        {
            return AddWireTreeNode(wn);
        }

        public bool ExistNode(string entityId)
        {
            return Exists(entityId);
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
            // Calls the base AddTreeNode explicitly, because this class has its own private
            // AddTreeNode.
            return base.AddTreeNode(id, parentNode, childNode, at);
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

        #endregion

        #region protected methods

        /// <summary>
        /// Only pins are resolved: the parent entity id is found, and the first tree node for it is
        /// returned. Any other type, or a parent with no node, yields null.
        /// </summary>
        protected TreeListNode FindParentTreeNode(EntityPack ce)
        {
            EntityType realT = (EntityType)ce.Type;
            switch (realT)
            {
                case EntityType.Pin:
                    string peId = FindQueries.ParentEntityId(_design, ce);
                    TreeListNode[] pns = FindTreeNodes(peId);
                    return pns.Length != 0 ? pns[0] : null;
            }
            return null;
        }
        #endregion

        #region IDocumentExplorer

        public System.Windows.Forms.Control TreeGui
        {
            // The tree list itself is exposed so a host can place it as a control.
            get { return _treeList; }
        }

        /// <summary>
        /// Reads and writes the tree list's HoldOnSelectionChanged flag.
        /// </summary>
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

        #endregion
    }
}
