/*
 * Updates a DevExpress TreeList of circuits so that the node for one named circuit shows its
 * routes and its routed state. GetUpdateInfos walks the tree and finds the circuit's node under
 * each top-level node. For each match it records the node's current children and their data
 * records, counts the routable circuit pairs, and builds route items when there are at least two.
 * Execute removes the recorded children and adds route child nodes. Undo removes those route nodes
 * and re-adds the recorded records. The list of CircuitTreeUpdateInfo objects in m_uptInfos is the
 * state that execute and undo share.
 */
using System;
using System.Collections.Generic;

using WiringSystem.Model;
using GuiLabs.Undo;

namespace WiringSystem.Presentor.SingleAction
{
    public class UpdateCircuitTreeByAddCircuitAction : AbstractAction
    {
        private IHarnessDesign m_design;
        private DevExpress.XtraTreeList.TreeList m_circuitTree;
        private string m_circuitName;
        /// <summary>
        /// This list is rebuilt on every execute and read by undo, so undo works on the same node
        /// objects that the last execute created.
        /// </summary>
        private List<CircuitTreeUpdateInfo> m_uptInfos;

        /// <summary>
        /// State image indices into the tree's image list: routed circuit, unrouted circuit, and
        /// route child node.
        /// </summary>
        private const int ROUTE_TRUE_IMG_IDX = 2;
        private const int ROUTE_FALSE_IMG_IDX = 3;
        private const int ROUTE_NODE_UPDATE_IMG_IDX = 4;

        public UpdateCircuitTreeByAddCircuitAction(IHarnessDesign design,DevExpress.XtraTreeList.TreeList circuitTree,string circuitName)
        {
            m_design = design;
            m_circuitTree = circuitTree;
            m_circuitName = circuitName;
        }

        protected override void ExecuteCore()
        {
            // Because the infos are rebuilt here, a redo after undo records the current children,
            // including any that undo re-created, as the nodes to delete.
            m_uptInfos = GetUpdateInfos();
            foreach (CircuitTreeUpdateInfo uptInfo in m_uptInfos)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in uptInfo.DeletedRouteNodes)
                {
                    uptInfo.FindNode.Nodes.Remove(node);
                }
                // Forgets nodes from an earlier execute, so that the next undo removes only the
                // nodes added in this run.
                uptInfo.CreatedRouteNodes.Clear();

                // Route nodes are added only for two or more routes. A circuit with one routable
                // pair gets no children and only changes its image. With three routable pairs,
                // three children are added: Route0, Route1 and Route2.
                if (uptInfo.AddRouteTreeItems.Count > 1)
                {
                    foreach (Management.RouteTreeItem item in uptInfo.AddRouteTreeItems)
                    {
                        Management.WireTreeItem addItem = item;
                        // The new node is created from the route item itself. A RouteTreeItem is
                        // usable as a WireTreeItem here because the assignment above compiles.
                        DevExpress.XtraTreeList.Nodes.TreeListNode createdNode = uptInfo.FindNode.Nodes.Add(addItem);
                        createdNode.StateImageIndex = ROUTE_NODE_UPDATE_IMG_IDX;
                        createdNode.SetValue("WireName", item.WireName);
                        uptInfo.CreatedRouteNodes.Add(createdNode);

                        List<WiringSystem.Presentor.Management.WireTreeItem> dsRecord =
                            (m_circuitTree.DataSource as List<WiringSystem.Presentor.Management.WireTreeItem>);
                        // Overwrites the last entry of the bound list with the route item. This
                        // relies on the node add having appended its record at the end of the
                        // DataSource list.
                        dsRecord[dsRecord.Count - 1] = addItem;

                    }
                }

                // The image depends only on the recorded count: a count of 0 selects
                // ROUTE_FALSE_IMG_IDX, and any count above 0 selects ROUTE_TRUE_IMG_IDX.
                uptInfo.FindNode.StateImageIndex = (uptInfo.routeableCnt) == 0 ? ROUTE_FALSE_IMG_IDX : ROUTE_TRUE_IMG_IDX;
            }

