using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Manager.Multicore; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;

namespace ProjectSystem
{
  /// <summary>
  /// 'DesignTree' accessible control of interactive tree list.
  /// </summary>
  public class DevxDesignTreeCom : DevxObjectTreeCom, IDesignTree, IObjectTree
  {
    private readonly ICircuitDesign _design;
    private readonly DevxDesignTreeController _controller;
    private readonly CacheProjectManager _cpm;

    /// <summary>
    /// DevxDesignTreeCom Constructor.
    /// </summary>
    /// <param name="design">ICircuitDesign</param>
    /// <param name="imgList">ImageCollection</param>
    /// <param name="cpm">CacheProjectManager</param>
    public DevxDesignTreeCom(ICircuitDesign design, DevExpress.Utils.ImageCollection imgList, CacheProjectManager cpm)
      : base(design.App, imgList, false)
    {
      _design = design;
      _cpm = cpm;
      // The controller is given the same tree list this control draws into, so both work on one
      // set of nodes.
      _controller = new DevxDesignTreeController(design, _treeList);
      _treeList.LocalizeColumnNames(design.App);

      // The tree is filled as soon as it is built, so a new instance already shows the whole
      // design.
      Build();
    }

    /// <summary>
    /// Build tree.
    /// </summary>
    /// <returns>If success, true. Else false.</returns>
    public bool Build()
    {
      // The active module picks the view: only the Logic module gets the logic tree, every other
      // module gets the manufacturing tree.
      if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Logic.ToString())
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

      // The shared entity manager is passed to every lookup below, so logic nodes are resolved
      // against shared entities as well as the design's own.
      var sem = _design.Project.ShareEntityMgrFromMemory;
      // Nodes are added between BeginUnboundLoad and EndUnboundLoad, so the tree list redraws once
      // at the end rather than once per node.
      _treeList.BeginUnboundLoad();
      foreach (var entity in _design.CDocument.EntityConnMgr.Entities.Values)
      {
        var ce = entity as EntityConn;
        if (ce == null)
          continue;

        // A connectivity entity that has no matching EntityPack gets no node.
        var parent = FindQueries.EntityByCvty<EntityPack>(_design, sem, ce);
        if (parent == null)
          continue;

        AddTreeNode(sem, ce, parent);
      }

      // Expand folder nodes.
      foreach (KeyValuePair<EntityType, TreeListNode> node in _folderNodes)
        node.Value.Expanded = true;

      _treeList.EndUnboundLoad();
    }

    private void BuildMfgTree()
    {
      _treeList.BeginUnboundLoad();
      foreach (var entity in _design.CDocument.EntityMgr.Entities.Values)
      {
        var ep = entity as EntityPack;
        if (ep == null)
          continue;

        AddMfgTreeNode(ep);
      }

      // Expand folder nodes.
      foreach (KeyValuePair<EntityType, TreeListNode> node in _folderNodes)
        node.Value.Expanded = true;

      _treeList.EndUnboundLoad();
    }

