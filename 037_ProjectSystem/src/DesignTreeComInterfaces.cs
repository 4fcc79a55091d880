/*
 * Implements the design-tree interface for DesignTreeCom on top of the base class's tree helpers.
 * Build walks the entity connections in the design's document and resolves each one to an
 * EntityPack through the project's shared entity manager. It then adds pin containers with their
 * child pins, wires with their container/pin pairs, and multicores with their child containers.
 * Many other members forward directly to base tree methods. Schematic selection maps a schematic
 * id through its connection objects to an entity id, and from there to a tree node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

using CommPackage;


namespace ProjectSystem
{
	/// <summary>
	/// Depending file: DesignTreeCom.cs
	/// </summary>
	public partial class DesignTreeCom : ObjectTreeCom, CircuitDesignPackage.Document.IDesignTree
	{
		public bool Build()
		{
			// Build needs the tree view to exist. Debug.Assert checks this only in debug builds.
			System.Diagnostics.Debug.Assert(_treeView != null);
			// This one manager is reused for every lookup in the loop, so all nodes resolve
			// against the same shared entity set.
			EntityManager manager = _design.Project.ShareEntityMgrFromMemory;

			foreach (ICircuitEntity each in _design.CDocument.EntityConnMgr.Entities.Values)
			{
				var cvcEntity = each as CircuitDesignPackage.Connectivity.EntityConn;
				// Entries that are not EntityConn are skipped.
				if (cvcEntity == null) continue;

				EntityPack eEntity =
					CircuitDesignPackage.FindQueries.EntityByCvty<EntityPack>(_design, manager, cvcEntity);
				// A connection with no matching EntityPack gets no node, so the tree shows only
				// entities the manager can resolve.
				if (eEntity == null) continue;

				// The switch uses EntityPack.GetRealType, not the raw Type value that the AddNode
				// overloads switch on.
				switch (EntityPack.GetRealType(eEntity))
				{
					case EntityType.Unit:
					case EntityType.ExternalPoint:
					case EntityType.InPage:
					case EntityType.OutPage:
					case EntityType.DecoratedUnit:
					case EntityType.DecoratedInPage:
					case EntityType.DecoratedOutPage:
						List<EntityPack> children =
							CircuitDesignPackage.FindQueries.InDesignChildPinEntities<EntityPack>(_design, manager, cvcEntity);
						// The inline-connector flag is worked out per container and handed to
						// AddPinContainerNode together with its child pins.
						bool inlineConnector = CircuitDesignPackage.BoolQueries.InlineConnector(_design, eEntity.Id);
						AddPinContainerNode(eEntity, children, inlineConnector);

						break;

					case EntityType.Wire:
						// A wire node is built by WireNode.Gen from the wire and its
						// pin-container/pin pairs, then added through the same path as
						// AddWireNode.
						AddWireNode(
							WireNode.Gen(
								eEntity,
								CircuitDesignPackage.FindQueries.PinContainerAndPinPairs < EntityPack, EntityPack>(_design, manager, eEntity)));
						break;

					case EntityType.MultiCore:
						List<EntityPack> childPinContainers = CircuitDesignPackage.FindQueries.InDesignChildEntities<EntityPack>(_design, manager, cvcEntity);
						AddMulticoreNode(eEntity, childPinContainers);
						break;

					// Other types, pin points among them, get no node of their own here; pins come
					// in as children of their container in the first case.
					default:
						break;
				}
			}

			// Folders are expanded only after every node is added, so all of their children are
			// shown.
			foreach (var each in _folderNodes)
			{
				each.Value.Expand();
			}

			return true;
		}

		public void Refresh(CommPackage.Apps app)
		{

		}

		public bool SelectNodeBySchemId(string id, bool multiAdd, out string entityId)
		{
			// entityId must be assigned on every return path because it is an out parameter; it
			// stays "" until the entity connection is found.
			entityId = "";

			var scs = _design.CDocument.SchematicConnMgr.Find<CircuitDesignPackage.Connectivity.SchmConn>(id);
			if (scs == null) return false;

			ZenbeNex.IFigure fig = _design.Presentor.FigureContainer.FindFigure(id);
			EntityType type = (EntityType)fig.Category;

			// When wrie is selected the behavior has to be for upper entity
			if (type == EntityType.Wire)
			{
				// The lookup is redone with ParentId, so everything below follows the parent's
				// EntityConnId instead of the wire's.
				scs = _design.CDocument.SchematicConnMgr.Find<CircuitDesignPackage.Connectivity.SchmConn>(scs.ParentId);
			}

			string entityConnId = scs.EntityConnId;

			var scvc = _design.CDocument.EntityConnMgr.Find<CircuitDesignPackage.Connectivity.EntityConn>(entityConnId);
			if (scvc == null) return false;

			entityId = scvc.EntityId;

			// With true as the second argument, Nodes.Find searches the whole tree by node key.
			// This relies on nodes being keyed by entity id.
			TreeNode[] nodes = _treeView.Nodes.Find(entityId, true);
			if (nodes == null)
			{
				return false;
			}
			else if (nodes.Length > 1)
			{
				return false;
			}
			else if (nodes.Length == 0)
			{
				return false;
			}

			TreeNode node = nodes[0];
			_treeView.SelectedNode = node;

			return true;
		}

		public bool SelectNodeBySchemIds(IEnumerable<string> ids)
		{
			return false;
		}

		public bool ClearSelect()
		{
			return ClearSelectNode();
		}

		/// <summary>
		/// A one-argument call binds to this overload rather than to the one with an optional
		/// parameter, so it passes false explicitly to reach the two-argument version.
		/// </summary>
		public bool AddNode(EntityPack entity)
		{
			return AddNode(entity, false);
		}

		public bool AddNode(EntityPack entity, bool inline = false)
		{
			if (entity == null) return false;

			// Unit and ExternalPoint are added as containers with no children. A pin is attached
			// under the node FindParent returns. A wire goes into the Wire folder. Every other
			// type returns false.
			switch (entity.Type)
			{
				case (int)EntityType.Unit:
				case (int)EntityType.ExternalPoint:
					return AddPinContainerNode(entity, null, inline);

				case (int)EntityType.PinPoint:
					TreeNode pinNode = CreatePinTreeNode(entity);
					TreeNode parentNode = FindParent(entity);
					parentNode.Nodes.Add(pinNode);
					return true;

				case (int)EntityType.Wire:
					TreeNode wireNode = CreateWireTreeNode(entity);
					TreeNode folder = _folderNodes[EntityType.Wire];
					folder.Nodes.Add(wireNode);
					return true;
			}

			return false;
		}


		/// <summary>
		/// Covers Unit, ExternalPoint, InPage, OutPage, DecoratedUnit and MultiCore. Any other
		/// parent type, including DecoratedInPage and DecoratedOutPage, leaves bResult false.
		/// </summary>
		public bool AddNode(EntityPack parentEntity, List<EntityPack> childEntities, bool inline = false)
		{
			EntityType parentType = (EntityType)parentEntity.Type;
			bool bResult = false;
			switch (parentType)
			{
				case EntityType.Unit:
				case EntityType.ExternalPoint:
				case EntityType.InPage:
				case EntityType.OutPage:
				case EntityType.DecoratedUnit:
					bResult = AddPinContainerNode(parentEntity, childEntities, inline);

					break;

				case EntityType.MultiCore:
					bResult = AddMulticoreNode(parentEntity, childEntities);

					break;
			}

			return bResult;
		}

		/// <summary>
		/// As with AddNode, a one-argument call lands here, and this overload passes inline as
		/// false.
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
		/// Removes the listed child nodes under the parent, as done by RemoveChildNodes.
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

		public Control TreeGui
		{
			get { return _treeView; }
		}

		public bool HoldOnUpdate { get; set; }
	}
}