            // Refresh redraws the tree after all node changes are made.
            m_circuitTree.Refresh();
        }

        protected override void UnExecuteCore()
        {
            // Undo reuses the infos recorded by execute, so it removes the nodes execute added and
            // restores the records execute deleted.
            if (m_uptInfos == null) m_uptInfos = GetUpdateInfos();
            // If undo runs before any execute, the fresh infos have no created nodes. The removal
            // step then does nothing, and only missing records are re-added.
            foreach (CircuitTreeUpdateInfo uptInfo in m_uptInfos)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in uptInfo.CreatedRouteNodes)
                {
                    uptInfo.FindNode.Nodes.Remove(node);
                }
                // The list is emptied and then refilled with the nodes that undo re-creates below.
                uptInfo.DeletedRouteNodes.Clear();

                if (uptInfo.DeleteRouteNodeDatum.Count > 0)
                {
                    foreach (Management.WireTreeItem item in uptInfo.DeleteRouteNodeDatum)
                    {
                        // Skips a saved record whose WireName already matches a child of the
                        // circuit node, so restoring never duplicates a child that is still
                        // present.
                        bool bFinded = false;
                        foreach (object node in uptInfo.FindNode.Nodes)
                        {
                            Management.WireTreeItem wtItem =
                                (m_circuitTree.GetDataRecordByNode(node as DevExpress.XtraTreeList.Nodes.TreeListNode) as Management.WireTreeItem);

                            if (wtItem.WireName.Equals(item.WireName))
                            {
                                bFinded = true;
                                break;
                            }
                        }

                        if (bFinded) continue;

                        Management.WireTreeItem addItem = item as Management.WireTreeItem;
                        DevExpress.XtraTreeList.Nodes.TreeListNode createdNode = uptInfo.FindNode.Nodes.Add(addItem);
                        createdNode.StateImageIndex = ROUTE_NODE_UPDATE_IMG_IDX;
                        createdNode.SetValue("WireName", item.WireName);

                        uptInfo.DeletedRouteNodes.Add(createdNode);

                        List<WiringSystem.Presentor.Management.WireTreeItem> dsRecord =
                            (m_circuitTree.DataSource as List<WiringSystem.Presentor.Management.WireTreeItem>);
                        // Uses the same last-entry overwrite as execute, so the re-created node's
                        // record is the saved item.
                        dsRecord[dsRecord.Count - 1] = addItem;
                    }
                }

                // Undo picks the image from the count recorded when the infos were built.
                uptInfo.FindNode.StateImageIndex = (uptInfo.routeableCnt) == 0 ? ROUTE_FALSE_IMG_IDX : ROUTE_TRUE_IMG_IDX;
            }

            m_circuitTree.Refresh();
        }

        /// <summary>
        /// Builds one info per top-level node whose subtree contains a node named m_circuitName. It
        /// captures the current children, the routable pair count and the route items to add.
        /// </summary>
        private List<CircuitTreeUpdateInfo> GetUpdateInfos()
        {
            List<CircuitTreeUpdateInfo> updateInfoes = new List<CircuitTreeUpdateInfo>();

            // Only top-level nodes are iterated here. Each one is searched depth-first, so a
            // circuit found in several top-level subtrees yields several infos, using the first
            // match in each subtree.
            foreach (object node in m_circuitTree.Nodes)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode updateNode
                    = node as DevExpress.XtraTreeList.Nodes.TreeListNode;

                if (updateNode == null) continue;

                DevExpress.XtraTreeList.Nodes.TreeListNode findNode =
                    GetTreeListNode(m_circuitTree, updateNode, m_circuitName);

                if (findNode == null) continue;

                List<DevExpress.XtraTreeList.Nodes.TreeListNode> deletedRouteNodes =
                    new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();

                // Saves the circuit node's image index as it was before any change.
                CircuitTreeUpdateInfo updateInfo = new CircuitTreeUpdateInfo()
                {
                    FindNode = findNode,
                    FindNodePreviousStateIndex = findNode.StateImageIndex
                };

                // get save route info
                foreach (object subNode in findNode.Nodes)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode subTreeNode
                        = subNode as DevExpress.XtraTreeList.Nodes.TreeListNode;
                    if (subTreeNode == null) continue;

                    // Both the child node and its data record are kept: execute removes the node,
                    // and undo uses the record to create a new node.
                    object dataRecord = m_circuitTree.GetDataRecordByNode(subTreeNode);

                    updateInfo.DeleteRouteNodeDatum.Add(dataRecord);
                    updateInfo.DeletedRouteNodes.Add(subTreeNode);
                }

                // get route count and new created item for adding route trees
                List<Helper.CircuitPair> assingedCircuitList
                    = Helper.FindHelper.GetRouteCircuitListByCircuitName(m_design, m_circuitName);

                // Counts only pairs marked Routable. For example, pairs marked routable, not
                // routable and routable give a count of 2.
                updateInfo.routeableCnt = 0;
                foreach (Helper.CircuitPair circuitPair in assingedCircuitList)
                {
                    if (circuitPair.Routable)
                        updateInfo.routeableCnt++;
                }

                Management.WireTreeItem circItem = (m_circuitTree.GetDataRecordByNode(findNode) as Management.WireTreeItem);
                // This write to the circuit's data record happens while the infos are built,
                // before any tree nodes change.
                circItem.isRouted = (updateInfo.routeableCnt > 0);

                // routeIdx counts only routable pairs, so the routable, not routable, routable
                // example gives Route0 and Route1. Every build creates new ids from
                // ObjectId.GenerateNewId.
                int routeIdx = 0;
                if (updateInfo.routeableCnt > 1)
                {
                    foreach (Helper.CircuitPair circuit in assingedCircuitList)
                    {
                        if (!circuit.Routable) continue;

                        Management.RouteTreeItem item =
                            new Management.RouteTreeItem(MongoDB.Bson.ObjectId.GenerateNewId().ToString(),
                            "Route" + routeIdx, findNode.Id.ToString())
                            {
                                Wiretype = "Route",
                                ParentWireName = m_circuitName
                            };

                        updateInfo.AddRouteTreeItems.Add(item);
                        routeIdx++;
                    }
                }

                updateInfoes.Add(updateInfo);
            }

            return updateInfoes;
        }

        /// <summary>
        /// A depth-first pre-order search. It returns the node itself when its record's WireName
        /// equals circuitName, otherwise the first match among its descendants, or null when
        /// nothing matches.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode GetTreeListNode(DevExpress.XtraTreeList.TreeList treeList,
            DevExpress.XtraTreeList.Nodes.TreeListNode node, string circuitName)
        {
            Management.WireTreeItem wireItem =
                treeList.GetDataRecordByNode(node) as Management.WireTreeItem;
            if (wireItem != null && circuitName.Equals(wireItem.WireName))
                return node;


            foreach (object subNode in node.Nodes)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode findNode =
                    GetTreeListNode(treeList, subNode as DevExpress.XtraTreeList.Nodes.TreeListNode, circuitName);

                if (findNode != null) return findNode;
            }

            return null;
        }
    }

    /// <summary>
    /// A per-circuit-node record that GetUpdateInfos fills and that execute and undo both read and
    /// change.
    /// </summary>
    public class CircuitTreeUpdateInfo
    {
        public CircuitTreeUpdateInfo()
        {
            DeletedRouteNodes = new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();
            DeleteRouteNodeDatum = new List<object>();
            AddRouteTreeItems = new List<Management.RouteTreeItem>();
            CreatedRouteNodes = new List<DevExpress.XtraTreeList.Nodes.TreeListNode>();

            routeableCnt = 0;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode FindNode { get; set; }
        /// <summary>
        /// The circuit node's image index before the update, captured from StateImageIndex.
        /// </summary>
        public int FindNodePreviousStateIndex { get; set; }

        /// <summary>
        /// At first the child nodes found when the info was built, which execute removes. Undo
        /// replaces them with the nodes it re-creates.
        /// </summary>
        public List<DevExpress.XtraTreeList.Nodes.TreeListNode> DeletedRouteNodes { get; set; }
        /// <summary>
        /// The data records of the captured children, in the same order. Undo uses them to restore
        /// children.
        /// </summary>
        public List<object> DeleteRouteNodeDatum { get; set; }
        /// <summary>
        /// Route items built only when more than one pair is routable. Execute adds one child node
        /// for each.
        /// </summary>
        public List<Management.RouteTreeItem> AddRouteTreeItems { get; set; }
        /// <summary>
        /// The nodes that execute added, which undo removes.
        /// </summary>
        public List<DevExpress.XtraTreeList.Nodes.TreeListNode> CreatedRouteNodes { get; set; }


        /// <summary>
        /// The number of routable circuit pairs found for the circuit name when the info was built.
        /// </summary>
        public int routeableCnt { get; set; }
    }
}