    /// <summary>
    /// Brings the logic tree in line with the usage manager: ids found in the tree but not in the
    /// design are removed, and ids found in the design but not in the tree are added.
    /// </summary>
    private void UpdateLogicTree()
    {
      // 추가해야 하는 노드의 id 목록
      var newNodes = new Dictionary<string, int>();
      // 삭제해야 하는 노드의 id 목록
      var delNodes = new Dictionary<string, int>();

      var usageMgr = _design.CDocument.UsageMgr;

      // Get all tree nodes.
      var allNodes = AllNodes();
      // Folder nodes are left out of the comparison because their ids never appear in the usage
      // manager and they must never be deleted.
      ExceptFolderNodes(allNodes);

      // 트리에서 삭제될 노드 찾기(usageMgr에 없는 노드들은 모두 삭제)
      foreach (KeyValuePair<string, List<TreeListNode>> pair in allNodes)
      {
        var nodeId = pair.Key;
        var nodes = pair.Value;
        if (usageMgr == null || !usageMgr.Contains(nodeId)) // 트리에 있지만 design에 없는 노드 식별.
          if (!IsFolderNode(nodeId))
            delNodes.Add(nodeId, 0); // id만 추가하기 때문에 value는 아무 의미가 없음(존재하기 때문에 value를 넣어야 한다)
      }

      // 추가해야 할 노드 찾기(트리에 없는 노드들만 추가)
      if (usageMgr != null && usageMgr.Entities.Count != 0)
      {
        // An empty usage manager adds nothing here, but every tree node will still have been
        // marked for deletion above.
        foreach (var pair in usageMgr.Entities)
        {
          if (!allNodes.ContainsKey(pair.Key)) // design에 있지만 트리에 없는 Usage 식별.
            newNodes.Add(pair.Key, 0); // id만 추가하기 때문에 value는 아무 의미가 없음(존재하기 때문에 value를 넣어야 한다)
        }
      }

      // --- 트리를 갱신해야 할 필요가 있을때만 갱신한다 ---
      if (newNodes.Count == 0 && delNodes.Count == 0)
        return;

      // Design의 ShareDataManager에서 ConnManager를 참조한다.
      var sharedConnMgr = _design.Project.ShareConnMgrFromMemory;
      var sharedEntMgr = _design.Project.ShareEntityMgrFromMemory;

      // '스키메틱 심볼 인스턴스'가 추가된 경우 
      // (트리에서는 Net 안에 바로 추가해도 무방하다 : 실질적인 문제가 발생하지 않음)
      foreach (var entId in newNodes.Keys)
      {
        var u = usageMgr.Find<Usage>(entId);
        // 트리(usageMgr)에서는 추가되었으나
        // 디자인(usageConnMgr)에서 아직 추가되지 않은 대상을 검색(답이 없을지라도 패스).
        var cvtyId = u.EntityConnectivityId;
        // A usage whose connectivity entity is not yet in the design is skipped and is picked up
        // by a later refresh.
        var cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(cvtyId);// 실제로 있는지 없는지 여부 체크
        if (cvty == null) // 개체가 없으면 건너뛴다.
          continue;

        // F2로 DesignName 에디팅시 단축키 오인으로 재호출 되는 경우('ClearAll' 하기전에 'Add'가 먼저 호출)
        // LIGHT에서 Shared 값은 디자인 상에서 true 값이므로 지나가게 된다.
        if (sharedEntMgr == null) // Module 색상을 떄문에 체크
          if (cvty.Shared)
            continue;

        // An EntityPack is looked up for the same connectivity entity, so a usage without one is
        // skipped just as in BuildLogicTree.
        var ep = FindQueries.EntityByCvty<EntityPack>(_design, sharedEntMgr, cvty);
        if (ep == null)
          continue;

        // An id that was expanded before is added back expanded, which keeps the user's open
        // branches across a refresh.
        var expanded = _expandeds.ContainsKey(entId);
        var type = this.AddTreeNode(sharedEntMgr, cvty, ep, expanded);

        // Pins are hung directly under their owner's node, but only when the owner is already in
        // the tree; an owner added in this same pass creates its own pins through
        // AddPinContainerNode.
        if (type == EntityType.Pin)
        {
          // 핀이면 이미 트리에 있는 부모 노드 아래에 추가.
          var ownerId = FindQueries.ParentEntityId(_design, ep);
          if (!newNodes.ContainsKey(ownerId))
          {
            var nodes = FindTreeNodes(ownerId);
            // When the owner shows up in several places, only the first match gets the pin.
            if (nodes.Length > 0)
              AddPinTreeNodes(nodes[0], new List<EntityPack> { ep });
          }
        }
      }

      // Step 1. 트리버전:Delete
      List<TreeListNode> removeNodes = GetRemoveNodes(allNodes, delNodes);

      // Deletions run after additions, so a pin added above is attached before any stale sibling
      // nodes are taken out.
      RemoveNodesByRefresh(removeNodes, delNodes);
    }

