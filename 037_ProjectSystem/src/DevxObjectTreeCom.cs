/*
 * Maintains a DevExpress tree list that mirrors circuit-design entities. Init creates one
 * top-level folder node per entity type, chosen by the active module, and the Add and Create
 * methods hang entity, pin, wire and multicore nodes beneath those folders, each with an id, a
 * name and a description. Nodes are found by depth-first walks over the tree, or through
 * _addNodeCaches, an entity-id-to-nodes index that is filled while OnAddNodeCache is on.
 * RmvTreeNode stores a RepairNode snapshot under a parent-and-child key before deleting a node,
 * and AddTreeNode replays that snapshot. The Select methods turn schematic ids into entity ids
 * through the design's connection managers and change the tree's selection with
 * HoldOnSelectionChanged set while nodes are added or removed.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Lemonade;
using ZenbeNex;

using DevExpress.XtraTreeList.Nodes;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;

namespace ProjectSystem
{
    /// <summary>
    /// Folder nodes sit at the root and entity nodes hang below them. One entity id can appear on
    /// several nodes, for example a wire under the Wire folder and again under its multicore, which
    /// is why the lookups return lists.
    /// </summary>
    public class DevxObjectTreeCom : INodeCacheTree
    {
        #region Members
        /// <summary>
        /// The tree control this object creates and fills; the constructor must create it before
        /// Init appends folder nodes to it.
        /// </summary>
        protected DevxObjectTree _treeList;
        /// <summary>
        /// Also assigned as the tree's StateImageList, so the image indexes passed to CreateNode
        /// and CreateFolderNode select images from this collection.
        /// </summary>
        protected DevExpress.Utils.ImageCollection _imgList;

        /// <summary>
        /// Maps each entity type to its top-level folder node. Only the types Init registered are
        /// present, so most callers check ContainsKey first, and a type with no folder makes those
        /// Add methods return false.
        /// </summary>
        protected Dictionary<EntityType, TreeListNode> _folderNodes;
        /// <summary>
        /// Used as a set of folder node ids, with every value 0; IsFolderNode and ExceptFolderNodes
        /// use its keys to tell folder nodes from entity nodes.
        /// </summary>
        protected Dictionary<string, int> _folderNodeIds = new Dictionary<string, int>();
        /// <summary>
        /// Snapshots keyed by the parent id followed by the child id, so parent "P1" and child "W7"
        /// give the key "P1W7". RmvTreeNode creates or refreshes them, and AddTreeNode replays them
        /// to put the subtree back.
        /// </summary>
        protected Dictionary<string, RepairNode> _repairNodes = new Dictionary<string, RepairNode>();

        /// <summary>
        /// Entity id to every node created for it while OnAddNodeCache is on. It is null while the
        /// cache is off, because ClearAddNodeCache drops the dictionary.
        /// </summary>
        protected Dictionary<string, List<object>> _addNodeCaches = new Dictionary<string, List<object>>();
        /// <summary>
        /// Ids removed in the current batch while OnRmvNodeCache is on. RmvTreeNode checks it so
        /// that a child whose parent already went in the same batch is not processed again.
        /// </summary>
        protected Dictionary<string, int> _rmvNodeCaches = new Dictionary<string, int>();

        /// <summary>
        /// Set of ids whose nodes were expanded and had children when RemoveNodesByRefresh took
        /// them out. A node removed collapsed or childless is taken back out of the set.
        /// </summary>
        protected Dictionary<string, int> _expandeds = new Dictionary<string, int>();
        /// <summary>
        /// Backing flags for the OnAddNodeCache and OnRmvNodeCache properties.
        /// </summary>
        protected bool _applyAddNodeCache = false;
        protected bool _applyRmvNodeCache = false;

        #endregion

        #region Constructors
        /// <summary>
        /// Creates the tree control, points its state images at imgList and then runs Init.
        /// sharedTree only decides whether the Logic module gets a Splice folder.
        /// </summary>
        public DevxObjectTreeCom(IApp app, DevExpress.Utils.ImageCollection imgList, bool sharedTree)
        {
            _imgList = imgList;
            _addNodeCaches = new Dictionary<string, List<object>>();

            _folderNodes = new Dictionary<EntityType, TreeListNode>();
            _treeList = new DevxObjectTree();
            _treeList.StateImageList = imgList;

            Init(app, sharedTree);
        }

        /// <summary>
        /// Creates the folder nodes for the active module. Logic gets a fixed list of folders with
        /// written-out ids such as "ElectricDevice". CableEditor uses each entity type's enum name
        /// as the folder id. Any other module gets no folders, which leaves _folderNodes and
        /// _folderNodeIds empty.
        /// </summary>
        protected void Init(IApp app, bool sharedTree)
        {
            _treeList.Dock = System.Windows.Forms.DockStyle.Fill;

            //  item names depend on the active module
            var captions = app.Localizer;
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Logic.ToString())
            {
                // folder name
                string devicesFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.DevicesFolder);
                string edevicesFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.ElectricalDevicesFolder);
                string connectorsFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.ConnectorsFolder);
                string inlinesFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.InlinesFolder);
                string netFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.NetsFolder);
                string spliceFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.SplicesFolder);
                string wireFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.WiresFolder);
                string multicoreFolderName = captions.GetCaption(global::LocalizationPackage.MenuStrings.MulticoreFolder);

                //  folder nodes
                _folderNodes.Add(EntityType.Device, CreateFolderNode(new object[] { "Device", devicesFolderName }, 0));
                _folderNodes.Add(EntityType.ElectricalDevice, CreateFolderNode(new object[] { "ElectricDevice", edevicesFolderName }, 0));
                _folderNodes.Add(EntityType.Connector, CreateFolderNode(new object[] { "Connector", connectorsFolderName }, 0));
                _folderNodes.Add(EntityType.Inline, CreateFolderNode(new object[] { "Inline", inlinesFolderName }, 0));
                _folderNodes.Add(EntityType.Net, CreateFolderNode(new object[] { "Net", netFolderName }, 0));
                _folderNodes.Add(EntityType.Wire, CreateFolderNode(new object[] { "Wire", wireFolderName }, 0));
                _folderNodes.Add(EntityType.Multicore, CreateFolderNode(new object[] { "Multicore", multicoreFolderName }, 0));
                // A shared tree has no Splice folder, so Clip and Relay containers, which
                // AddPinContainerNode files under Splice, are not added there.
                if (!sharedTree) _folderNodes.Add(EntityType.Splice, CreateFolderNode(new object[] { "Splice", spliceFolderName }, 0));

                // These keys repeat the first value of each folder node created above, so
                // IsFolderNode recognises exactly those folders; a new folder needs an entry in
                // both lists.
                _folderNodeIds = new Dictionary<string, int>();
                _folderNodeIds.Add("Device", 0);
                _folderNodeIds.Add("ElectricDevice", 0);
                _folderNodeIds.Add("Connector", 0);
                _folderNodeIds.Add("Inline", 0);
                _folderNodeIds.Add("Net", 0);
                _folderNodeIds.Add("Wire", 0);
                _folderNodeIds.Add("Multicore", 0);
                if (!sharedTree) _folderNodeIds.Add("Splice", 0);
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.CableEditor.ToString())
            {
                _folderNodeIds = new Dictionary<string, int>();

                //  folder name dictionary
                var rootNodes = new Dictionary<EntityType, string>
                {
                    { EntityType.CableObject, captions.GetCaption(global::LocalizationPackage.MenuStrings.ConnectorsFolder) },
                    { EntityType.Bundle, captions.GetCaption(global::LocalizationPackage.MenuStrings.BundlesFolder) },
                    { EntityType.Harness, captions.GetCaption(global::LocalizationPackage.MenuStrings.HarnessesFolder) },
                    { EntityType.Hcv, captions.GetCaption(global::LocalizationPackage.MenuStrings.HcvsFolder) },
                    { EntityType.WBranch, captions.GetCaption(global::LocalizationPackage.MenuStrings.WBranchesFolder) },
                    { EntityType.Cable, captions.GetCaption(global::LocalizationPackage.MenuStrings.CablesFolder) },
                    { EntityType.StpTag, captions.GetCaption(global::LocalizationPackage.MenuStrings.STPTag) },
                    { EntityType.BubbleText, captions.GetCaption(global::LocalizationPackage.MenuStrings.MemoFolder) },
                    { EntityType.WireMemo, captions.GetCaption(global::LocalizationPackage.MenuStrings.WireMemoFolder) },
                    { EntityType.WireCircuit, captions.GetCaption(global::LocalizationPackage.MenuStrings.WireCircuitFolder) }
                };

                //  cable object부터 무조건 반드시 순서대로 와야한다(중요).
                foreach (var kvp in rootNodes)
                {
                    var et = kvp.Key;
                    var name = kvp.Value;
                    // In this branch the folder node's first value and its _folderNodeIds key are
                    // the same string, the enum name.
                    var nodeId = et.ToString();

                    // Folders are appended at the root in loop order, and that is the order in
                    // which they appear in the tree.
                    _folderNodes.Add(et, CreateFolderNode(new object[] { nodeId, name }, 0));
                    _folderNodeIds.Add(nodeId, 0);
                }
            }
        }
        #endregion
        #region Common Node Functions
        #region Sort Functions
        /// <summary>
        /// Sort comparer that puts deeper nodes first. A level-3 node compared with a level-1 node
        /// returns -1, so GetRemoveNodes hands RemoveNodesByRefresh children before their
        /// ancestors. Nodes at equal level get no defined order, because List.Sort is not stable.
        /// </summary>
        protected int CompareTreeNode(TreeListNode n1, TreeListNode n2)
        {
            if (n1.Level > n2.Level) return -1;
            else if (n1.Level < n2.Level) return 1;
            else return 0;
        }
        #endregion
        #region Base Functions
        /// <summary>
        /// Checks the id against the folder ids that Init registered.
        /// </summary>
        protected bool IsFolderNode(string nodeId)
        {
            return _folderNodeIds.ContainsKey(nodeId);
        }

        /// <summary>
        /// Empties the tree's selection and always returns true.
        /// </summary>
        protected bool ClearSelectNode()
        {
            var sels = _treeList.Selection;
            sels.Clear();
            return true;
        }
        #endregion
        #region Remove Node
        protected bool RemoveNode(EntityPack entity, bool inline = false)
        {
            // Delegates to RemoveNodeFromRoot, which searches the whole tree rather than one
            // folder.
            return RemoveNodeFromRoot(entity);
        }

        // inline device/non-inline은 cables 폴더에 위치하므로 루트에서 찾아야 함
        protected bool RemoveNodeFromRoot(EntityPack entity)
        {
            // A null entity returns false. Otherwise the method returns true even when no node
            // matched.
            if (null == entity) return false;
            EntityType p_type = (EntityType)entity.Type;

            // Collects the nodes with this id under every root folder, because the same entity may
            // be listed in more than one place.
            List<TreeListNode> findedNodes = FindNodesFromRoot(entity.Id);
            int nCounts = findedNodes.Count;
            for (int i = 0; i < nCounts; i++)
            {
                TreeListNode findTreeNode = findedNodes[i];
                TreeListNode parnetNode = findTreeNode.ParentNode;
                // A root-level match has no parent and stays in the tree.
                if (null != parnetNode)
                {
                    parnetNode.Nodes.Remove(findTreeNode);
                }

                // When a multicore is removed, the wires shown under it are also removed from the
                // Wire folder. Each child's id is searched below that folder and every match is
                // detached. The detached multicore node still holds its children, so the loop can
                // read them. This branch needs a Wire folder, which only the Logic module creates,
                // because the dictionary indexer throws when the key is absent.
                if (EntityType.Multicore == p_type)
                {
                    TreeListNode wireNode = _folderNodes[EntityType.Wire];
                    List<TreeListNode> rmvWireNodes = new List<TreeListNode>();
                    foreach (object obj in findTreeNode.Nodes)
                    {
                        string wireId = TreeNodeId(obj);
                        List<TreeListNode> wires = FindNodesFromNode(wireNode, wireId);
                        rmvWireNodes.AddRange(wires);
                    }
                    // Matches are collected first and removed afterwards, so the Wire folder's
                    // collection is not changed while it is being searched.
                    foreach (TreeListNode rmvWire in rmvWireNodes)
                    {
                        wireNode.Nodes.Remove(rmvWire);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Removes from one parent node the direct children whose ids are in childEntities. The
        /// parent is searched only under the folder for its own type and must match exactly one
        /// node. Null input, an empty list or an ambiguous parent returns false and leaves the tree
        /// unchanged.
        /// </summary>
        protected bool RemoveChildNodes(EntityPack parentEntity, List<EntityPack> childEntities)
        {
            if (null == parentEntity) return false;
            if (null == childEntities) return false;
            if (0 == childEntities.Count) return false;
            EntityType p_type = (EntityType)parentEntity.Type;

            if (!_folderNodes.ContainsKey(p_type)) return false;
            TreeListNode folderNode = _folderNodes[p_type];
            List<TreeListNode> findNodes = FindNodesFromNode(folderNode, parentEntity.Id);
            if ((0 == findNodes.Count) || (findNodes.Count > 1)) return false;
            TreeListNode parentNode = findNodes[0];

            // ChildNodes builds an id set with Dictionary.Add, so childEntities must not repeat an
            // id.
            List<TreeListNode> childNodes = ChildNodes(parentNode, childEntities);
            foreach (TreeListNode node in childNodes)
            {
                parentNode.Nodes.Remove(node);
            }
            return true;
        }
        #endregion
        #region Add Node
        /// <summary>
        /// Ensures a multicore node exists under the Multicore folder and attaches the given wires
        /// to it. An existing node is reused (the first match if there are several); otherwise a
        /// new node is created and cached. Wires that are already direct children are skipped, so a
        /// second call with the same wires adds nothing. wireEntities must not be null.
        /// </summary>
        protected bool AddMulticoreNode(EntityPack multicoreEntity, List<EntityPack> wireEntities, bool expanded = false)
        {
            if (null == multicoreEntity) return false;
            EntityType mulType = (EntityType)multicoreEntity.Type;

            if (!_folderNodes.ContainsKey(mulType)) return false;
            TreeListNode folderNode = _folderNodes[mulType];
            List<TreeListNode> findNodes = FindNodesFromNode(folderNode, multicoreEntity.Id);
            TreeListNode treeNode = null;
            //  만약 커넥션은 아니지만 액터치에 의해 양쪽 멀티코어가 합쳐지는 경우에는 찾은 멀티코어에 와이어들을 붙여야 함(RND_277)
            if (findNodes.Count == 0)
            {
                //  multicore node를 찾지 못했으면 생성
                treeNode = CreateMulticoreNode(folderNode, multicoreEntity);
                AddNodeCache(multicoreEntity.Id, treeNode);
            }
            else
            {
                treeNode = findNodes[0];
            }

            foreach (EntityPack childWire in wireEntities)
            {
                if (true == Contains(treeNode, childWire.Id)) continue;

                TreeListNode childNode = CreateWireTreeNode(treeNode, childWire);
                AddNodeCache(childWire.Id, childNode);
            }
            // Sets the expanded state of a found node as well as a new one, overriding its current
            // state.
            treeNode.Expanded = expanded;
            return true;
        }

        /// <summary>
        // 멀티코어 와이어를 업데이트 하기 위한 함수
        // 기존에 있는 멀티코어(m)에 새로운 와이어(w)를 추가
        /// </summary>
        /// <param name="multicoreId"></param>
        /// <param name="wire"></param>
        /// <returns></returns>
        protected bool AddWireOnExistMulticore(string multicoreId, EntityPack wire)
        {
            // Unlike AddMulticoreNode, this method never creates the multicore. It returns false
            // for an empty id or null wire, a missing Multicore folder or node, or a wire that is
            // already a direct child. Otherwise it appends one wire node and caches it.
            if (string.IsNullOrEmpty(multicoreId) || null == wire) return false;

            if (!_folderNodes.ContainsKey(EntityType.Multicore)) return false;
            TreeListNode folderNode = _folderNodes[EntityType.Multicore];

            List<TreeListNode> findNodes = FindNodesFromNode(folderNode, multicoreId);
            if (null == findNodes || findNodes.Count == 0) return false;
            TreeListNode multicoreNode = findNodes[0];

            if (true == Contains(multicoreNode, wire.Id)) return false;

            var wireNode = CreateWireTreeNode(multicoreNode, wire);
            AddNodeCache(wire.Id, wireNode);
            return true;
        }

        /// <summary>
        /// Finds or creates the container node for ep under the folder of the type
        /// EntityPack.GetRealType returns, without adding pins, then sets its expanded state. A
        /// null entity or a type with no folder returns false.
        /// </summary>
        protected bool AddAssignByNode(EntityPack ep, bool expanded)
        {
            if (null == ep) return false;

            EntityType p_type = EntityPack.GetRealType(ep);

            if (!_folderNodes.ContainsKey(p_type)) return false;
            TreeListNode rootNode = _folderNodes[p_type];

            Pair<TreeListNode, bool> res = CreateOrFindPinContainerTreeNode(rootNode, ep, (int)p_type);
            TreeListNode addNode = res.FirstItem;
            addNode.Expanded = expanded;

            return true;
        }

        /// <summary>
        /// Adds a pin container and its pins. Type code 2001 is filed as ElectricalDevice.
        /// RealInline and VInline go to the Inline folder when inline is true and to Connector
        /// otherwise. Clip and Relay go to Splice. For example, a VInline with inline false lands
        /// under Connector, but p_type, not the folder type, is passed on, so the node's image and
        /// Tag follow the entity's own type.
        /// </summary>
        protected bool AddPinContainerNode(EntityPack parentEntity, List<EntityPack> childEntities, bool expanded, bool inline = false)
        {
            if (null == parentEntity) return false;

            EntityType p_type = EntityPack.GetRealType(parentEntity);
            if (2001 == parentEntity.Type) p_type = EntityType.ElectricalDevice;

            EntityType GetRealType = p_type;
            if (EntityType.RealInline == p_type || EntityType.VInline == p_type) //  inline types for inline behavior
            {
                if (inline)
                    GetRealType = EntityType.Inline;
                else
                    GetRealType = EntityType.Connector;
            }

            if (EntityType.Clip == p_type || EntityType.Relay == p_type)
                GetRealType = EntityType.Splice;

            // Returns false when the chosen folder does not exist, for example Splice in a shared
            // Logic tree, or Connector under CableEditor.
            if (!_folderNodes.ContainsKey(GetRealType)) return false;
            TreeListNode rootNode = _folderNodes[GetRealType];
            Pair<TreeListNode, bool> res = CreateOrFindPinContainerTreeNode(rootNode, parentEntity, (int)p_type);
            TreeListNode addParentNode = res.FirstItem;

            // Pins are appended whether the container was just created or already existed;
            // AddPinTreeNodes does not look for children with the same id.
            AddPinTreeNodes(addParentNode, childEntities);
            addParentNode.Expanded = expanded;
            return true;
        }

        /// <summary>
        /// Appends and caches one pin node per entity, in Name order using the default string
        /// comparison. A null parent, a null list or an empty list does nothing.
        /// </summary>
        protected void AddPinTreeNodes(TreeListNode parentNode, List<EntityPack> pins)
        {
            if (null == parentNode) return;
            if (null == pins) return;
            if (0 == pins.Count) return;

            // '/'로 시작하는 device 이름 때문에 정렬해서 넣음
            var sortedPins = pins.OrderBy(p => p.Name);

            foreach (EntityPack childPin in sortedPins)
            {
                TreeListNode childNode = CreatePinTreeNode(parentNode, childPin);
                AddNodeCache(childPin.Id, childNode);
            }
        }

        /// <summary>
        /// Makes sure the wire has a node below the Wire folder, searching recursively under it. If
        /// a node is found, its name and description values are refreshed only when the wire is a
        /// WireEntity; otherwise nothing changes. If no node is found, one is created directly
        /// under the folder and cached. Needs the Wire folder and a non-null wn.Wire, and always
        /// returns true for non-null input.
        /// </summary>
        protected bool AddWireTreeNode(WireNode wn)
        {
            if (null == wn) return false;

            TreeListNode parentNode = null;

            TreeListNode wireFolderNode = _folderNodes[EntityType.Wire];
            List<TreeListNode> findNodes = FindNodesFromNode(wireFolderNode, wn.Wire.Id);
            if (findNodes.Count > 0)
            {
                if (wn.Wire is WireEntity)
                {
                    // Indexes 1 and 2 are the name and description values, following the { id,
                    // name, description } order used by CreateNode.
                    findNodes[0][1] = wn.Wire.Name;
                    findNodes[0][2] = wn.Wire.Description;
                }
                parentNode = findNodes[0];
            }
            else
            {
                parentNode = CreateWireTreeNode(wireFolderNode, wn.Wire);
                AddNodeCache(wn.Wire.Id, parentNode);
            }

            return true;
        }
        #endregion
        #region Create Node
        /// <summary>
        /// Creates a container node for type code cet and picks its image index from the code:
        /// 2000–2001 get 1, -8000, 3000 and 3002 get 2, 3003 gets 3, 4000–4002 get 4, and the
        /// listed negative codes get -1. Any other code creates nothing and returns null, so
        /// callers can receive null.
        /// </summary>
        protected TreeListNode CreatePinContainerTreeNode(TreeListNode parentNode, EntityPack ce, int cet)
        {
            TreeListNode addNode = null;

            switch (cet)
            {
                case 2000:
                case 2001:
                    addNode = CreateNode(parentNode, ce, 1);
                    break;
                case -8000:
                case 3000:
                case 3002:
                    addNode = CreateNode(parentNode, ce, 2);
                    break;
                case 3003:
                    addNode = CreateNode(parentNode, ce, 3);
                    break;
                case 4000:
                case 4001:
                case 4002:
                    addNode = CreateNode(parentNode, ce, 4);
                    break;
                case -9000:
                case -8999:
                case -8998:
                case -8997:
                case -8996:
                case -8995:
                case -7999:
                case -7998:
                case -7997:
                case -7996:
                case -7995:
                case -6000:
                    addNode = CreateNode(parentNode, ce, -1);
                    break;
                default:
                    return null;
            }
            // Tag holds the int code passed in. For AddPinContainerNode that is the adjusted type,
            // not the folder's type.
            addNode.Tag = cet;
            AddNodeCache(ce.Id, addNode);

            return addNode;
        }

        /// <summary>
        /// Pin nodes use image index 5. The overload below then overwrites the displayed name and
        /// description through SetText.
        /// </summary>
        protected TreeListNode CreatePinTreeNode(TreeListNode parentNode, EntityPack ce)
        {
            return CreateNode(parentNode, ce, 5);
        }

        protected TreeListNode CreatePinTreeNode(TreeListNode parentNode, EntityPack ce, string reName, string description)
        {
            TreeListNode addNode = CreateNode(parentNode, ce, 5);
            _treeList.SetText(addNode, reName, description);
            return addNode;
        }

        /// <summary>
        /// Image indexes by node kind: nets use 8, wires 6 and multicores 7.
        /// </summary>
        protected TreeListNode CreateNetTreeNode(TreeListNode parentNode, EntityPack ce)
        {
            return CreateNode(parentNode, ce, 8);
        }

        protected TreeListNode CreateWireTreeNode(TreeListNode parentNode, EntityPack ce)
        {
            return CreateNode(parentNode, ce, 6);
        }
        protected TreeListNode CreateMulticoreNode(TreeListNode parentNode, EntityPack ce)
        {
            return CreateNode(parentNode, ce, 7);
        }
        /// <summary>
        /// AppendNode with a null parent adds the folder at the root of the tree. Its Tag is
        /// EntityType.Unknown, while entity nodes carry an int type code.
        /// </summary>
        protected TreeListNode CreateFolderNode(object[] nodeObj, int imgIdx)
        {
            TreeListNode node = _treeList.AppendNode(nodeObj, null);
            node.SelectImageIndex = imgIdx;
            node.StateImageIndex = imgIdx;
            node.Tag = EntityType.Unknown;
            return node;
        }
        /// <summary>
        /// Adds a child below parentNode with the values { id, name, description } and uses imgIdx
        /// as both the selected image and the state image. parentNode must not be null.
        /// </summary>
        protected TreeListNode CreateNode(TreeListNode parentNode, EntityPack ce, int imgIdx)
        {
            string name = ce.Name;
            int type = ce.Type;
            TreeListNode node = parentNode.Nodes.Add(new object[] { ce.Id, name, ce.Description });
            node.SelectImageIndex = imgIdx;
            node.StateImageIndex = imgIdx;
            if (null != ce) node.Tag = type;
            return node;
        }
        #endregion
        #region Refresh Tree
        /// <summary>
        /// Gathers the nodes for each id in rmvEntities from a map built by AllNodes, then sorts
        /// them deepest first. Each id must be a key of allNodes, because the indexer throws for an
        /// id that has no node.
        /// </summary>
        protected List<TreeListNode> GetRemoveNodes(Dictionary<string, List<TreeListNode>> allNodes, Dictionary<string, int> rmvEntities)
        {
            List<TreeListNode> rmvNodes = new List<TreeListNode>();
            foreach (string id in rmvEntities.Keys)
            {
                rmvNodes.AddRange(allNodes[id]);
            }
            rmvNodes.Sort(CompareTreeNode);
            return rmvNodes;
        }

        /// <summary>
        /// Detaches nodes that GetRemoveNodes has ordered deepest first. Root nodes, which have no
        /// parent, are skipped. A node whose parent is also being removed is skipped too, because
        /// it leaves with that parent and its subtree stays whole. Each node's expanded state is
        /// written to _expandeds before it is detached. The selection is cleared once, up front,
        /// when there is anything to remove.
        /// </summary>
        protected void RemoveNodesByRefresh(List<TreeListNode> rmvNodes, Dictionary<string, int> rmvEntities)
        {
            if (rmvNodes.Count > 0) _treeList.Selection.Clear();
            foreach (TreeListNode node in rmvNodes)
            {
                TreeListNode parentNode = node.ParentNode;
                if (null == parentNode) continue;

                string parentId = TreeNodeId(parentNode);
                if (rmvEntities.ContainsKey(parentId)) continue;

                string nodeId = TreeNodeId(node);
                if (node.Expanded && node.HasChildren)
                {
                    if (!_expandeds.ContainsKey(nodeId)) _expandeds.Add(nodeId, 0);
                }
                else
                {
                    if (_expandeds.ContainsKey(nodeId)) _expandeds.Remove(nodeId);
                }
                parentNode.Nodes.Remove(node);
            }
        }
        #endregion
        #region Multicore <-> Wire
        /// <summary>
        /// Returns the first node with ce's id below rootNode, paired with false, or a newly
        /// created container paired with true. The created node is null when
        /// CreatePinContainerTreeNode does not know cet.
        /// </summary>
        protected Pair<TreeListNode, bool> CreateOrFindPinContainerTreeNode(TreeListNode rootNode, EntityPack ce, int cet)
        {
            List<TreeListNode> findNodes = FindNodesFromNode(rootNode, ce.Id);
            if (null == findNodes)
            {
                return new Pair<TreeListNode, bool>(CreatePinContainerTreeNode(rootNode, ce, cet), true);
            }
            else
            {
                if (0 == findNodes.Count)
                    return new Pair<TreeListNode, bool>(CreatePinContainerTreeNode(rootNode, ce, cet), true);
                else return new Pair<TreeListNode, bool>(findNodes[0], false);
            }
        }
        #endregion
        #region Schematics Node Interface
        protected TreeListNode[] FindTreeNodes(string id)
        {
            // Array form of a whole-tree search, empty when nothing matches.
            return FindNodesFromRoot(id).ToArray();
        }

        protected object[] FindTreeObjNodes(string id)
        {
            // With the add cache on, the answer comes from _addNodeCaches, which holds only nodes
            // cached since the cache was enabled or built, and an unknown id returns null.
            // Otherwise the whole tree is walked and the array may be empty, so callers must
            // handle both null and an empty array.
            if (OnAddNodeCache) return FindTreeObjNodesFromCache(id);
            else
            {
                TreeListNode[] nodes = FindTreeNodes(id);
                int cnt = nodes.Length;
                object[] objNodes = new object[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    objNodes[i] = nodes[i];
                }
                return objNodes;
            }
        }

        protected object[] FindTreeObjNodesFromCache(string id)
        {
            if (_addNodeCaches.ContainsKey(id))
            {
                return _addNodeCaches[id].ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Clones each node one to one. Every element must be a TreeListNode.
        /// </summary>
        protected object[] CloneTreeNodes(object[] nodes)
        {
            int cnt = nodes.Length;
            object[] newNodes = new object[cnt];
            for (int i = 0; i < cnt; i++)
            {
                TreeListNode node = nodes[i] as TreeListNode;
                newNodes[i] = node.Clone();
            }
            return newNodes;
        }

        protected object ParentTreeNode(object node)
        {
            // Returns the node's parent, or null for a root-level node.
            TreeListNode objNode = node as TreeListNode;
            return objNode.ParentNode;
        }

        /// <summary>
        /// Restores a subtree that RmvTreeNode saved: the key is the parent's id followed by id,
        /// and the stored RepairNode is replayed under that parent. An exception while reading the
        /// parent id, or an empty parent id, returns false. The key must exist: Debug.Assert
        /// reports a missing key only in debug builds, and the dictionary indexer throws when it is
        /// absent.
        /// </summary>
        protected bool AddTreeNode(string id, object parentNode, object childNode, int at)
        {
            TreeListNode oParentNode = parentNode as TreeListNode;
            TreeListNode oChildNode = childNode as TreeListNode;
            string parentId = "";
            try
            {
                parentId = _treeList.GetId(oParentNode);
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return false;
            }

            if (string.IsNullOrEmpty(parentId)) return false;

            string key = parentId + id;

            Debug.Assert(_repairNodes.ContainsKey(key));

            RepairNode.Repair(_treeList, oParentNode, _repairNodes[key]);
            return true;
        }

        protected bool RmvTreeNode(string id, string existParentId, object parentNode, object childNode)
        {
            // During a remove batch, a child whose parent was already removed in that batch is
            // skipped. Otherwise its id is recorded, and any add-cache entry for it is dropped so
            // later cache lookups do not return the deleted node.
            if (OnRmvNodeCache && _rmvNodeCaches.ContainsKey(existParentId)) return false;

            if (OnRmvNodeCache && !_rmvNodeCaches.ContainsKey(id)) _rmvNodeCaches.Add(id, 0);
            if (OnAddNodeCache && _addNodeCaches.ContainsKey(id)) _addNodeCaches.Remove(id);

            TreeListNode oParentNode = parentNode as TreeListNode;
            TreeListNode oChildNode = childNode as TreeListNode;

            // existParentId is only the starting value. The id read from parentNode replaces it,
            // and an exception while reading that id returns false.
            string parentId = existParentId;
            try
            {
                parentId = _treeList.GetId(oParentNode);
            }
            catch (System.Exception ex)
            {
                Debug.WriteLine("RmvTreeNode() Error" + ex.Message);
                return false;
            }

            if (string.IsNullOrEmpty(parentId)) return false;
            string key = parentId + id;
            TreeListNode rmvNode = null;
            // If the key is known, a snapshot already exists: the current node is looked up below
            // the parent, the snapshot's data is refreshed from it, and that node is deleted. If
            // the key is new, a snapshot of the whole child subtree is built and stored before
            // childNode is deleted.
            if (_repairNodes.ContainsKey(key))
            {
                List<TreeListNode> find = FindNodesFromNode(oParentNode, id);
                if (find.Count == 0)
                {
                    return false;
                }
                Debug.Assert(find.Count == 1);
                RepairNode.UpdateData(_treeList, find[0], _repairNodes[key]);
                rmvNode = find[0];
            }
            else
            {
                RepairNode repairNode = RepairNode.RecursiveCreate(_treeList, oChildNode);
                _repairNodes.Add(key, repairNode);
                rmvNode = oChildNode;
            }

            // DeleteNode can change the selection. If the removed node was the only selected node,
            // the selection is cleared afterwards. If nothing was selected before and something is
            // selected after, that selection is cleared as well, so deleting does not start a
            // selection that was not there.
            if (null != rmvNode)
            {
                bool selection = false;
                var selCnt = _treeList.Selection.Count;
                if (1 == _treeList.Selection.Count && _treeList.Selection.Contains(rmvNode)) selection = true;
                _treeList.DeleteNode(rmvNode);
                if (selection) _treeList.Selection.Clear();
                if (0 == selCnt && 0 < _treeList.Selection.Count) _treeList.Selection.Clear();
            }

            return true;
        }

        protected int TreeNodeIndex(object node)
        {
            // Position among the parent's children, or -1 for a root-level node.
            int index = -1;

            TreeListNode objNode = node as TreeListNode;
            TreeListNode parentNode = objNode.ParentNode;
            if (null != parentNode) index = parentNode.Nodes.IndexOf(objNode);

            return index;
        }

        protected string TreeNodeId(object node)
        {
            // Every id read in this class goes through _treeList.GetId.
            return _treeList.GetId(node);
        }

        protected string[] TreeNodeIds(object[] nodes)
        {
            // Returns the ids in the same order as the given nodes.
            int cnt = nodes.Length;
            string[] ids = new string[cnt];

            for (int i = 0; i < cnt; i++)
            {
                string oId = TreeNodeId(nodes[i]);
                ids[i] = oId;
            }

            return ids;
        }

        protected string TreeNodeText(object node)
        {
            return _treeList.GetText(node);

        }

        protected bool ReplaceTreeNodeText(object node, string oldTxt, string repTxt, string description)
        {
            // Writes repTxt and description into the node, and always returns true.
            if (string.IsNullOrEmpty(oldTxt)) oldTxt = "default";

            _treeList.SetText(node, repTxt, description);

            return true;
        }

        protected object ReplaceTreeNode(EntityPack repEntity, object oldNode)
        {
            // Builds a copy of oldNode that stands for repEntity. Id, name and description are
            // replaced, Tag becomes the EntityType value rather than an int as in CreateNode, and
            // the copy's children are replaced by clones of oldNode's direct children.
            TreeListNode olTreeNode = oldNode as TreeListNode;
            List<TreeListNode> childNodes = CloneChildNodes(olTreeNode);

            var newNod = olTreeNode.Clone();
            var newTreeNode = newNod as TreeListNode;
            _treeList.SetId(newNod, repEntity.Id);
            _treeList.SetText(newNod, repEntity.Name, repEntity.Description);

            newTreeNode.Tag = (EntityType)repEntity.Type;

            newTreeNode.Nodes.Clear();
            foreach (TreeListNode child in childNodes)
            {
                newTreeNode.Nodes.Add(child);
            }

            return newNod;
        }
        protected List<TreeListNode> CloneChildNodes(TreeListNode node)
        {
            // Clones only the direct children.
            List<TreeListNode> childNodes = new List<TreeListNode>();
            foreach (object childNode in node.Nodes)
            {
                TreeListNode ttn = childNode as TreeListNode;
                childNodes.Add((TreeListNode)((TreeListNode)childNode).Clone());
            }
            return childNodes;
        }
        protected List<TreeListNode> ChildNodes(TreeListNode parentNode, List<EntityPack> childEntities)
        {
            // Returns the direct children of parentNode whose ids are among childEntities' ids;
            // deeper descendants are not searched. A repeated entity id makes Dictionary.Add
            // throw.
            List<TreeListNode> removeNodes = new List<TreeListNode>();
            Dictionary<string, int> entityIds = new Dictionary<string, int>();
            foreach (EntityPack childEntity in childEntities)
            {
                entityIds.Add(childEntity.Id, 0);
            }

            foreach (object childNode in parentNode.Nodes)
            {
                TreeListNode ttn = childNode as TreeListNode;
                string childId = _treeList.GetId(childNode);
                if (entityIds.ContainsKey(childId)) removeNodes.Add(ttn);
            }

            return removeNodes;
        }
        #endregion

        protected List<TreeListNode> FindNodesFromNode(TreeListNode node, string findId)
        {
            // Depth-first search that starts at node itself, so node is returned when it has
            // findId. Always returns a list, empty when nothing matches.
            List<TreeListNode> addNodes = new List<TreeListNode>();
            AddFindNode(findId, node, addNodes);
            return addNodes;
        }
        protected List<TreeListNode> FindNodesFromRoot(string id)
        {
            // Searches every root node and all its descendants, returning matches folder by folder
            // in tree order.
            List<TreeListNode> addNodes = new List<TreeListNode>();
            foreach (object treeNode in _treeList.Nodes)
            {
                TreeListNode ttn = treeNode as TreeListNode;
                AddFindNode(id, ttn, addNodes);
            }
            return addNodes;
        }

        protected void AddFindNode(string id, TreeListNode node, List<TreeListNode> addNodes)
        {
            // Pre-order walk: a node is added before its descendants, and a null node ends that
            // branch.
            if (null == node) return;

            string nodeId = _treeList.GetId(node);
            if (nodeId.Equals(id)) addNodes.Add(node);

            foreach (object childNode in node.Nodes)
            {
                TreeListNode ttn = childNode as TreeListNode;
                AddFindNode(id, ttn, addNodes);
            }
        }

        protected Dictionary<string, List<TreeListNode>> AllNodes()
        {
            // Indexes the whole tree in one pass as id to all nodes with that id. Folder ids are
            // included unless ExceptFolderNodes is applied. SelectTreeNodesBySchemIds uses this so
            // that each lookup does not need a full walk.
            Dictionary<string, List<TreeListNode>> allNodes = new Dictionary<string, List<TreeListNode>>();
            foreach (object treeNode in _treeList.Nodes)
            {
                TreeListNode ttn = treeNode as TreeListNode;
                AddNodes(ttn, allNodes);
            }
            return allNodes;
        }
        protected void ExceptFolderNodes(Dictionary<string, List<TreeListNode>> allNodes)
        {
            // Strips folder ids from a map built by AllNodes, leaving only entity nodes.
            foreach (string key in _folderNodeIds.Keys)
            {
                if (allNodes.ContainsKey(key)) allNodes.Remove(key);
            }
        }
        protected void AddNodes(TreeListNode node, Dictionary<string, List<TreeListNode>> nodes)
        {
            string nodeId = _treeList.GetId(node);
            if (!nodes.ContainsKey(nodeId)) nodes.Add(nodeId, new List<TreeListNode>());
            nodes[nodeId].Add(node);
            foreach (object childNode in node.Nodes)
            {
                TreeListNode ttn = childNode as TreeListNode;
                AddNodes(ttn, nodes);
            }
        }

        protected Dictionary<string, List<object>> AllObjNodes()
        {
            // Same walk as AllNodes, but with object-typed lists for the add cache; BuildNodeCache
            // uses it.
            Dictionary<string, List<object>> allNodes = new Dictionary<string, List<object>>();
            foreach (object treeNode in _treeList.Nodes)
            {
                TreeListNode ttn = treeNode as TreeListNode;
                AddObjNodes(ttn, allNodes);
            }
            return allNodes;
        }
        protected void AddObjNodes(TreeListNode node, Dictionary<string, List<object>> nodes)
        {
            string nodeId = _treeList.GetId(node);
            if (!nodes.ContainsKey(nodeId)) nodes.Add(nodeId, new List<object>());
            nodes[nodeId].Add(node);
            foreach (object childNode in node.Nodes)
            {
                TreeListNode ttn = childNode as TreeListNode;
                AddObjNodes(ttn, nodes);
            }
        }

        protected bool Contains(TreeListNode node, string childId)
        {
            // Checks direct children only, so a grandchild with childId is not found.
            foreach (object child in node.Nodes)
            {
                string cid = _treeList.GetId(child);
                if (childId.Equals(cid)) return true;
            }
            return false;
        }

        protected bool Exists(string id)
        {
            // Whole-tree search that stops at the first match. It is cheaper than
            // FindNodesFromRoot when only presence matters.
            foreach (object treeNode in _treeList.Nodes)
            {
                if (Exists(id, treeNode as TreeListNode)) return true;
            }
            return false;
        }

        protected bool Exists(string id, TreeListNode node)
        {
            if (null == node) return false;

            string nodeId = _treeList.GetId(node);
            if (nodeId.Equals(id)) return true;
            else
            {
                foreach (object childNode in node.Nodes)
                {
                    if (Exists(id, childNode as TreeListNode)) return true;
                }

                return false;
            }
        }
        #endregion
        #region Schematics Tree
        public bool SelectTreeNodeBySchemId(ICircuitDesign design, string id, bool multiAdd, out string entityId)
        {
            // Selects every node of the entity behind a schematic id. multiAdd adds to the current
            // selection; otherwise the selection is replaced. Collapsed parents are expanded so
            // the nodes are visible, and SelectNodesOnTopPosition positions the view. entityId
            // gets the first match's id, or "" when nothing matches. HoldOnSelectionChanged is
            // reset on both return paths.
            _treeList.HoldOnSelectionChanged = true;
            entityId = "";

            List<TreeListNode> find = FindNodesBySchemId(design, id);
            if (find.Count > 0)
            {
                entityId = _treeList.GetId(find[0]);
                if (!multiAdd) _treeList.Selection.Clear();
                foreach(var item in find)
                {
                    _treeList.Selection.Add(item);
                    if (item.ParentNode != null)
                    {
                        if (!item.ParentNode.Expanded) item.ParentNode.Expanded = true;
                    }
                }
                ProjectSystem.Util.DevxGuiUtil.SelectNodesOnTopPosition(_treeList, find);
                _treeList.HoldOnSelectionChanged = false;
                return true;
            }

            _treeList.HoldOnSelectionChanged = false;
            return false;
        }

        public bool SelectTreeNodesBySchemIds(ICircuitDesign design, IEnumerable<string> schmIds)
        {
            // Selects the nodes for many schematic ids at once. The tree is indexed once with
            // AllNodes, then each schematic id is mapped to its entity id and looked up in that
            // map, and ids that resolve to nothing are skipped. With no match the current
            // selection stays as it is; otherwise it is replaced in one Add call. Search and add
            // times go to debug output.
            List<TreeListNode> findNodes = new List<TreeListNode>();
            var sw = new Stopwatch();
            sw.Start();
            // 트리 노드를 dictionary에 캐쉬해서 빠른 노드 검색을 위함
            var findNodesDict = AllNodes();

            SchmConn schm = null;
            foreach (var item in schmIds)
            {
                // schM id -> entity id
                string eid = FindEntityId(design, item, out schm);
                if (string.IsNullOrEmpty(eid)) continue;

                if (findNodesDict.ContainsKey(eid))
                {
                    findNodes.AddRange(findNodesDict[eid]);
                }
            }
            sw.Stop();
            Debug.WriteLine("Tree node search time : " + sw.ElapsedMilliseconds);
            sw.Reset();

            sw.Start();
            if (findNodes.Count > 0)
            {
                // tree의 selection을 설정한다.
                _treeList.HoldOnSelectionChanged = true;
                _treeList.Selection.Clear();
                _treeList.Selection.Add(findNodes.ToArray());
                sw.Stop();
                Debug.WriteLine("Tree node add time : " + sw.ElapsedMilliseconds);
                Util.DevxGuiUtil.SelectNodesOnTopPosition(_treeList, findNodes);
                _treeList.HoldOnSelectionChanged = false;
                return true;
            }
            return false;
        }

        public bool SelectTreeNodeByEntityId(string id, bool multiAdd)
        {
            // Entity-id form of SelectTreeNodeBySchemId. A null or empty id returns false without
            // touching the selection; otherwise the whole tree is searched, parents are expanded
            // and the view is positioned.
            if (string.IsNullOrEmpty(id)) return false;

            _treeList.HoldOnSelectionChanged = true;
            List<TreeListNode> find = FindNodesFromRoot(id);
            if (find.Count > 0)
            {
                if (!multiAdd) _treeList.Selection.Clear();
                foreach (TreeListNode node in find)
                {
                    _treeList.Selection.Add(node);
                    if (node.ParentNode != null)
                    {
                        if (!node.ParentNode.Expanded) node.ParentNode.Expanded = true;
                    }
                }
                ProjectSystem.Util.DevxGuiUtil.SelectNodesOnTopPosition(_treeList, find);
                _treeList.HoldOnSelectionChanged = false;
                return true;
            }
            _treeList.HoldOnSelectionChanged = false;
            return false;
        }
        public bool SelectTreeNodesByEntityIds(IEnumerable<string> ids)
        {
            // Replaces the selection with every node of the given ids. The selection is cleared
            // before the result is checked, so a call with no matches leaves nothing selected. An
            // exception while adding one node goes to debug output, and the remaining nodes are
            // still added.
            List<TreeListNode> findNodes = new List<TreeListNode>();
            foreach (string id in ids)
            {
                List<TreeListNode> find = FindNodesFromRoot(id);
                findNodes.AddRange(find);
            }
            _treeList.Selection.Clear();
            if (findNodes.Count > 0)
            {
                _treeList.HoldOnSelectionChanged = true;
                foreach (var item in findNodes)
                {
                    try
                    {
                        _treeList.Selection.Add(item);
                    }
                    catch(System.Exception ex)
                    {
                        Debug.WriteLine(ex.Message);
                    }
                }
                ProjectSystem.Util.DevxGuiUtil.SelectNodesOnTopPosition(_treeList, findNodes);
                _treeList.HoldOnSelectionChanged = false;
                return true;
            }
            return false;
        }

        public List<string> SelectedTreeNodeIds()
        {
            // Returns the distinct ids of the selected nodes; the dictionary drops repeats when
            // one entity is selected in several places. An empty selection gives an empty list.
            if (_treeList.Selection.Count == 0)
                return new List<string>();
            var Ids = new Dictionary<string, string>();
            foreach (TreeListNode item in _treeList.Selection)
            {
                string id = _treeList.GetId(item);
                if (!Ids.ContainsKey(id)) Ids.Add(id, id);
            }
            return new List<string>(Ids.Values);
        }

        public string UnSelectTreeNodeBySchemId(ICircuitDesign design, string id)
        {
            // Deselects an entity in the tree only when none of its schematic figures is still
            // selected. FindQueries.Usage supplies the entity's schematic ids; without a usage
            // record the given id is used alone. Wires and nets count their child ids found in
            // SelectionFigures, the four types from Multicore upwards count their match ids, and
            // any other type counts the schematic id itself. Returns the entity id after
            // deselecting, "" while something is still selected, or FindEntityId's empty result
            // when the id does not resolve.
            SchmConn schm = null;
            string eid = FindEntityId(design, id, out schm);
            if (string.IsNullOrEmpty(eid)) return eid;

            Usage u = FindQueries.Usage(design, eid);
            List<string> ucs = new List<string>();
            if (u != null)  ucs = u.SchmIds; else ucs.Add(id);
            // schm is the connection as FindEntityId left it: for a wire or net id it is already
            // the parent connection, and under CableEditor it is the connection found for id
            // itself.
            EntityType schTp = (EntityType)schm.Type;

            IDictionary<string, IFigure> sfs = design.Presentor.SelectionService.SelectionFigures;
            bool unfound = true;
            int found = 0;
            foreach (var uc in ucs)
            {
                SchmConn cb = FindQueries.Schm(design, uc);
                switch (schTp)
                {
                    case EntityType.Wire:
                    case EntityType.Net:
                        foreach (string key in ((Connectivity)cb).ChildIds.Keys)
                        {
                            if (sfs.ContainsKey(key)) found++;
                        }
                        break;
                    default:
                        if (schTp >= EntityType.Multicore && schTp <= EntityType.Multicore + 3)
                        {
                            foreach (string key in ((Connectivity)cb).MatchIds.Keys)
                            {
                                if (sfs.ContainsKey(key)) found++;
                            }
                        }
                        else if (sfs.ContainsKey(uc)) found++;
                        break;
                }
            }

            if (found > 0) unfound = false;
            if (unfound)
            {
                UnSelectTreeNodeByEntityId(eid);
                return eid;
            }
            return "";
        }

        public bool UnSelectTreeNodeByEntityId(string id)
        {
            // Removes every node of the entity from the selection. Returns false for an empty id
            // or when the entity has no node.
            if (string.IsNullOrEmpty(id)) return false;
            var tns = FindTreeNodes(id);
            if (tns == null) return false;
            if (tns.Length == 0) return false;
            _treeList.HoldOnSelectionChanged = true;

            foreach (TreeListNode tn in tns)
            {
                TreeListNode node = tn;
                if (null == node)
                {
                    continue;
                }
                _treeList.Selection.Remove(node);
            }
            _treeList.HoldOnSelectionChanged = false;

            return true;
        }

        protected List<TreeListNode> FindNodesBySchemId(ICircuitDesign design, string schmId)
        {
            // Resolves the schematic id and searches the whole tree, returning an empty list when
            // the id resolves to nothing.
            SchmConn schm = null;
            string entityId = FindEntityId(design, schmId, out schm);
            if (string.IsNullOrEmpty(entityId)) return new List<TreeListNode>();

            return FindNodesFromRoot(entityId);
        }

        /// <summary>
        /// get entity id of given schematic id
        /// </summary>
        /// <param name="design">circuit design</param>
        /// <param name="schmId">schematic id</param>
        /// <param name="schm">out variable for schematic connection</param>
        /// <returns>entity id</returns>
        protected string FindEntityId(ICircuitDesign design, string schmId, out SchmConn schm)
        {
            // Returns "" for a null design, an unknown schematic id or a missing entity
            // connection. Under CableEditor the schematic id itself is returned once its
            // connection exists. In other modules, a wire or net is first replaced by its parent
            // connection and an inline terminal by its first match id, and the entity id is then
            // read through the connection's EntityConnId.
            schm = null;
            if (null == design) return "";

            schm = design.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
            if (null == schm) return "";
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.CableEditor.ToString()) return schmId;

            switch ((EntityType)schm.Type)
            {
                case EntityType.Wire:
                case EntityType.Net:
                    schm = FindQueries.Schm(design, ((Connectivity)schm).ParentId);
                    break;
                case EntityType.InlineTerminal:
                    // First() throws when the inline terminal has no match ids.
                    schm = FindQueries.Schm(design, ((Connectivity)schm).MatchIds.Keys.First());
                    break;
            }

            string entityConnid = schm.EntityConnId;
            var entityConn = design.CDocument.EntityConnMgr.Find<EntityConn>(entityConnid);
            if (null == entityConn) return "";
            string entityId = entityConn.EntityId;

            return entityId;
        }
        #endregion

        #region INodeCacheTree impl
        public bool OnAddNodeCache
        {
            // Turning the add cache on always starts from an empty dictionary and drops earlier
            // entries. Turning it off sets the dictionary to null, which is why AddNodeCache,
            // FindTreeObjNodes and RmvTreeNode test the flag before touching it.
            set
            {
                _applyAddNodeCache = value;
                if (_applyAddNodeCache)
                {
                    if (null == _addNodeCaches)
                    {
                        _addNodeCaches = new Dictionary<string, List<object>>();
                    }
                    else
                    {
                        ClearAddNodeCache();
                        _addNodeCaches = new Dictionary<string, List<object>>();
                    }
                }
                else
                {
                    ClearAddNodeCache();
                }
            }
            get
            {
                return _applyAddNodeCache;
            }
        }

        public bool ClearAddNodeCache()
        {
            // Leaves _addNodeCaches null until the OnAddNodeCache setter or BuildNodeCache creates
            // it again. Always returns true.
            if (_addNodeCaches != null)
            {
                _addNodeCaches.Clear();
                _addNodeCaches = null;
            }
            return true;
        }

        public bool OnRmvNodeCache
        {
            // Same on/off pattern as OnAddNodeCache, applied to the removed-id set that
            // RmvTreeNode uses.
            set
            {
                _applyRmvNodeCache = value;
                if (_applyRmvNodeCache)
                {
                    if (null == _rmvNodeCaches)
                    {
                        _rmvNodeCaches = new Dictionary<string, int>();
                    }
                    else
                    {
                        ClearRmvNodeCache();
                        _rmvNodeCaches = new Dictionary<string, int>();
                    }
                }
                else
                {
                    ClearRmvNodeCache();
                }
            }
            get
            {
                return _applyRmvNodeCache;
            }
        }

        public bool ClearRmvNodeCache()
        {
            if (_rmvNodeCaches != null)
            {
                _rmvNodeCaches.Clear();
                _rmvNodeCaches = null;
            }
            return true;
        }        

        public void BuildNodeCache()
        {
            // Rebuilds the add cache from the whole tree, mapping each id, folder ids included, to
            // all its nodes. It does not change OnAddNodeCache, so FindTreeObjNodes reads the
            // cache only while that flag is on.
            ClearAddNodeCache();
            _addNodeCaches = AllObjNodes();
        }

        protected void AddNodeCache(string entityId, object node)
        {
            // Records the node only while the add cache is on; repeated calls for one id append to
            // that id's list.
            if (OnAddNodeCache)
            {
                if (!_addNodeCaches.ContainsKey(entityId)) _addNodeCaches.Add(entityId, new List<object>());
                _addNodeCaches[entityId].Add(node);
            }
        }


        #endregion
    }
}
