/*
 * Resolves, for a circuit name, the topology nodes, connector and joint assignments, and their
 * drawn figures, and also goes the other way from a node id to its connectors. Most lookups walk
 * the same chain through the document. A CircuitReference id is found in a ContactPoint's
 * reference list, that contact point in a CavityAssignment, the cavity in a SlotAssignment, and
 * the slot in a ConnectorAssignment or StripSplitJointAssignment. Node lookups then use the
 * design's one-to-one relations, whose ParentRelationId holds the owning node id. For joints they
 * use the head node of whichever joint side carries the circuit. The figure helpers take those
 * model ids and search a layer fetched through AppHelper.GetLayer; every method reads the design
 * afresh and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using Lemonade.Core;
// using Lemonade.Utility; (no file declares this namespace)



namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {

        /// <summary>
        /// 获得与这个线束有关的端口和线段（按照Node来保存）
        /// </summary>
        /// <param name="design"></param>
        /// <param name="cirName"></param>
        /// <param name="withOutJnt">是否包含主次分支Node  false为包含 true为不包含</param>
        /// <returns></returns>
        private static Dictionary<string, Node> nodeMapbyCircuitName(IHarnessDesign design, string cirName, Boolean withOutJnt)
        {
            // All eight collections are fetched once up front, so the per-circuit loop below
            // searches in-memory lists. Each search is linear, so the cost grows with the number
            // of matching circuits times the list sizes.
            IList<CircuitReference> refcircuitModels = design.Document.Connectivities.GetItems<CircuitReference>();
            IList<ContactPoint> contactPoints = design.Document.Connectivities.GetItems<ContactPoint>();
            IList<CavityAssignment> cavityAssignments = design.Document.Connectivities.GetItems<CavityAssignment>();
            IList<SlotAssignment> slotAssignments = design.Document.Connectivities.GetItems<SlotAssignment>();
            IList<ConnectorAssignment> connectorAssignments = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IList<StripSplitJointAssignment> jointAssignments = design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            IList<Segment> segments = design.Document.Topologies.GetItems<Segment>();
            IList<Node> nodes = design.Document.Topologies.GetItems<Node>();

            Dictionary<string, CircuitReference> circuitMapByCirName = new Dictionary<string, CircuitReference>();
            IDictionary<string, IOneToOneRelation> oneToOneRelations = design.RelationContainer.OneToOneRelations;
            // Keys are circuit reference ids, so two references with the same id would make Add
            // throw. Equals is called on CircuitName, so a reference with a null name throws
            // instead of being skipped.
            foreach (var circuitM in refcircuitModels.Where(c => c.CircuitName.Equals(cirName)))
            {
                circuitMapByCirName.Add(circuitM.Id, circuitM);
            }

            Dictionary<string, Node> nodeMapByNodeName = new Dictionary<string, Node>();
            Dictionary<string, Node> nodeMapbyNodeNameTableJoint = new Dictionary<string, Node>();
            // Each circuit reference is followed from contact point to cavity to slot, taking the
            // first match at every step. A missing link skips that circuit without adding any
            // node.
            foreach (var circuitM in circuitMapByCirName.Values)
            {
                string contactID = "";
                ContactPoint contactP = contactPoints.FirstOrDefault(c => c.CircuitReferencesID.Contains(circuitM.Id));
                if (contactP == null)
                {
                    continue;
                }
                contactID = contactP.Id;
                string cavityID = "";
                CavityAssignment cavityassignment = cavityAssignments.FirstOrDefault(c => c.ContactPoint.Equals(contactID));
                if (cavityassignment == null)
                    continue;
                cavityID = cavityassignment.Id;
                string slotId = "";

                SlotAssignment slotassignment = slotAssignments.FirstOrDefault(s => s.CavityAssignments.Contains(cavityID));
                if (slotassignment == null)
                    continue;
                slotId = slotassignment.Id;

                string connectorId = "";
                // Only the first connector whose slot list contains the slot is used; if none
                // does, connectorId keeps its initial value.
                foreach (var connector in connectorAssignments)
                {
                    if (connector.SlotAssignments.Contains(slotId))
                    {
                        connectorId = connector.Id;
                        break;
                    }
                }
                //查找普通端子掌管的Node
                foreach (var node in nodes)
                {
                    // A node matches either by carrying the connector directly among its
                    // assignments or by being the parent of the connector's one-to-one relation.
                    // The first node that matches either way is recorded and the search stops.
                    if (node.Assignments.Any(a => a.Id == connectorId))
                    {
                        if (!nodeMapByNodeName.ContainsKey(node.Id))
                            nodeMapByNodeName.Add(node.Id, node);
                        break;
                    }
                    // The relations dictionary is tested for null here before ContainsKey and the
                    // indexer are used.
                    if (oneToOneRelations != null && oneToOneRelations.ContainsKey(connectorId) && oneToOneRelations[connectorId].ParentRelationId == node.Id)
                    {
                        if (!nodeMapByNodeName.ContainsKey(node.Id))
                            nodeMapByNodeName.Add(node.Id, node);
                        break;
                    }
                }
                //寻找Table上的分支
                StripSplitJointAssignment jointModel = new StripSplitJointAssignment();
                // jointModel starts as a fresh assignment so the segment test below can run even
                // when no joint holds the slot; otherwise the first joint whose slot list contains
                // the slot is used.
                foreach (var joint in jointAssignments)
                {
                    if (joint.SlotAssignments.Contains(slotId))
                    {
                        jointModel = joint;
                        break;
                    }
                }
                // Each segment that carries the joint as an assignment contributes the joint's
                // head node, not the segment's own start or end node.
                foreach (var segment in segments)
                {
                    if (segment.Assignments.Any(ass => ass.Id == jointModel.Id))
                    {
                        // This guard tests the segment's start node id, while entries are stored
                        // under the head node id; the inner check on nodeId is what keeps
                        // duplicate keys out.
                        if (!nodeMapbyNodeNameTableJoint.ContainsKey(segment.StartNodeId))
                        {
                            string nodeId = "";
                            // Side choice example: if RightJointInfo.CircuitNames lists "C1" and
                            // the circuit is "C1", the right head node is taken. Any circuit not
                            // listed on the right falls to the left head node, whether or not the
                            // left side lists it.
                            if (jointModel.RightJointInfo.CircuitNames.Contains(circuitM.CircuitName))
                                nodeId = jointModel.RightJointInfo.HeadNodeId;
                            else nodeId = jointModel.LeftJointInfo.HeadNodeId;
                            //得到节点
                            Node node = design.Document.Topologies.FindItem<Node>(nodeId);
                            // The entry holds whatever FindItem returned for the head node id.
                            if (!nodeMapbyNodeNameTableJoint.ContainsKey(nodeId))
                                nodeMapbyNodeNameTableJoint.Add(nodeId, node);
                        }
                    }
                }

            }
            //首先把普通的分支加载进来
            Dictionary<string, Node> map;

            // With withOutJnt true, only connector-owned nodes are returned, but when none were
            // found the joint head nodes are merged in as a fallback. Example: withOutJnt true, no
            // connector nodes, one joint head node N5 gives {N5}; the result is empty only if both
            // searches found nothing.
            if (withOutJnt && nodeMapByNodeName.Count > 0)
                map = nodeMapByNodeName;
            else
            {
                // When merging, a node found through a connector keeps its entry and a joint entry
                // with the same id is dropped. The returned map is the same instance as
                // nodeMapByNodeName.
                foreach (var item in nodeMapbyNodeNameTableJoint)
                {
                    if (nodeMapByNodeName.ContainsKey(item.Key))
                        continue;
                    nodeMapByNodeName.Add(item.Key, item.Value);
                }
                map = nodeMapByNodeName;
            }

            return map;

        }

        /// <summary>
        /// 根据CircuitName获得
        /// 去除掉当前关系的分支点
        /// </summary>
        /// <param name="design"></param>
        /// <param name="cirName"></param>
        /// <param name="jntID"></param>
        /// <returns></returns>
        public static Dictionary<string, Node> GetNodeModelMapByCircuitNameWithoutCurrJoint(IHarnessDesign design, string cirName, string jntID)
        {

            // Circuit references come from GetCircuitModelMapByCircuitName, and each circuit's
            // connector comes from GetConnectorModelByCircuitModel, instead of the inline chain
            // that nodeMapbyCircuitName uses.
            Dictionary<string, CircuitReference> circuitMap = GetCircuitModelMapByCircuitName(design, cirName);

            Dictionary<string, Node> nodeMap = new Dictionary<string, Node>();
            Dictionary<string, Node> nodeMapbyNodeNameTableJoint = new Dictionary<string, Node>();
            foreach (var circuitM in circuitMap.Values)
            {
                ConnectorAssignment connectorModel = GetConnectorModelByCircuitModel(design, circuitM);
                if (connectorModel == null)
                    continue;
                IRelationContainer relatContain = design.RelationContainer;
                // A connector with no one-to-one relation is skipped, like the ContainsKey guard
                // used in the node-based lookups below.
                if (!relatContain.OneToOneRelations.ContainsKey(connectorModel.Id))
                    continue;
                // The ParentRelationId of the connector's relation is read as a node id. If that
                // id names a node, the connector is treated as an ordinary terminal owned by that
                // node.
                IOneToOneRelation relation = relatContain.OneToOneRelations[connectorModel.Id];
                string nodeId = relation.ParentRelationId;
                Node node = design.Document.Topologies.FindItem<Node>(nodeId);
                if (node != null)
                {
                    if (!nodeMap.ContainsKey(node.Id))
                        nodeMap.Add(node.Id, node);
                }
                else
                {
                    // Only when the parent is not a node is the connector treated as a possible
                    // joint. The joint whose id equals jntID is dropped here, which is how the
                    // current joint is left out.
                    if (jntID == connectorModel.Id)
                        continue;
                    // The as-cast yields null for plain connectors, and those are then ignored.
                    StripSplitJointAssignment joinModel = connectorModel as StripSplitJointAssignment;
                    if (joinModel != null)
                    {
                        
                        string nodeIdd = "";
                        // This uses the same side rule as nodeMapbyCircuitName, but tests the
                        // requested cirName.
                        if (joinModel.RightJointInfo.CircuitNames.Contains(cirName))
                            nodeIdd = joinModel.RightJointInfo.HeadNodeId;
                        else nodeIdd = joinModel.LeftJointInfo.HeadNodeId;
                        //得到节点
                        Node nodee = design.Document.Topologies.FindItem<Node>(nodeIdd);
                        // nodee.Id is read without a null check, so the head node id must resolve
                        // to a node.
                        if (!nodeMapbyNodeNameTableJoint.ContainsKey(nodee.Id))
                            nodeMapbyNodeNameTableJoint.Add(nodee.Id, nodee);

                    }

                }

            }
            //首先把普通的分支加载进来
            if (nodeMap.Count == 0)
            {
                // Joint head nodes are used only when no ordinary node was found. A circuit with
                // at least one node-owned connector therefore never gets joint nodes in its
                // result.
                foreach (var item in nodeMapbyNodeNameTableJoint)
                {
                    if (nodeMap.ContainsKey(item.Key))
                        continue;
                    nodeMap.Add(item.Key, item.Value);
                }
            }


            return nodeMap;
        }

        /// <summary>
        /// 根据CircuitName获得节点图形
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitName"></param>
        /// <returns></returns>
        public static Dictionary<string, IFigure> GetNodeFigureMapByCircuitName(IHarnessDesign design, string circuitName)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();
            // Node ids from GetNodeModelMapByCircuitName are looked up as figure names on the Node
            // layer; nodes with no figure there are skipped.
            Dictionary<string, Node> nodeMap = GetNodeModelMapByCircuitName(design, circuitName);
            ILayer layerNode = AppHelper.GetLayer(design, HarnessLayerType.Node);

            foreach (var nodeM in nodeMap.Values)
            {
                IFigure fromPointFigure = layerNode.FindFigure(nodeM.Id);
                if (fromPointFigure == null)
                    continue;
                // The result is keyed by the figure's UniqueName, so Add throws if two nodes
                // resolve to figures with the same UniqueName.
                figureMap.Add(fromPointFigure.UniqueName, fromPointFigure);
            }

            return figureMap;
        }

        /// <summary>
        /// 获得Node关联的端口
        /// </summary>
        /// <param name="design">模型</param>
        /// <param name="nodeId">nodeId</param>
        /// <returns></returns>
        public static Dictionary<string, ConnectorAssignment> GetConnectorModelMapByNodeId(IHarnessDesign design, string nodeId)
        {
            Dictionary<string, ConnectorAssignment> connectorAssignmentMap = new Dictionary<string, ConnectorAssignment>();

            IList<ConnectorAssignment> connectAssList = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            // A connector belongs to the node when its one-to-one relation's ParentRelationId
            // equals nodeId, and connectors with no relation entry are skipped. Unlike
            // nodeMapbyCircuitName, this does not test the relations dictionary for null.
            IDictionary<string, IOneToOneRelation> tempOneToOneRelations = design.RelationContainer.OneToOneRelations;
            foreach (var ass in connectAssList)
            {
                if (!tempOneToOneRelations.ContainsKey(ass.Id))
                    continue;
                string tempId = tempOneToOneRelations[ass.Id].ParentRelationId;
                if (tempId == nodeId)
                {
                    // The map is keyed by assignment id, so an assignment listed twice in the
                    // document would make Add throw. With no match the map is empty, not null.
                    connectorAssignmentMap.Add(ass.Id, ass);
                }

            }
            return connectorAssignmentMap;
        }

        /// <summary>
        /// Applies the same node-to-connector test as GetConnectorModelMapByNodeId. The matches are
        /// gathered in a dictionary keyed by id and returned as a list, so an empty list, not null,
        /// means no connector.
        /// </summary>
        public static List<ConnectorAssignment> GetConnectorModelListByNodeId(IHarnessDesign design, string nodeId)
        {
            Dictionary<string, ConnectorAssignment> connectorAssignmentMap = new Dictionary<string, ConnectorAssignment>();

            IList<ConnectorAssignment> connectAssList = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IDictionary<string, IOneToOneRelation> tempOneToOneRelations = design.RelationContainer.OneToOneRelations;
            foreach (var ass in connectAssList)
            {
                if (!tempOneToOneRelations.ContainsKey(ass.Id))
                    continue;
                string tempId = tempOneToOneRelations[ass.Id].ParentRelationId;
                if (tempId == nodeId)
                    connectorAssignmentMap.Add(ass.Id, ass);

            }
            return connectorAssignmentMap.Values.ToList();

        }

        /// <summary>
        /// Returns the first connector in document list order whose relation parent is nodeId, or
        /// null if there is none. A node owning several connectors yields only that first one.
        /// </summary>
        public static ConnectorAssignment GetConnectorModelByNodeId(IHarnessDesign design, string nodeId)
        {
            Dictionary<string, ConnectorAssignment> connectorAssignmentMap = new Dictionary<string, ConnectorAssignment>();

            IList<ConnectorAssignment> connectAssList = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IDictionary<string, IOneToOneRelation> tempOneToOneRelations = design.RelationContainer.OneToOneRelations;
            foreach (var ass in connectAssList)
            {
                if (!tempOneToOneRelations.ContainsKey(ass.Id))
                    continue;

                string tempId = tempOneToOneRelations[ass.Id].ParentRelationId;
                if (tempId == nodeId)
                    return ass;

            }

            return null;

        }

        /// <summary>
        /// Collects matching connector ids in document list order. Because this builds a list
        /// rather than a map, no key check is made.
        /// </summary>
        public static List<string> GetConnectoridListByNodeId(IHarnessDesign design, string nodeId)
        {
            List<string> connectorIdList = new List<string>();

            IList<ConnectorAssignment> connectAssList = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IDictionary<string, IOneToOneRelation> tempOneToOneRelations = design.RelationContainer.OneToOneRelations;
            foreach (var ass in connectAssList)
            {
                if (!tempOneToOneRelations.ContainsKey(ass.Id))
                    continue;

                string tempId = tempOneToOneRelations[ass.Id].ParentRelationId;
                if (tempId == nodeId)
                {
                    connectorIdList.Add(ass.Id);
                }
            }

            return connectorIdList;

        }

        /// <summary>
        /// 获得分支的Location
        /// </summary>
        /// <param name="design"></param>
        /// <param name="nodeId"></param>
        /// <param name="circuitName"></param>
        /// <returns></returns>
        public static string GetLocationName(IHarnessDesign design, string nodeId, string circuitName)
        {
            // Every connector at the node is checked for a circuit reference named circuitName,
            // using GetCircuitModelMapByConnectorId for each connector.
            Dictionary<string, ConnectorAssignment> connectors = GetConnectorModelMapByNodeId(design, nodeId);
            ConnectorAssignment connector = null;
            foreach (var conn in connectors.Values)
            {
                Dictionary<string, CircuitReference> circuits = GetCircuitModelMapByConnectorId(design, conn.Id);
                foreach (var cir in circuits.Values)
                {
                    if (cir.CircuitName.Equals(circuitName))
                    {
                        connector = conn;
                        // The break leaves only the inner loop, so the outer loop keeps going. If
                        // several connectors at the node carry the circuit, the last one visited
                        // is kept.
                        break;
                    }
                }
            }
            // Returns the connector's Name, or an empty string when no connector at the node
            // carries the circuit.
            string loc = "";
            if (connector != null)
            {
                loc = connector.Name;
            }
            return loc;
        }


        /// <summary>
        /// 获得线束Model对应的Connector Model，包括分支点和连接点
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitName"></param>
        /// <returns></returns>
        public static Dictionary<string, ConnectorAssignment> GetConnectorModelMapByCircuitName(IHarnessDesign design, string circuitName)
        {
            IList<CircuitReference> circuitReferences = design.Document.Connectivities.GetItems<CircuitReference>();
            IList<ContactPoint> contactPoints = design.Document.Connectivities.GetItems<ContactPoint>();
            IList<CavityAssignment> cavityAssignments = design.Document.Connectivities.GetItems<CavityAssignment>();
            IList<SlotAssignment> slotAssignments = design.Document.Connectivities.GetItems<SlotAssignment>();
            IList<ConnectorAssignment> connectorAssignments = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IList<StripSplitJointAssignment> jointAssignments = design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();

            Dictionary<string, ConnectorAssignment> connecModelMap = new Dictionary<string, ConnectorAssignment>();
            Dictionary<string, CircuitReference> circuitMapByCirName = new Dictionary<string, CircuitReference>();

            circuitReferences = design.Document.Connectivities.GetItems<CircuitReference>();
            // A null list of circuit references makes the method return null instead of an empty
            // map. Callers that read Count on the result, such as IsSameBoxCircuit, rely on that
            // list existing.
            if (circuitReferences == null)
                return null;
            /*完成通过circuit到Connector*/
            foreach (var circuitM in circuitReferences)
            {
                // Keys are circuit reference ids. The match uses string ==, so a null circuitName
                // matches only references whose name is also null.
                if (circuitName == circuitM.CircuitName)
                {
                    circuitMapByCirName.Add(circuitM.Id, circuitM);
                }
            }

            // The chain stops at the slot. Unlike nodeMapbyCircuitName, every connector and every
            // joint whose slot list contains the slot is kept, not just the first.
            foreach (var circuitM in circuitMapByCirName.Values)
            {

                string contactID = "";
                ContactPoint contactP = contactPoints.FirstOrDefault(c => c.CircuitReferencesID.Contains(circuitM.Id));
                if (contactP == null)
                {
                    continue;
                }
                contactID = contactP.Id;
                string cavityID = "";
                CavityAssignment cavityassignment = cavityAssignments.FirstOrDefault(c => c.ContactPoint.Equals(contactID));
                if (cavityassignment == null)
                    continue;
                cavityID = cavityassignment.Id;
                string slotID = "";

                SlotAssignment slotassignment = slotAssignments.FirstOrDefault(s => s.CavityAssignments.Contains(cavityID));
                if (slotassignment == null)
                    continue;
                slotID = slotassignment.Id;

                foreach (var connector in connectorAssignments.Where(c => c.SlotAssignments.Contains(slotID)))
                {
                    // These ContainsKey checks keep the map free of duplicate keys when several
                    // circuits share a slot or a connector.
                    if (connecModelMap.ContainsKey(connector.Id))
                        continue;
                    connecModelMap.Add(connector.Id, connector);
                }
                //寻找Table上的分支
                foreach (var joint in jointAssignments.Where(j => j.SlotAssignments.Contains(slotID)))
                {
                    // A joint is stored as a ConnectorAssignment, so the map mixes plain
                    // connectors and joints, which callers can tell apart by casting. If the
                    // connector list also returned this joint, the id check stops it from being
                    // added twice.
                    ConnectorAssignment jointModel = joint;
                    if (connecModelMap.ContainsKey(joint.Id))
                        continue;
                    connecModelMap.Add(joint.Id, jointModel);
                }


            }

            return connecModelMap;
        }

        public static Dictionary<string, IFigure> GetConnectorFigureMapByCircuitName(IHarnessDesign design, string circuitName)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();
            // Follows the same pattern as GetNodeFigureMapByCircuitName, but looks up connector
            // and joint figures on the Others layer by assignment id.
            Dictionary<string, ConnectorAssignment> connModelMap = GetConnectorModelMapByCircuitName(design, circuitName);
            ILayer layerOthers = AppHelper.GetLayer(design, HarnessLayerType.Others);

            foreach (var connectorM in connModelMap.Values)
            {
                IFigure fromPointFigure = layerOthers.FindFigure(connectorM.Id);
                if (fromPointFigure == null)
                    continue;
                figureMap.Add(fromPointFigure.UniqueName, fromPointFigure);
            }

            return figureMap;
        }


        /// <summary>
        /// 根据CircuitName获得这条Circuit的Joint的信息
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitName"></param>
        /// <returns></returns>
        public static List<StripSplitJointAssignment> GetJointModelListByCircuitName(IHarnessDesign design, string circuitName)
        {

            List<StripSplitJointAssignment> jointInfo = new List<StripSplitJointAssignment>();
            IList<StripSplitJointAssignment> jointAssignments = design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            // Each joint is added at most once, because the else-if chain stops at the first test
            // that matches: main circuit, then left-side list, then right-side list.
            foreach (var ass in jointAssignments)
            {
                // Example: a joint with MainCircuit "C1" that also lists "C1" on its left side is
                // added once for "C1".
                if (ass.MainCircuit == circuitName)
                {
                    jointInfo.Add(ass);
                }
                else if (ass.LeftJointInfo.CircuitNames.Contains(circuitName))
                {
                    jointInfo.Add(ass);
                }
                else if (ass.RightJointInfo.CircuitNames.Contains(circuitName))
                {
                    jointInfo.Add(ass);
                }
            }

            return jointInfo;
        }

        /// <summary>
        /// 是否为主分支circuit
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitName"></param>
        /// <returns></returns>
        public static bool IsMainJointCircuit(IHarnessDesign design, string circuitName)
        {
            // Returns true as soon as any joint names the circuit as its MainCircuit; appearing
            // only on a joint's left or right side does not count.
            IList<StripSplitJointAssignment> jointAssignments = design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            foreach (var ass in jointAssignments)
            {
                if (ass.MainCircuit == circuitName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 是否为同一接线盒circuit
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitName"></param>
        /// <returns></returns>
        public static bool IsSameBoxCircuit(IHarnessDesign design, string circuitName)
        {
            Dictionary<string, ConnectorAssignment> connAssMap = GetConnectorModelMapByCircuitName(design, circuitName);
            // True only when the circuit reaches exactly one connector or joint; zero, or two or
            // more, give false.
            if (connAssMap.Count == 1)
                return true;
            return false;
        }


        /// <summary>
        /// 通过Circuit寻找到Cavity
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitModel"></param>
        /// <returns></returns>
        public static CavityAssignment GetCavityModelByCircuitModel(IHarnessDesign design, CircuitReference circuitModel)
        {
            // A null circuit returns null, but a circuit that cannot be traced returns a new,
            // empty CavityAssignment rather than null. Callers therefore cannot use a null test to
            // detect a failed lookup.
            if (circuitModel == null)
                return null;
            IList<ContactPoint> contactPoints = design.Document.Connectivities.GetItems<ContactPoint>();
            IList<CavityAssignment> cavityAssignments = design.Document.Connectivities.GetItems<CavityAssignment>();

            CavityAssignment cavityModel = new CavityAssignment();
            string id_contactPoint = "";
            foreach (var point_ in contactPoints)
            {
                // findPoint carries the inner match out, so the outer loop stops at the first
                // contact point that lists the circuit id.
                bool findPoint = false;
                foreach (var cir_ in point_.CircuitReferencesID)
                {
                    if (cir_ == circuitModel.Id)
                    {
                        id_contactPoint = point_.Id;
                        findPoint = true;
                        break;
                    }
                }
                if (findPoint)
                    break;

            }
            //查找 CollectCavityAssignment
            foreach (var cav_ in cavityAssignments)
            {
                // The first cavity whose ContactPoint equals the found contact point id is used.
                if (cav_.ContactPoint == id_contactPoint)
                {
                    cavityModel = cav_;
                    break;
                }
            }
            return cavityModel;
        }


        /// <summary>
        /// 通过Circuit寻找到Cavity
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitModel"></param>
        /// <returns></returns>
        public static IFigure GetCavityFigureByCicuitModel(IHarnessDesign design, CircuitReference circuitModel)
        {
            // Runs the same contact point and cavity search as GetCavityModelByCircuitModel, then
            // looks up the cavity id on the Annotation layer.
            if (circuitModel == null)
                return null;
            IList<ContactPoint> contactPoints = design.Document.Connectivities.GetItems<ContactPoint>();
            IList<CavityAssignment> cavityAssignments = design.Document.Connectivities.GetItems<CavityAssignment>();

            CavityAssignment cavityModel = new CavityAssignment();
            ILayer layerAnnti = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            string id_contactPoint = "";
            foreach (var point_ in contactPoints)
            {
                bool findPoint = false;
                foreach (var cir_ in point_.CircuitReferencesID)
                {
                    if (cir_ == circuitModel.Id)
                    {
                        id_contactPoint = point_.Id;
                        findPoint = true;
                        break;
                    }
                }
                if (findPoint)
                    break;

            }
            //查找 CollectCavityAssignment
            foreach (var cav_ in cavityAssignments)
            {
                if (cav_.ContactPoint == id_contactPoint)
                {
                    cavityModel = cav_;
                    break;
                }
            }
            // The figure is returned without a null check; elsewhere in this class a null
            // FindFigure result is treated as no figure.
            return layerAnnti.FindFigure(cavityModel.Id);
        }

        /// <summary>
        /// 通过Circuit寻找到Connector和Cavity
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitModel"></param>
        /// <returns></returns>
        public static void GetConnectorAndCavityModelByCicuitModel(IHarnessDesign design, CircuitReference circuitModel, ref Pair<ConnectorAssignment, CavityAssignment> retVal)
        {

            IRelationContainer relatContainer = design.RelationContainer;
            // The circuit id must be a key in OneToOneRelations, since the dictionary indexer
            // throws KeyNotFoundException otherwise. Its parent id is read as a cavity id.
            IOneToOneRelation oneToOneRelation = relatContainer.OneToOneRelations[circuitModel.Id];
            string cavityId = oneToOneRelation.ParentRelationId;
            CavityAssignment cavityModel = design.Document.Connectivities.FindItem<CavityAssignment>(cavityId);
            // The relation for cavityId is read before the code knows whether that id is a cavity,
            // so it must exist even on the joint path.
            IOneToOneRelation oneToOneRelation2 = relatContainer.OneToOneRelations[cavityId];
            string id1 = oneToOneRelation2.ParentRelationId;
            //如果是分支，中间会有一个连接端子
            if (cavityModel == null)
            {
                // When the parent is not a cavity, the circuit hangs directly on the part. The
                // parent id itself is then used as the part id and the second relation's result is
                // discarded.
                id1 = cavityId;
            }
            // SecondItem is set even when no cavity was found, so it can be null on that path.
            retVal.SecondItem = cavityModel;
            // The part id is tried as a ConnectorAssignment, then as a StripSplitJointAssignment,
            // then as an UltraSonicAssignment; the first type that resolves fills FirstItem.
            ConnectorAssignment connectorModel = design.Document.PartAssignments.FindItem<ConnectorAssignment>(id1);
            if (connectorModel != null)
            {
                retVal.FirstItem = connectorModel;
                return;
            }
            //如果不是普通端子，依次寻找分支点和压接点
            StripSplitJointAssignment stripJointModel = design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(id1);
            if (stripJointModel != null)
            {
                retVal.FirstItem = stripJointModel;
                return;
            }
            // If none of the three types resolves, FirstItem keeps whatever value the caller
            // passed in.
            UltraSonicAssignment ultraModel = design.Document.PartAssignments.FindItem<UltraSonicAssignment>(id1);
            if (ultraModel != null)
                retVal.FirstItem = ultraModel;

        }
    }
}