    /// <summary>
    /// Same comparison as UpdateLogicTree, but checked against the entity manager, and every new
    /// EntityPack is added as a top-level assignment node.
    /// </summary>
    private void UpdateMfgTree()
    {
      // 추가해야 하는 노드의 id 목록
      var newNodes = new Dictionary<string, int>();
      // 삭제해야 하는 노드의 id 목록
      var delNodes = new Dictionary<string, int>();

      var entMgr = _design.CDocument.EntityMgr;

      // Get all tree nodes.
      var allNodes = AllNodes();
      ExceptFolderNodes(allNodes);

      // 트리에서 삭제될 노드 찾기(entMgr에 없는 노드들은 모두 삭제)
      foreach (KeyValuePair<string, List<TreeListNode>> pair in allNodes)
      {
        var nodeId = pair.Key;
        var nodes = pair.Value;
        if (!entMgr.Entities.ContainsKey(nodeId)) // 트리에 있지만 design에 없는 노드 식별.
          if (!IsFolderNode(nodeId))
            delNodes.Add(nodeId, 0); // id만 추가하기 때문에 value는 아무 의미가 없음(존재하기 때문에 value를 넣어야 한다)
      }

      // 추가해야 할 노드 찾기(트리에 없는 노드들만 추가)
      foreach (var pair in entMgr.Entities)
      {
        var entId = pair.Key;
        if (!allNodes.ContainsKey(entId)) // design에 있지만 트리에 없는 개체 식별.
          newNodes.Add(entId, 0); // id만 추가하기 때문에 value는 아무 의미가 없음(존재하기 때문에 value를 넣어야 한다)
      }

      // --- 트리를 갱신해야 할 필요가 있을때만 갱신한다 ---
      if (newNodes.Count == 0 && delNodes.Count == 0)
        return;

      foreach (var entId in newNodes.Keys)
      {
        // This check repeats the one made while collecting new ids, because the entity manager can
        // still change between the two passes.
        if (!_design.CDocument.EntityMgr.Entities.ContainsKey(entId))
          continue;

        var entity = _design.CDocument.EntityMgr.Entities[entId];
        if (entity == null)
          continue;

        // An entity that is not an EntityPack reaches AddMfgTreeNode as null.
        var ep = entity as EntityPack;
        var expanded = _expandeds.ContainsKey(entId);
        var type = this.AddMfgTreeNode(ep, expanded);
      }

      // Step 1. 트리버전:Delete
      List<TreeListNode> removeNodes = GetRemoveNodes(allNodes, delNodes);

      RemoveNodesByRefresh(removeNodes, delNodes);
    }

    /// <summary>
    /// Refresh tree nod
    /// </summary>
    /// <param name="apps">apps</param>
    public void Refresh(Apps apps)
    {
      // Any other Apps value leaves the tree unchanged.
      if (apps == Apps.Logic)
        UpdateLogicTree();

      if (apps == Apps.Mfg)
        UpdateMfgTree();
    }

    private EntityType AddMfgTreeNode(EntityPack entity, bool expanded = false)
    {
      var type = EntityPack.GetRealType(entity);

      //네트웍에서는 최상단의 SYMBOL 개체의 할당자를 보여줘야한다.
      AddAssignByNode(entity, true);
      return type;
    }

    private EntityType AddTreeNode(EntityManager sem, EntityConn cvty, EntityPack entity, bool expanded = false)
    {
      var type = EntityPack.GetRealType(entity);
      // A Module-type entity is always shown as a Module, whatever GetRealType reports, so it
      // becomes a pin container.
      if (entity.Type == (int)EntityType.Module)
        type = EntityType.Module;

      switch (type)
      {
        case EntityType.Node:
        case EntityType.Module:
        case EntityType.Process:
        case EntityType.PartInstance:
        case EntityType.Splice:
        case EntityType.Connector:
        case EntityType.Terminal:
        case EntityType.Ground:
          {
            var childEntities = FindQueries.InDesignChildPinEntities<EntityPack>(_design, sem, cvty);
            // InlineConnector이면 펼친다
            bool inline = BoolQueries.InlineConnector(_design, entity.Id);

            AddPinContainerNode(entity, childEntities, expanded, inline);
          }
          break;
        case EntityType.Net:
          AddNode(entity);
          break;
        case EntityType.Wire:
          // A wire node carries the pin container and pin pairs at both of its ends.
          AddWireNode(WireNode.Gen(entity, FindQueries.PinContainerAndPinPairs<EntityPack, EntityPack>(_design, sem, entity)));

          //트리에 2,3붙인 wire 추가
          var parentEntityId = FindQueries.ParentEntityId(_design, cvty);
          // A wire that belongs to a multicore is also added under each multicore node already in
          // the tree.
          if (!string.IsNullOrEmpty(parentEntityId))
            AddWireOnExistMulticore(parentEntityId, entity);

          break;
        case EntityType.Multicore:
          var childEntities2 = FindQueries.InDesignChildEntities<EntityPack>(_design, sem, cvty);
          AddMulticoreNode(entity, childEntities2, expanded);
          break;
        default:
          break;
      }

      return type;
    }

