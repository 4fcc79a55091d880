/*
 * Builds and maintains a Windows Forms tree of a circuit design's entities on top of a base tree
 * class that supplies the tree view, the folder nodes and the node helpers. The constructor stores
 * the design, creates a controller over the same tree view and fills the tree at once. Filling
 * walks the document's entity connections, resolves each one to an entity pack and adds a
 * pin-container, wire or multicore node according to its real type. Most interface members forward
 * to base-class helpers. Selecting by schematic id maps a schematic connection back to its entity
 * id and selects the single matching node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace ProjectSystem
{
    public class DesignTreeCom : ObjectTreeCom, IDesignTree
    {
        /// <summary>
        /// Source of the project, the document and the presentor that every query in this class
        /// goes through.
        /// </summary>
        private ICircuitDesign _design;
        private WinfDesignTreeController _controller;

        public DesignTreeCom(ICircuitDesign design, ImageList imgList)
            : base(imgList)
        {
            _design = design;
            // The controller gets the same tree view that the base constructor set up, and it is
            // created before Build fills that view.
            _controller = new WinfDesignTreeController(design, _treeView);
            Build();
        }

        public bool Build()
        {
            Debug.Assert(_treeView != null);

            #region 加载连接

            // The shared in-memory entity manager is passed to every FindQueries call so that all
            // lookups resolve against one manager.
            EntityManager mgr = _design.Project.ShareEntityMgrFromMemory;
            foreach (ICircuitEntity ce in _design.CDocument.EntityConnMgr.Entities.Values)
            {
                EntityConn entityConn = ce as EntityConn;
                if (entityConn == null) continue;

                EntityPack entityPack = FindQueries.EntityByCvty<EntityPack>(_design, mgr, entityConn);
                // A connection with no matching entity pack is skipped silently and gets no node.
                if (entityPack == null)
                {
                    continue;
                }
                // The switch uses the real type from GetRealType, not the raw Type field. Types
                // that are not listed, such as Pin, add no node of their own here.
                EntityType et = EntityPack.GetRealType(entityPack);
                switch (et)
                {
                    case EntityType.Bundle:
                    case EntityType.Element:
                    case EntityType.Terminal:
                    case EntityType.Connector:
                    case EntityType.Port:
                    case EntityType.InPort:
                    case EntityType.OutPort:
                        // The container's pin children are added in the same call, and sp marks an
                        // inline connector for AddPinContainerNode.
                        List<EntityPack> etChildren = FindQueries.InDesignChildPinEntities<EntityPack>(_design, mgr, entityConn);
                        bool sp = BoolQueries.InlineConnector(_design, entityPack.Id);
                        AddPinContainerNode(entityPack, etChildren, sp);
                        break;

                    case EntityType.Wire:
                        // The wire node is built from the wire pack plus the container and pin
                        // pairs that the query returns for it.
                        AddWireNode(WireNode.Gen(entityPack,
                                                  FindQueries
                                                      .PinContainerAndPinPairs
                                                      <EntityPack, EntityPack>(
                                                          _design, mgr, entityPack)));
                        break;

                    case EntityType.Multicore:
                        // A multicore gets its design child entities as child nodes, not its pins.
                        List<EntityPack> c = FindQueries.InDesignChildEntities<EntityPack>(_design, mgr, entityConn);
                        AddMulticoreNode(entityPack, c);
                        break;
                }
            }

            // Each folder node is expanded only after every entity has been added.
            foreach (var kv in _folderNodes)
                kv.Value.Expand();

            #endregion

            // Always returns true, because a failing entity is only skipped.
            return true;
        }

        public void Refresh(CommPackage.Apps app)
        {
        }

        /// <summary>
        /// On success entityId holds the selected entity's id. It starts as an empty string, but if
        /// the node search fails after the entity connection is found, the method returns false
        /// with entityId already set.
        /// </summary>
        public bool SelectNodeBySchemId(string id, bool multiAdd, out string entityId)
        {
            entityId = "";
            SchmConn sc = _design.CDocument.SchematicConnMgr.Find<SchmConn>(id);  
            if (sc == null) return false;

            // The figure with the same id decides the category, and the code reads its Category
            // without a null check.
            ZenbeNex.IFigure fig = _design.Presentor.FigureContainer.FindFigure(id);

            EntityType et = (EntityType)fig.Category;
            switch (et)
            {
                case EntityType.Wire:
                    // For a wire figure the lookup moves to the schematic connection's parent
                    // before the entity connection is read.
                    sc = _design.CDocument.SchematicConnMgr.Find<SchmConn>(sc.ParentId); break;
                default: break;
            }

            string sid = sc.EntityConnId;
            EntityConn ec = _design.CDocument.EntityConnMgr.Find<EntityConn>(sid);
            if (ec == null) return false;

            entityId = ec.EntityId;
            // Finds nodes by key at every depth. Both zero matches and more than one match return
            // false, so an id that is ambiguous never selects anything.
            TreeNode[] ns = _treeView.Nodes.Find(entityId, true);
            if (ns == null) return false;
            if (ns.Length > 1) return false;
            if (ns.Length == 0) return false;
            TreeNode n = ns[0];
            _treeView.SelectedNode = n;
            return true;
        }


        /// <summary>
        /// Not implemented: always returns false.
        /// </summary>
        public bool SelectNodeBySchemIds(IEnumerable<string> ids)
        {
            return false;
        }

        public bool ClearSelect()
        {
            return ClearSelectNode();
        }

        public bool AddNode(EntityPack entity)
        {
            return AddNode(entity, false);
        }

        /// <summary>
        /// Branches on the raw entity Type. Element and Bundle get a container node with no
        /// children, a Pin is appended under its parent's node, a Wire goes under the wire folder,
        /// and any other type returns false.
        /// </summary>
        public bool AddNode(EntityPack entity, bool inline = false)
        {
            if (entity == null) return false;
            EntityType et = (EntityType)entity.Type;
            switch (et)
            {
                case EntityType.Element:
                case EntityType.Bundle:
                    return AddPinContainerNode(entity, null, inline);

                case EntityType.Pin:
                    TreeNode node = CreatePinTreeNode(entity);
                    TreeNode parNode = FindParent(entity);
                    parNode.Nodes.Add(node);
                    return true;

                case EntityType.Wire:
                    TreeNode wnode = CreateWireTreeNode(entity);
                    // The wire folder is looked up by EntityType key and must already exist in
                    // _folderNodes.
                    TreeNode parent = _folderNodes[EntityType.Wire];
                    parent.Nodes.Add(wnode);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The accepted types differ from Build: InPort and OutPort are not handled, and the switch
        /// uses the raw Type, so those types return false.
        /// </summary>
        public bool AddNode(EntityPack parentEntity, List<EntityPack> childEntities, bool inline = false)
        {
            EntityType et = (EntityType) parentEntity.Type;
            bool r = false;
            switch (et)
            {
                case EntityType.Element:
                case EntityType.Terminal:
                case EntityType.Connector:
                case EntityType.Port:
                case EntityType.Bundle:
                    r = AddPinContainerNode(parentEntity, childEntities, inline); break;

                case EntityType.Multicore:
                    r = AddMulticoreNode(parentEntity, childEntities); break;
            }
            return r;
        }

        public bool RmvNode(EntityPack entity)
        {
            return RemoveNode(entity, false);
        }

        /// <summary>
        /// The inline flag is passed straight through to the base removal.
        /// </summary>
        public bool RmvNode(EntityPack entity, bool inline = false)
        {
            return RemoveNode(entity, inline);
        }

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

        #region near-dead codes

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

        #endregion

        /// <summary>
        /// Exposes the tree view so a host can place it as a control.
        /// </summary>
        public Control TreeGui
        {
            get { return _treeView; }
        }

        /// <summary>
        /// Backing field for HoldOnUpdate. Nothing in this class reads it.
        /// </summary>
        private bool lp;

        public bool HoldOnUpdate
        {
            get { return lp; }
            set { lp = value; }
        }

        /// <summary>
        /// Only a Pin resolves to a parent: its parent entity id is looked up and the first tree
        /// node with that id is returned. Every other type gets null.
        /// </summary>
        protected TreeNode FindParent(EntityPack ce /* this entity*/)
        {
            EntityType et = (EntityType)ce.Type;
            switch (et)
            {
                case /* this entity type */ EntityType.Pin:
                    string prntId = FindQueries.ParentEntityId(_design, ce);
                    return FindTreeNodes(prntId)[0];
            }
            return null;
        }
    }
}
