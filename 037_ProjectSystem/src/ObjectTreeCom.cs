/*
 * Keeps a WinForms tree of circuit entities grouped under six folder nodes, one each for device,
 * connector, inline, wire, multicore and splice. Each entity node stores the entity id in Name,
 * which serves as the key for Find and RemoveByKey, and its EntityType in Tag, with an image index
 * chosen per kind. The Add methods find an existing node by id or create a new one, fill in its
 * children, and attach it to its folder only when it was newly created. The helpers that take
 * object wrap TreeNode casts so that callers can work with nodes without the WinForms type.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
// using Lemonade.CadControl.Action; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Boundary; (no file declares this namespace)
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
// using WiringSystem.Logic.ChsIO.Module; (no file declares this namespace)

namespace ProjectSystem
{
    public class ObjectTreeCom
    {
        protected PanelUI.BufferedTreeView _treeView;
        protected ImageList _imgList;
        /// <summary>
        /// Maps an EntityType to its folder node. Only the six types added in Init are keys, and
        /// the Add methods reject any entity whose mapped type is missing here.
        /// </summary>
        protected Dictionary<EntityType, TreeNode> _folderNodes;
        public ObjectTreeCom(ImageList imgList)
        {
            _imgList = imgList;
            _folderNodes = new Dictionary<EntityType, TreeNode>();
            _treeView = new PanelUI.BufferedTreeView();
            Init();
        }


        protected void Init()
        {
            _treeView.ImageList = _imgList;
            _treeView.Size = new System.Drawing.Size(600, 800);
            _treeView.Dock = DockStyle.Fill;
            _treeView.ImeMode = ImeMode.NoControl;
            _treeView.Name = "DesignTree";
            _treeView.HideSelection = false;
            _treeView.TabIndex = 0;
            _treeView.Scrollable = true;

            // Each folder's Name is the enum name, so a recursive Find by that string also matches
            // a folder node.
            _folderNodes.Add(EntityType.DEVICE, new TreeNode("디바이스", 0, 0) { Name = EntityType.DEVICE.ToString() });
            _folderNodes.Add(EntityType.CONN, new TreeNode("커넥터", 0, 0) { Name = EntityType.CONN.ToString() });
            _folderNodes.Add(EntityType.INLINE, new TreeNode("인라인", 0, 0) { Name = EntityType.INLINE.ToString() });
            _folderNodes.Add(EntityType.WIRE, new TreeNode("와이어", 0, 0) { Name = EntityType.WIRE.ToString() });
            _folderNodes.Add(EntityType.MULTICORE, new TreeNode("멀티코어", 0, 0) { Name = EntityType.MULTICORE.ToString() });
            _folderNodes.Add(EntityType.SPLICE, new TreeNode("스플라이스", 0, 0) { Name = EntityType.SPLICE.ToString() });

            _treeView.Nodes.AddRange(new TreeNode[] { _folderNodes[EntityType.DEVICE], _folderNodes[EntityType.CONN]
                , _folderNodes[EntityType.INLINE], _folderNodes[EntityType.WIRE], _folderNodes[EntityType.MULTICORE], _folderNodes[EntityType.SPLICE] });

            _treeView.ExpandAll();
        }

        protected bool ClearSelectNode()
        {
            // Returns false when nothing was selected, and true after clearing an existing
            // selection.
            TreeNode node = _treeView.SelectedNode;
            if (node == null) return false;

            _treeView.SelectedNode = null;
            return true;
        }

        protected bool RemoveNode(EntityPack entity, bool inline = false)
        {
            return RemoveNodeFromRoot(entity);
        }

        protected bool RemoveNodeFromRoot(EntityPack entity)
        {
            if (entity == null) return false;
            int entityType = entity.Type;
            // The search covers the whole tree, so every copy of the id is removed from under its
            // own parent, wherever it sits.
            TreeNode[] nodes = _treeView.Nodes.Find(entity.Id, true);
            int len = nodes.Length;
            for (int i = 0; i < len; i++)
            {
                TreeNode node = nodes[i];
                TreeNode parent = node.Parent;
                if (parent != null)
                {
                    parent.Nodes.RemoveByKey(entity.Id);
                }

                // A multicore's wire children are also removed from the wire folder by id, which
                // keeps the two folders consistent.
                if (entityType == (int)EntityType.MULTICORE)
                {
                    TreeNode wireFolder = _folderNodes[EntityType.WIRE];
                    foreach (var c in node.Nodes)
                    {
                        var child = c as TreeNode;
                        if (child != null)
                        {
                            wireFolder.Nodes.RemoveByKey(child.Name);
                        }
                    }
                }
            }

            return true;
        }

        protected bool RemoveChildNodes(EntityPack parentEntity, List<EntityPack> childEntities)
        {
            if (parentEntity == null) return false;
            if (childEntities == null) return false;
            if (childEntities.Count == 0) return false;
            EntityType parentEntityType = (EntityType)parentEntity.Type;
            if (!_folderNodes.ContainsKey(parentEntityType)) return false;
            TreeNode folderNode = _folderNodes[parentEntityType];
            // Only direct children of the folder are searched, and the method goes on only when
            // exactly one node matches, so an ambiguous id changes nothing.
            TreeNode[] nodes = folderNode.Nodes.Find(parentEntity.Id, false);
            if (nodes == null) return false;
            if (nodes.Length == 0 || nodes.Length > 1) return false;
            TreeNode parentNode = nodes[0];
            foreach (var child in childEntities)
            {
                parentNode.Nodes.RemoveByKey(child.Id);
            }

            return true;
        }


        protected bool AddMulticoreNode(EntityPack multicoreEntity, List<EntityPack> wireEntities)
        {
            if (multicoreEntity == null) return false;
            EntityType t = (EntityType)multicoreEntity.Type;
            if (!_folderNodes.ContainsKey(t)) return false;
            TreeNode folderNode = _folderNodes[t];

            // find exists multicore node if findresult is null create one
            bool exists = true;
            // The search spans the whole tree and reuses the first match. When there is no match,
            // a new node is built and then attached to the folder at the end.
            TreeNode[] nodes = FindTreeNodes(multicoreEntity.Id);
            TreeNode multiNode = null;
            if (nodes == null)
            {
                exists = false;
                multiNode = CreateMulticoreNode(multicoreEntity);
            }
            else
            {
                multiNode = nodes[0];
            }

            List<TreeNode> wireNodes = new List<TreeNode>();
            foreach (var wire in wireEntities)
            {
                // Wires already under the multicore, matched by id, are skipped, so calling again
                // with the same list adds no duplicates.
                if (multiNode.Nodes.ContainsKey(wire.Id))
                {
                    continue;
                }
                else
                    wireNodes.Add(CreateWireTreeNode(wire));
            }

            multiNode.Nodes.AddRange(wireNodes.ToArray());
            if (!exists)
                folderNode.Nodes.Add(multiNode);
            return true;
        }

        protected bool AddPinContainerNode(
            EntityPack parentEntity, List<EntityPack> childEntities, bool inline = false)
        {
            if (parentEntity == null) return false;
            var cet = EntityPack.GetRealType(parentEntity);
            EntityType keyCet = cet;

            // TEE and BREAKOUT have no folder of their own and go under INLINE or CONN depending
            // on the inline flag. Both splice variants go under SPLICE.
            if (cet == EntityType.TEE || cet == EntityType.BREAKOUT)
            {
                if (inline)
                    keyCet = EntityType.INLINE;
                else
                    keyCet = EntityType.CONN;
            }

            if (cet == EntityType.SPLICE_LOOP || cet == EntityType.SPLICE_PACK)
                keyCet = EntityType.SPLICE;

            // Types with no folder are rejected here.
            if (!_folderNodes.ContainsKey(keyCet)) return false;
            var folderNode = _folderNodes[keyCet];

            List<TreeNode> newChildNodes = new List<TreeNode>();

            // find exists parent node if findresult is null create one
            Pair<TreeNode, bool> parent =
                CreateOrFindPinContainerTreeNode(folderNode, parentEntity, cet);
            TreeNode parentNode = parent.FirstItem;
            // A bare INLINE container has a folder but no node of its own, so it is rejected here.
            if (parentNode == null) return false;
            bool exists = parent.SecondItem;

            // Pins are appended without checking for existing keys, so adding the same pins twice
            // gives duplicate children.
            AddPinTreeNodes(parentNode, childEntities);

            parentNode.EnsureVisible();
            if (exists)
                folderNode.Nodes.Add(parentNode);

            // The folder is expanded once its first container arrives.
            if (folderNode.Nodes.Count == 1)
                folderNode.Expand();
            return true;
        }

        protected void AddPinTreeNodes(TreeNode parentNode, List<EntityPack> pins)
        {
            if (parentNode == null) return;
            if (pins == null) return;
            if (pins.Count == 0) return;
            var nodes = new List<TreeNode>();
            foreach (var c in pins)
            {
                TreeNode node = CreatePinTreeNode(c);
                node.EnsureVisible();
                nodes.Add(node);

            }
            parentNode.Nodes.AddRange(nodes.ToArray());
        }

        protected bool AddWireTreeNode(WireNode wn)
        {
            if (wn == null) return false;
            TreeNode wireNode = CreateWireTreeNode(wn.Wire);
            TreeNode wireFolder = _folderNodes[EntityType.WIRE];
            // When the wire is already anywhere under the wire folder, that node is reused and the
            // freshly built one is discarded. The exists flag ends up true only when nothing was
            // found, which is the case that attaches the node below.
            TreeNode[] ns = wireFolder.Nodes.Find(wn.Wire.Id, true);
            bool exists = true;
            if (ns.Length != 0)
            {
                exists = false;
                wireNode = ns[0];
            }

            if (wn.FromPin != null && wn.FromPinContainer != null)
            {
                // Pin nodes under a wire show the container name joined to the pin name, so
                // container J1 and pin 3 give the text "J1:3". A pin end is added only when both
                // the pin and its container are set.
                TreeNode fromPin = CreatePinTreeNode(
                    wn.FromPin, wn.FromPinContainer.Name + ":" + wn.FromPin.Name);
                wireNode.Nodes.Add(fromPin);
            }

            if (wn.ToPin != null && wn.ToPinContainer != null)
            {
                TreeNode toPin = CreatePinTreeNode(
                    wn.ToPin, wn.ToPinContainer.Name + ":" + wn.ToPin.Name);
                wireNode.Nodes.Add(toPin);
            }

            if (exists)
            {
                wireFolder.Nodes.Add(wireNode);
            }


            return true;
        }

        protected TreeNode CreatePinTreeNode(EntityPack ce)
        {
            TreeNode node = new TreeNode(ce.Name, 5, 5);
            node.Name = ce.Id;
            node.Tag = (EntityType)ce.Type;

            return node;
        }

        protected TreeNode CreatePinTreeNode(EntityPack ce, string reName)
        {
            TreeNode node = new TreeNode(reName, 5, 5);
            node.Name = ce.Id;
            node.Tag = (EntityType)ce.Type;

            return node;
        }

        protected TreeNode CreateWireTreeNode(EntityPack ce)
        {
            TreeNode node = new TreeNode(ce.Name, 6, 6);
            node.Name = ce.Id;
            node.Tag = (EntityType)ce.Type;

            return node;
        }

        /// <summary>
        /// The node is tagged with the type passed in rather than the entity's own Type, so a
        /// splice variant keeps its real type. INLINE and any type not listed give null, which
        /// AddPinContainerNode treats as a rejection.
        /// </summary>
        protected TreeNode CreatePinContainerTreeNode(EntityPack ce, EntityType cet)
        {
            switch (cet)
            {
                case EntityType.DEVICE:

                    TreeNode deviceNode = new TreeNode(ce.Name, 1, 1);
                    deviceNode.Name = ce.Id;
                    deviceNode.Tag = cet;

                    return deviceNode;

                case EntityType.CONN:
                case EntityType.TEE:

                    TreeNode connNode = new TreeNode(ce.Name, 2, 2);
                    connNode.Name = ce.Id;
                    connNode.Tag = cet;
                    return connNode;

                case EntityType.BREAKOUT:
                    TreeNode bnode = new TreeNode(ce.Name, 3, 3);
                    bnode.Name = ce.Id;
                    bnode.Tag = cet;
                    return bnode;

                case EntityType.INLINE:

                    break;

                case EntityType.SPLICE_LOOP:
                case EntityType.SPLICE_PACK:
                case EntityType.SPLICE:
                    TreeNode splice = new TreeNode(ce.Name, 4, 4);
                    splice.Name = ce.Id;
                    splice.Tag = cet;
                    return splice;

                default: break;
            }

            return null;
        }

        protected TreeNode CreateMulticoreNode(EntityPack ce)
        {
            TreeNode node = new TreeNode(ce.Name, 7, 7);
            node.Name = ce.Id;
            node.Tag = (EntityType)ce.Type;

            return node;
        }

        protected Pair<TreeNode, bool> CreateOrFindPinContainerTreeNode(
            TreeNode rootNode, EntityPack ce, EntityType cet)
        {
            // An empty result and a null result are handled the same way: a new node is built and
            // flagged true.
            TreeNode[] parentNodes = rootNode.Nodes.Find(ce.Id, false);
            if (parentNodes == null)
            {
                return new Pair<TreeNode, bool>(CreatePinContainerTreeNode(ce, cet), true);
            }
            else
            {
                if (parentNodes.Length == 0)
                {
                    return new Pair<TreeNode, bool>(CreatePinContainerTreeNode(ce, cet), true);
                }
                else
                {

                    return new Pair<TreeNode, bool>(parentNodes[0], false);
                }
            }
        }

        protected TreeNode[] FindTreeNodes(string id)
        {
            // An empty result becomes null, so callers check only for null.
            TreeNode[] nodes = _treeView.Nodes.Find(id, true);
            if (nodes == null) return null;
            if (nodes.Length == 0) return null;
            return nodes;
        }

        protected object[] FindTreeObjNodes(string id)
        {
            // FindTreeNodes gives null for an unknown id, which gives an empty result here.
            TreeNode[] nodes = FindTreeNodes(id);
            if (nodes == null) return new object[0];
            int len = nodes.Length;
            object[] ns = new object[len];
            for (int i = 0; i < len; i++)
            {
                ns[i] = nodes[i];
            }

            return ns;
        }

        protected object[] CloneTreeNodes(object[] nodes)
        {
            int len = nodes.Length;
            object[] nds = new object[len];
            for (int i = 0; i < len; i++)
            {
                TreeNode node = nodes[i] as TreeNode;
                // TreeNode.Clone copies the whole subtree, so each element comes back as a
                // detached copy together with its children.
                nds[i] = node.Clone();
            }

            return nds;
        }

        protected object ParentTreeNode(object node)
        {
            var treeNode = node as TreeNode;
            return treeNode.Parent;
        }

        protected bool AddTreeNode(string id, object parentNode, object childNode, int at)
        {
            var pn = parentNode as TreeNode;
            var cn = childNode as TreeNode;
            // Inserts at the given index among the parent's children. The id argument isn't used.
            pn.Nodes.Insert(at, cn);
            return true;
        }

        protected bool RmvTreeNode(string id, string parentId, object parentNode, object childNode)
        {
            var pn = parentNode as TreeNode;
            var cn = childNode as TreeNode;
            pn.Nodes.Remove(cn);
            return true;
        }


        protected int TreeNodeIndex(object node)
        {
            var cn = node as TreeNode;
            return cn.Index;
        }
        protected string TreeNodeId(object node)
        {
            var cn = node as TreeNode;
            // Name holds the entity id, so this returns the id of the node's entity.
            return cn.Name;
        }
        protected string[] TreeNodeIds(object[] nodes)
        {
            var len = nodes.Length;
            var ids = new string[len];
            for (int i = 0; i < len; i++)
            {
                var id = TreeNodeId(nodes[i]);
                ids[i] = id;
            }

            return ids;
        }

        public string TreeNodeText(object node)
        {
            var n = node as TreeNode;
            return n.Text;
        }

        protected bool ReplaceTreeNodeText(object node, string oldTxt, string repTxt, string description)
        {
            var n = node as TreeNode;
            // Every occurrence of oldTxt in the text is replaced, so with "J1" replaced by "J2",
            // "J1:3" becomes "J2:3".
            var c = n.Text.Replace(oldTxt, repTxt);
            n.Text = c;
            return true;
        }

        protected object ReplaceTreeNode(EntityPack repEntity, object oldNode)
        {
            var n = oldNode as TreeNode;
            var c = CloneChildNodes(n);
            // Builds a new detached node with the old images and cloned children but the
            // replacement entity's name, id and type. The old node is left in the tree, and the
            // caller must put the returned node in place.
            TreeNode node = new TreeNode(repEntity.Name, n.ImageIndex, n.SelectedImageIndex, c.ToArray());
            node.Name = repEntity.Id;
            node.Tag = (EntityType)repEntity.Type;

            return node;
        }

        protected List<TreeNode> CloneChildNodes(TreeNode node)
        {
            var list = new List<TreeNode>();
            foreach (var n in node.Nodes)
            {
                list.Add((TreeNode)((TreeNode)n).Clone());
            }

            return list;
        }

        protected bool Exists(string id)
        {
            // The search covers every level of the tree, so folder nodes are matched as well as
            // entity nodes.
            TreeNode[] nodes = _treeView.Nodes.Find(id, true);
            if (nodes == null) return false;
            if (nodes.Length != 0) return true;

            return false;
        }

        

    }
}