    #region IDesignTree Interface

    /// <summary>
    /// Get UI Control. This method has DESIGN CONTROLLER's behavior.
    /// </summary>
    public Control TreeGui
    {
      get
      {
        return _treeList;
      }
    }

    /// <summary>
    /// DesignTree 의 SelectionChanged 이벤트에 대한 갱신 to 'windout' block.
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

    #region Tree View

    /// <summary>
    /// Favorite Select.
    /// </summary>
    /// <param name="id">SchemTableId or EntityIds.</param>
    /// <param name="multiAdd">Multi-Picking.</param>
    /// <param name="entityId">EntityId.</param>
    /// <returns>True/False.</returns>
    public bool SelectNodeBySchemId(string id, bool multiAdd, out string entityId)
    {
      entityId = "";
      // The empty value given to entityId first is overwritten by the out parameter of the inner
      // call.
      return SelectTreeNodeBySchemId(_design, id, multiAdd, out entityId);
    }

    /// <summary>
    /// SelectNodeBySchemIds.
    /// </summary>
    /// <param name="ids">Schem Ids. ex)Net ID, AR Assign, TASK Assign ...</param>
    /// <returns>If success, true. else false.</returns>
    public bool SelectNodeBySchemIds(IEnumerable<string> ids)
    {
      return SelectTreeNodesBySchemIds(_design, ids);
    }

    /// <summary>
    /// Internal ID Selection.
    /// </summary>
    /// <param name="id">SchemTableId or EntityIds.</param>
    /// <param name="multiAdd">Multi-Picking.</param>
    /// <returns>True/False.</returns>
    public bool SelectNodeByEntityId(string id, bool multiAdd)
    {
      return base.SelectTreeNodeByEntityId(id, multiAdd);
    }

    /// <summary>
    /// SelectNodeByEntityIds.
    /// </summary>
    /// <param name="ids">Entity Id. ex)Net ID, AR Assign, TASK Assign ...</param>
    /// <returns>If success, true. else false.</returns>
    public bool SelectNodesByEntityIds(IEnumerable<string> ids)
    {
      return SelectTreeNodesByEntityIds(ids);
    }

    /// <summary>
    /// Get selected node ids.
    /// </summary>
    /// <returns>Selected node ids.</returns>
    public List<string> SelectedNodeIds()
    {
      return base.SelectedTreeNodeIds();
    }

    /// <summary>
    ///  UnSelectNodeBySchemId
    /// </summary>
    /// <param name="id">SchemTableId</param>
    /// <returns>If success, entity id. Else null or empty.</returns>
    public string UnSelectNodeBySchemId(string id)
    {
      return UnSelectTreeNodeBySchemId(_design, id);
    }

    /// <summary>
    /// UnSelectNodeByEntityId
    /// </summary>
    /// <param name="id">Entity Id got from Objectmanger</param>
    /// <returns>If success, true. Else false.</returns>
    public bool UnSelectNodeByEntityId(string id)
    {
      return UnSelectTreeNodeByEntityId(id);
    }

    /// <summary>
    /// Selection clear.
    /// </summary>
    /// <returns>If success, true. Else false.</returns>
    public bool ClearSelect()
    {
      return ClearSelectNode();
    }

    #endregion

    #region Internal Model.

    /// <summary>
    /// Add node .
    /// </summary>
    /// <param name="entity">Entity object</param>
    /// <returns>If added, true. Else false.</returns>
    public bool AddNode(EntityPack entity)
    {
      // The bool argument must be passed explicitly; with one argument this overload would call
      // itself.
      return AddNode(entity, false);
    }

    /// <summary>
    /// Add
    /// </summary>
    /// <param name="entity">Entity</param>
    /// <param name="inline">Expanded childs</param>
    /// <returns>If added, true. Else false.</returns>
    public bool AddNode(EntityPack entity, bool inline = false)
    {
      if (entity == null)
        return false;

      var entityType = (EntityType)entity.Type;

      switch (entityType)
      {
        case EntityType.Pin:
          {
            // FindParentTreeNode gives null when the parent pin container is not yet in the tree;
            // the pin is then not added.
            var pn = FindParentTreeNode(entity);
            if (pn == null) return false;
            var pin = CreatePinTreeNode(pn, entity);
            return true;
          }
        case EntityType.PartInstance:
        case EntityType.Node:
          return AddPinContainerNode(entity, null, inline);

        case EntityType.Net:
          // The Net and Wire folder nodes must already exist, otherwise the dictionary lookup
          // throws.
          var folderNet = _folderNodes[EntityType.Net];
          var subNet = CreateNetTreeNode(folderNet, entity);
          return true;

        case EntityType.Wire:
          var folderWire = _folderNodes[EntityType.Wire];
          var subWire = CreateWireTreeNode(folderWire, entity);
          return true;
      }

      return false;
    }

    /// <summary>
    /// Add
    /// </summary>
    public bool AddNode(EntityPack parentEntity, List<EntityPack> childEntities, bool inline = false)
    {
      EntityType type = (EntityType)parentEntity.Type;

      var bAdded = false;
      switch (type)
      {
        case EntityType.PartInstance:
        case EntityType.Node:
        case EntityType.Process:
        case EntityType.Splice:
        case EntityType.Connector:
          bAdded = AddPinContainerNode(parentEntity, childEntities, inline);
          break;

        case EntityType.Multicore:
          bAdded = AddMulticoreNode(parentEntity, childEntities);
          break;
      }
      return bAdded;
    }

    public bool RmvNode(EntityPack entity)
    {
      // Passes false explicitly so the one-argument call goes to the two-argument overload and not
      // back to this one.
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
      return base.AddTreeNode(id, parentNode, childNode, at);
    }

    public bool RmvNode(string id, string parentId, object parentNode, object childNode)
    {
      return base.RmvTreeNode(id, parentId, parentNode, childNode);
    }

    public int NodeIndex(object node)
    {
      return base.TreeNodeIndex(node);
    }

    public string NodeId(object node)
    {
      return base.TreeNodeId(node);
    }

    public string[] NodeIds(object[] nodes)
    {
      return base.TreeNodeIds(nodes);
    }

    public string NodeText(object node)
    {
      return base.TreeNodeText(node);
    }

    public bool ReplaceNodeText(object node, string oldTxt, string repTxt, string description)
    {
      return base.ReplaceTreeNodeText(node, oldTxt, repTxt, description);
    }

    public object ReplacedNode(EntityPack repEntity, object oldNode)
    {
      return ReplaceTreeNode(repEntity, oldNode);
    }
    #endregion

    #endregion

    #region Private

    /// <summary>
    /// Find Parent TreeNodes
    /// </summary>
    /// <param name="ce">EntityPack</param>
    /// <returns>Realtional TreeListNode</returns>
    protected TreeListNode FindParentTreeNode(EntityPack ce)
    {
      var entityType = (EntityType)ce.Type;

      switch (entityType)
      {
        case EntityType.Pin:
          {
            var parentId = FindQueries.ParentEntityId(_design, ce);
            // Only the first tree node of the parent is returned, and null when there is none.
            var nodes = FindTreeNodes(parentId);
            return nodes.Length != 0 ? nodes[0] : null;
          }
      }

      return null;
    }
    #endregion
  }
}
