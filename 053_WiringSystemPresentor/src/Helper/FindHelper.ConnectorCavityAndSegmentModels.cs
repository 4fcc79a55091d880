/*
 * Static lookup helpers that answer questions about a harness design by following IDs through its
 * relation container and its part-assignment, connectivity and topology collections. Most lookups
 * climb from a child to its parent through one-to-one relations (circuit to cavity to connector,
 * connector to node or segment), or descend through ID lists (connector to slots to cavities to
 * contact points to circuits). The results are gathered into dictionaries, and the figure variants
 * then look each model up by ID on one drawing layer. The path helpers pass nodes to PathFinder in
 * dictionary enumeration order and merge the segments of the routes it returns. No state is kept
 * between calls, and each method reads only the design and the arguments it is given, except the
 * wire-list lookup, which also loads stored records from a repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using Lemonade.Core;
using WiringSystem.Model;
using System.Collections;
using WiringSystem.Model.Topology;
using ZenbeNex;
// using WiringSystem.Model.Document; (no file declares this namespace)
using System.Windows.Forms;
// using WiringSystem.Model.Reference; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using MongoRepository;
// using WiringSystem.Model.Root; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        #region Find
        /// <summary>
        /// Climbs at most two one-to-one relations from a circuit. If the circuit's direct parent
        /// is a StripSplitJointAssignment, that is returned after one hop. Otherwise the parent is
        /// treated as an intermediate item, and its own parent is tried first as a
        /// ConnectorAssignment, then as an UltraSonicAssignment. The result is null for a null
        /// circuit, when either relation is missing, or when no type matches. Because the return
        /// type is ConnectorAssignment, the strip and ultrasonic types returned here derive from
        /// it.
        /// </summary>
        public static ConnectorAssignment GetConnectorModelByCircuitModel(IHarnessDesign design, CircuitReference circuitModel)
        {
            if (circuitModel == null) return null;
            IRelationContainer irc = design.RelationContainer;
            if (!irc.OneToOneRelations.ContainsKey(circuitModel.Id)) return null;

            IOneToOneRelation relation = irc.OneToOneRelations[circuitModel.Id];
            string relationID = relation.ParentRelationId;

            // The first-level parent ID is checked as a strip split joint before climbing further,
            // so a circuit attached directly to one never reaches the second hop.
            string SplitJointID = relation.ParentRelationId;
            StripSplitJointAssignment tempSplitJoint = design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(SplitJointID);
            if (tempSplitJoint != null)
                return tempSplitJoint;

            // The second hop needs the intermediate item to have its own relation; without one the
            // lookup ends in null.
            if (!irc.OneToOneRelations.ContainsKey(relationID)) return null;

            IOneToOneRelation tempRelation = irc.OneToOneRelations[relationID];
            string tempRelationID = tempRelation.ParentRelationId;

            ConnectorAssignment temp = design.Document.PartAssignments.FindItem<ConnectorAssignment>(tempRelationID);
            if (temp != null)
                return temp;

            // The ultrasonic type is tried only after the connector lookup on the same ID returns
            // nothing.
            UltraSonicAssignment temp1 = design.Document.PartAssignments.FindItem<UltraSonicAssignment>(tempRelationID);
            if (temp1 != null)
                return temp1;
            return null;
        }
        /// <summary>
        /// Resolves the circuit's connector with the method above, then reads the connector's
        /// relation parent. A parent that is a Node is returned directly. A parent that is a
        /// Segment gives that segment's start node. For example, a connector whose parent is
        /// segment S, with StartNodeId N1, yields node N1.
        /// </summary>
        public static Node GetNodeModelByCircuitModel(IHarnessDesign design, CircuitReference circuitModel)
        {
            ConnectorAssignment connectorModel = GetConnectorModelByCircuitModel(design, circuitModel);
            if (connectorModel == null) return null;

            IRelationContainer irc = design.RelationContainer;
            // A connector that has no one-to-one relation gives null.
            if (!irc.OneToOneRelations.ContainsKey(connectorModel.Id)) return null;
            IOneToOneRelation relation = irc.OneToOneRelations[connectorModel.Id];
            string relationID = relation.ParentRelationId;

            // A node is tried before a segment, so an ID found among the nodes is never looked up
            // as a segment.
            Node temp = design.Document.Topologies.FindItem<Node>(relationID);
            if (temp != null) return temp;

            Segment tempSegment = design.Document.Topologies.FindItem<Segment>(relationID);
            if (tempSegment == null) return null;

            return design.Document.Topologies.FindItem<Node>(tempSegment.StartNodeId);
        }
        /// <summary>
        /// Goes from cavity to contact point to circuit IDs. IDs that don't resolve are skipped,
        /// and repeated circuits collapse to one entry keyed by circuit Id. The result is an empty
        /// map, never null, when the contact point is missing. The cavity itself must be non-null
        /// because its ContactPoint is read directly.
        /// </summary>
        public static Dictionary<string, CircuitReference> GetCircuitModelMapByCavityModel(IHarnessDesign design, CavityAssignment cavityModel)
        {
            Dictionary<string, CircuitReference> circuitModelMap = new Dictionary<string, CircuitReference>();

            ContactPoint cp = design.Document.Connectivities.FindItem<ContactPoint>(cavityModel.ContactPoint);
            if (cp == null) return circuitModelMap;

            foreach (string circuitReferencesID_temp in cp.CircuitReferencesID)
            {
                CircuitReference tempCircuit = design.Document.Connectivities.FindItem<CircuitReference>(circuitReferencesID_temp);
                if (tempCircuit == null) continue;

                if (!circuitModelMap.ContainsKey(tempCircuit.Id))
                    circuitModelMap.Add(tempCircuit.Id, tempCircuit);

            }
            return circuitModelMap;
        }
        /// <summary>
        /// Same walk as the method above, but the cavity is first found by ID in the
        /// connectivities, and an unknown ID gives an empty map.
        /// </summary>
        public static Dictionary<string, CircuitReference> GetCircuitModelMapByCavityID(IHarnessDesign design, string cavityID)
        {
            Dictionary<string, CircuitReference> circuitModelMap = new Dictionary<string, CircuitReference>();

            CavityAssignment cavity = design.Document.Connectivities.FindItem<CavityAssignment>(cavityID);
            if (cavity == null) return circuitModelMap;

            ContactPoint cp = design.Document.Connectivities.FindItem<ContactPoint>(cavity.ContactPoint);
            if (cp == null) return circuitModelMap;
            foreach (string circuitReferencesID_temp in cp.CircuitReferencesID)
            {
                CircuitReference tempCircuit = design.Document.Connectivities.FindItem<CircuitReference>(circuitReferencesID_temp);
                if (tempCircuit == null) continue;
                if (!circuitModelMap.ContainsKey(tempCircuit.Id))
                    circuitModelMap.Add(tempCircuit.Id, tempCircuit);
            }
            return circuitModelMap;
        }
        /// <summary>
        /// Same walk as the cavity-model lookup, but any circuit whose CircuitName equals the given
        /// name is left out. For example, circuits named A, B and A on one contact point, with
        /// circuitName "A", give a map holding only B.
        /// </summary>
        public static Dictionary<string, CircuitReference> GetCircuitModelMapByCavityModelWithOutCirName(IHarnessDesign design, CavityAssignment cavityModel, string circuitName)
        {
            Dictionary<string, CircuitReference> circuitModelMap = new Dictionary<string, CircuitReference>();

            ContactPoint cp = design.Document.Connectivities.FindItem<ContactPoint>(cavityModel.ContactPoint);
            if (cp == null) return circuitModelMap;
            foreach (string circuitReferencesID_temp in cp.CircuitReferencesID)
            {
                CircuitReference tempCircuit = design.Document.Connectivities.FindItem<CircuitReference>(circuitReferencesID_temp);
                if (tempCircuit == null) continue;
                // string.Equals here is an ordinal, case-sensitive comparison, so "a" does not
                // exclude "A".
                if (tempCircuit.CircuitName.Equals(circuitName))
                {
                    continue;
                }
                if (!circuitModelMap.ContainsKey(tempCircuit.Id))
                {
                    circuitModelMap.Add(tempCircuit.Id, tempCircuit);
                }
            }
            return circuitModelMap;
        }
        /// <summary>
        /// Takes one relation hop from the cavity and tries the parent as a ConnectorAssignment,
        /// then as an UltraSonicAssignment. Unlike the circuit-based lookup, no strip split joint
        /// is checked. The result is null when the cavity has no relation.
        /// </summary>
        public static ConnectorAssignment GetConnectorModelByCavityModel(IHarnessDesign design, CavityAssignment cavityModel)
        {
            IDictionary<string, IOneToOneRelation> dir = design.RelationContainer.OneToOneRelations;
            if (!dir.ContainsKey(cavityModel.Id)) return null;

            string ID = dir[cavityModel.Id].ParentRelationId;
            ConnectorAssignment temp = design.Document.PartAssignments.FindItem<ConnectorAssignment>(ID);
            if (temp != null) return temp;

            UltraSonicAssignment temp1 = design.Document.PartAssignments.FindItem<UltraSonicAssignment>(ID);
            if (temp1 != null) return temp1;

            return null;
        }
        /// <summary>
        /// Collects every ConnectorAssignment and every StripSplitJointAssignment whose Name
        /// exactly matches connectorName, keyed by Id. Entries are added with Add, so each Id is
        /// expected to appear only once across both lists. No match gives an empty map.
        /// </summary>
        public static Dictionary<string, ConnectorAssignment> GetConnectorModelMapByConnectorName(IHarnessDesign design, string connectorName)
        {
            IList<ConnectorAssignment> connectorModels = design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            //针对端子排若模型不为空则返回特殊的端子排模型，若要调用通用的直接返回ConnectorAssignment，即可通用外面所有的ConnectorModels。
            IList<StripSplitJointAssignment> connectorStripModels = design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            Dictionary<string, ConnectorAssignment> connectorModelMap = new Dictionary<string, ConnectorAssignment>();
            foreach (ConnectorAssignment connectorModel in connectorModels)
            {
                if (connectorName == connectorModel.Name)
                {
                    connectorModelMap.Add(connectorModel.Id, connectorModel);
                }
            }

            foreach (StripSplitJointAssignment connectorModel in connectorStripModels)
            {
                if (connectorName == connectorModel.Name)
                {
                    connectorModelMap.Add(connectorModel.Id, connectorModel);
                }
            }

            return connectorModelMap;
        }
        /// <summary>
        /// Looks up each connector found by name on the Others layer by its Id and keys the figure
        /// by UniqueName. Connectors with no figure on that layer are skipped.
        /// </summary>
        public static Dictionary<string, IFigure> GetConnectorFigureMapByConnectorName(IHarnessDesign design, string connectorName)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();

            Dictionary<string, ConnectorAssignment> connectorModelMap = GetConnectorModelMapByConnectorName(design, connectorName);

            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            foreach (ConnectorAssignment connectorModel in connectorModelMap.Values)
            {
                IFigure figure = layer.FindFigure(connectorModel.Id);
                if (figure == null) continue;
                figureMap.Add(figure.UniqueName, figure);
            }
            return figureMap;
        }
        /// <summary>
        /// An Id that matches no ConnectorAssignment passes null on, and the next method then
        /// returns null rather than an empty map.
        /// </summary>
        public static Dictionary<string, CircuitReference> GetCircuitModelMapByConnectorId(IHarnessDesign design, string Id)
        {
            ConnectorAssignment connector = design.Document.PartAssignments.FindItem<ConnectorAssignment>(Id);
            return GetCircuitModelMapByConnectorModel(design, connector);
        }
        /// <summary>
        /// Returns null for a null connector, otherwise a map of circuits keyed by Id. It loads the
        /// full cavity, contact point and circuit lists once, then scans them in nested loops. For
        /// each slot ID it finds every cavity whose ParentSlotAssignment equals that ID, then the
        /// contact point whose Id equals the cavity's ContactPoint, then every circuit whose Id is
        /// listed on that contact point. The work grows with slots times cavities times contact
        /// points times circuits. Circuits reached through several cavities are stored once.
        /// </summary>
        public static Dictionary<string, CircuitReference> GetCircuitModelMapByConnectorModel(IHarnessDesign design, ConnectorAssignment connectorModel)
        {
            if (connectorModel == null) return null;

            IList<ContactPoint> contactPoints = design.Document.Connectivities.GetItems<ContactPoint>();
            IList<CavityAssignment> cavityAssignments = design.Document.Connectivities.GetItems<CavityAssignment>();
            IList<CircuitReference> circuitReferences = design.Document.Connectivities.GetItems<CircuitReference>();
            Dictionary<string, CircuitReference> circuitModelMap = new Dictionary<string, CircuitReference>();
            foreach (string SlotAssignments_temp in connectorModel.SlotAssignments)
            {
                foreach (CavityAssignment cavityAssignment_temp in cavityAssignments)
                {
                    if (cavityAssignment_temp.ParentSlotAssignment != SlotAssignments_temp)
                        continue;
                    foreach (ContactPoint contactPoint_temp in contactPoints)
                    {
                        if (contactPoint_temp.Id != cavityAssignment_temp.ContactPoint)
                            continue;
                        foreach (string circuitReferencesID_temp in contactPoint_temp.CircuitReferencesID)
                        {
                            foreach (CircuitReference circuitReference_temp in circuitReferences)
                            {
                                if (circuitReference_temp.Id != circuitReferencesID_temp)
                                    continue;
                                if (!circuitModelMap.ContainsKey(circuitReference_temp.Id))
                                    circuitModelMap.Add(circuitReference_temp.Id, circuitReference_temp);
                            }
                        }
                    }
                }
            }
            return circuitModelMap;
        }
        /// <summary>
        /// Unlike the connector figure maps, this one is keyed by circuit Id, not by figure
        /// UniqueName, and it reads the Annotation layer. The connector must be non-null, since the
        /// circuit map is iterated directly.
        /// </summary>
        public static Dictionary<string, IFigure> GetCircuitFigureMapByConnectorModel(IHarnessDesign design, ConnectorAssignment connectorModel)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();
            Dictionary<string, CircuitReference> circuitModelMap = GetCircuitModelMapByConnectorModel(design, connectorModel);
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            foreach (KeyValuePair<string, CircuitReference> circuitModel in circuitModelMap)
            {
                IFigure figure = layer.FindFigure(circuitModel.Key);
                if (figure == null) continue;
                figureMap.Add(circuitModel.Key, figure);
            }
            return figureMap;
        }
        /// <summary>
        /// Resolves each slot ID to a SlotAssignment, skipping unknown slots, and then each of its
        /// cavity IDs to a CavityAssignment keyed by Id. Entries are added with Add, so each cavity
        /// is expected to belong to only one slot of the connector.
        /// </summary>
        public static Dictionary<string, CavityAssignment> GetCavityModelMapByConnectorModel(IHarnessDesign design, ConnectorAssignment connectorModel)
        {
            Dictionary<string, CavityAssignment> cavityModelMap = new Dictionary<string, CavityAssignment>();
            foreach (string slotAssignment_temp in connectorModel.SlotAssignments)
            {
                SlotAssignment tempSlotAssignment = design.Document.Connectivities.FindItem<SlotAssignment>(slotAssignment_temp);
                if (tempSlotAssignment == null) continue;

                foreach (string temp in tempSlotAssignment.CavityAssignments)
                {
                    CavityAssignment tempCavityAssignment = design.Document.Connectivities.FindItem<CavityAssignment>(temp);

                    cavityModelMap.Add(tempCavityAssignment.Id, tempCavityAssignment);
                }
            }
            return cavityModelMap;
        }
        /// <summary>
        /// Same walk as the method above, but keyed by cavity Name. When two cavities share a name,
        /// the first one reached wins. For example, two slots that each hold cavity "1" keep only
        /// the first slot's cavity.
        /// </summary>
        public static Dictionary<string, CavityAssignment> GetCavityModelPinMapByConnectorModel(IHarnessDesign design, ConnectorAssignment connectorModel)
        {
            Dictionary<string, CavityAssignment> cavityModelMap = new Dictionary<string, CavityAssignment>();
            foreach (string slotAssignment_temp in connectorModel.SlotAssignments)
            {
                SlotAssignment tempSlotAssignment = design.Document.Connectivities.FindItem<SlotAssignment>(slotAssignment_temp);
                if (tempSlotAssignment == null) continue;

                foreach (string temp in tempSlotAssignment.CavityAssignments)
                {
                    CavityAssignment tempCavityAssignment = design.Document.Connectivities.FindItem<CavityAssignment>(temp);
                    if (!cavityModelMap.ContainsKey(tempCavityAssignment.Name))
                        cavityModelMap.Add(tempCavityAssignment.Name, tempCavityAssignment);
                }
            }
            return cavityModelMap;
        }
        /// <summary>
        /// Finds the Annotation-layer figure of each cavity by cavity Id. Figures with a UniqueName
        /// already seen are skipped, so cavities that share a figure name give one entry.
        /// </summary>
        public static Dictionary<string, IFigure> GetCavityFigureMapByConnectorModel(IHarnessDesign design, ConnectorAssignment connectorModel)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();
            Dictionary<string, CavityAssignment> cavityMap = GetCavityModelMapByConnectorModel(design, connectorModel);
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            foreach (KeyValuePair<string, CavityAssignment> cavityAssignment in cavityMap)
            {
                IFigure figure = layer.FindFigure(cavityAssignment.Value.Id);
                if (figure == null) continue;
                if (!figureMap.ContainsKey(figure.UniqueName))
                {
                    figureMap.Add(figure.UniqueName, figure);
                }
            }
            return figureMap;
        }

        /// <summary>
        /// Only ConnectorAssignment items are searched, and the match is an exact PartNumber
        /// comparison. A null partNumber matches connectors whose PartNumber is null.
        /// </summary>
        public static Dictionary<string, ConnectorAssignment> GetConnectorModelMapByPartNumber(IHarnessDesign design, string partNumber)
        {
            IList<ConnectorAssignment> connectorModels = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            Dictionary<string, ConnectorAssignment> connectorModelMap = new Dictionary<string, ConnectorAssignment>();
            foreach (ConnectorAssignment connectorModel in connectorModels)
            {
                if (partNumber == connectorModel.PartNumber)
                {
                    connectorModelMap.Add(connectorModel.Id, connectorModel);
                }
            }
            return connectorModelMap;
        }

        /// <summary>
        /// Same figure mapping as the name-based connector variant, but the connectors are chosen
        /// by part number. Figures come from the Others layer and are keyed by UniqueName.
        /// </summary>
        public static Dictionary<string, IFigure> GetConnectorFigureMapByPartNumber(IHarnessDesign design, string partNumber)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();

            Dictionary<string, ConnectorAssignment> connectorModelMap = GetConnectorModelMapByPartNumber(design, partNumber);

            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            foreach (ConnectorAssignment connectorModel in connectorModelMap.Values)
            {
                IFigure figure = layer.FindFigure(connectorModel.Id);
                if (figure == null) continue;
                figureMap.Add(figure.UniqueName, figure);
            }
            return figureMap;
        }
        /// <summary>
        /// Gathers the start and end node of each segment into one list without repeats, in
        /// first-seen order. For example, segments S1 (N1 to N2) and S2 (N2 to N3) give [N1, N2,
        /// N3]. Segment IDs that don't resolve are skipped.
        /// </summary>
        public static List<string> GetNodeIdListBySegmentIdList(IHarnessDesign design, IList<string> segmentIds)
        {
            List<string> nodeIDs = new List<string>();

            foreach (string segmenttemp in segmentIds)
            {
                Segment temp = design.Document.Topologies.FindItem<Segment>(segmenttemp);
                if (temp == null) continue;
                Node startTemp = design.Document.Topologies.FindItem<Node>(temp.StartNodeId);

                if (!nodeIDs.Contains(startTemp.Id))
                    nodeIDs.Add(startTemp.Id);
                Node endTemp = design.Document.Topologies.FindItem<Node>(temp.EndNodeId);

                if (!nodeIDs.Contains(endTemp.Id))
                    nodeIDs.Add(endTemp.Id);
            }
            return nodeIDs;
        }
        /// <summary>
        /// Treats the nodes as a chain in dictionary enumeration order and routes only between
        /// neighbours. Nodes A, B, C give paths A to B and B to C, never A to C. Fewer than two
        /// nodes give an empty map. Only the first path PathFinder returns for each pair is used.
        /// Its entries are read as an object array of segment IDs. A pair with a null path list is
        /// skipped.
        /// </summary>
        public static Dictionary<string, Segment> GetSegmentModelMapByNodeModelMap(IHarnessDesign design, Dictionary<string, Node> nodeModelMap)
        {
            Dictionary<string, Segment> segmentModelMap = new Dictionary<string, Segment>();

            List<Node> nodes = new List<Node>(nodeModelMap.Values);

            for (int i = 0; i < nodes.Count - 1; i++)
            {
                Node startNode = nodes[i];
                Node endNode = nodes[i + 1];

                IList<IList> paths = PathFinder.FindPath(startNode, endNode, design);
                if (paths == null) continue;

                foreach (string segmentID in paths[0] as object[])
                {
                    Segment segment = design.Document.Topologies.FindItem<Segment>(segmentID);
                    if (!segmentModelMap.ContainsKey(segmentID))
                    {
                        segmentModelMap.Add(segmentID, segment);
                    }
                }
            }
            return segmentModelMap;
        }

        /// <summary>
        /// Routes between every unordered pair of nodes rather than only neighbours, and merges the
        /// segments of every route FindPathMulti returns for each pair. Three nodes give the pairs
        /// (0,1), (0,2) and (1,2), so three path searches.
        /// </summary>
        public static Dictionary<string, Segment> GetSegmentModelMapByNodeModelMap_TEST(IHarnessDesign design, Dictionary<string, Node> nodeModelMap)
        {
            Dictionary<string, Segment> segmentModelMap = new Dictionary<string, Segment>();

            List<Node> nodes = new List<Node>(nodeModelMap.Values);
            for (int i = 0; i < nodes.Count; i++)
            {
                Node startNode = nodes[i];
                for (int j = 0; j < nodes.Count; j++)
                {
                    // Skipping i >= j drops self-pairs and the reversed copy of each pair, so each
                    // pair is searched once, from the lower index to the higher.
                    if (i >= j)
                        continue;

                    Node endNode = nodes[j];

                    List<RoutePath> routeList = PathFinder.FindPathMulti(startNode, endNode, design);

                    foreach (RoutePath route in routeList) { 
                     foreach(string SegmentID in route.SegmentList)
                     {
                         Segment Segments = design.Document.Topologies.FindItem<Segment>(SegmentID);
                         if (!segmentModelMap.ContainsKey(SegmentID))
                             segmentModelMap.Add(SegmentID, Segments);
                     }
                    }
                }
            }
            return segmentModelMap;
        }

        /// <summary>
        /// Two-node overload. The list always holds exactly sNode and eNode, so the loop runs once,
        /// and the result is the union of segments over all routes between them.
        /// </summary>
        public static Dictionary<string, Segment> GetSegmentModelMapByNodeModelMap_TEST(IHarnessDesign design, Node sNode, Node eNode)
        {
            Dictionary<string, Segment> segmentModelMap = new Dictionary<string, Segment>();

            List<Node> nodes = new List<Node>();
            nodes.Add(sNode);
            nodes.Add(eNode);
            for (int i = 0; i < nodes.Count - 1; i++)
            {

                Node startNode = nodes[i];
                Node endNode = nodes[i + 1];

                List<RoutePath> routeList = PathFinder.FindPathMulti(startNode, endNode, design);

                foreach (RoutePath route in routeList)
                {
                  foreach(string SegmentID in route.SegmentList)
                  {
                      // Calling ToString on a string gives the same text, so the key and the
                      // lookup ID are the segment ID as it stands.
                      string SegmentsID = SegmentID.ToString();
                      Segment Segments = design.Document.Topologies.FindItem<Segment>(SegmentsID);
                      if (!segmentModelMap.ContainsKey(SegmentsID))

                          segmentModelMap.Add(SegmentsID, Segments);

                  }

                }
            }
            return segmentModelMap;
        }

        /// <summary>
        /// Concatenates the routes found between each pair of consecutive nodes, in dictionary
        /// order. Routes are kept whole and are not deduplicated, so a segment may appear in
        /// several returned routes.
        /// </summary>
        public static List<RoutePath> GetRoutePathList_TEST(IHarnessDesign design, Dictionary<string, Node> nodeModelMap)
        {
            List<RoutePath> RouteList = new List<RoutePath>();
            Dictionary<string, Segment> segmentModelMap = new Dictionary<string, Segment>();

            List<Node> nodes = new List<Node>(nodeModelMap.Values);
            for (int i = 0; i < nodes.Count - 1; i++)
            {

                Node startNode = nodes[i];
                Node endNode = nodes[i + 1];

                List<RoutePath> routeList = PathFinder.FindPathMulti(startNode, endNode, design);

                RouteList.AddRange(routeList);
            }
            return RouteList;
        }

        /// <summary>
        /// A linear scan that accepts a segment in either direction between the two node IDs. It
        /// returns the first match in collection order, or null when no segment joins them.
        /// </summary>
        public static Segment GetSegmentModelByFromToNodeID(IHarnessDesign design, String nodeID1, String nodeID2)
        {
            IList<Segment> segmentModels = design.Document.Topologies.GetItems<Segment>();
            foreach (Segment tempModel in segmentModels)
            {
                if ((tempModel.StartNodeId == nodeID1 && tempModel.EndNodeId == nodeID2) || (tempModel.StartNodeId == nodeID2 && tempModel.EndNodeId == nodeID1))
                {
                    return tempModel;
                }
            }
            return null;
        }

        //根据Segment获得穿过它的线
        public static List<WireList> GetWireListOnSegment(IHarnessDesign design, String segmentId)
        {
            // Loads the stored Design by the in-memory design's Id from the repository at the
            // configured project address, then loads its parent Revision. Null is returned for a
            // null design or when no stored design exists.
            if (design == null) return null;
            string projectAddress = HarnessAppSettings.ProjectAddress;
            MongoRepository<Design> designRepository = new MongoRepository<Design>(projectAddress);
            Design designModel = designRepository.GetById(design.Id);
            if (designModel == null) return null;
            MongoRepository<Revision> rRepository = new MongoRepository<Revision>(projectAddress);
            Revision rModel = rRepository.GetById(designModel.ParentRevisionId);

            List<WireList> ReturningList = new List<WireList>();

            Dictionary<String, CircuitReference> finalCircuitModelMap = new Dictionary<string, CircuitReference>();
            IList<CircuitReference> allcircuitModels = design.Document.Connectivities.GetItems<CircuitReference>();

            // For each wire in the revision, the circuits are routed by the wire's name. The wire
            // is included as a new copy when any circuit pair's segment ID list contains
            // segmentId.
            foreach (WireList WLtemp in rModel.WireList)
            {
                List<CircuitPair> Cplist = GetRouteCircuitListByCircuitName(design, WLtemp.WireName);
                foreach (CircuitPair cp in Cplist)

                    if (cp.SegmentIdList.Contains(segmentId))
                    {
                        ReturningList.Add(new WireList(WLtemp));
                        // Leaving the inner loop after the first hit keeps each wire in the result
                        // at most once, even when several of its circuit pairs cross the segment.
                        break;
                    }
            }

            return ReturningList;
        }

        /// <summary>
        /// Uses the neighbour-chain segments from GetSegmentModelMapByNodeModelMap, so only the
        /// first path between consecutive nodes contributes. Figures come from the Segment layer,
        /// keyed by UniqueName.
        /// </summary>
        public static Dictionary<string, IFigure> GetSegmentFigureMapByNodeModelMap(IHarnessDesign design, Dictionary<string, Node> nodeModelMap)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();

            Dictionary<string, Segment> segmentModelMap = GetSegmentModelMapByNodeModelMap(design, nodeModelMap);

            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            foreach (Segment segmentModel in segmentModelMap.Values)
            {
                IFigure figure = layer.FindFigure(segmentModel.Id);
                if (figure == null) continue;
                figureMap.Add(figure.UniqueName, figure);
            }
            return figureMap;
        }

        /// <summary>
        /// Collects every route FindPathMulti returns between consecutive nodes, in dictionary
        /// order. It then keeps the Segment-layer figures of the single route with the smallest
        /// summed virtual length. For example, routes totalling 120 and 80 return only the figures
        /// of the 80 route.
        /// </summary>
        public static Dictionary<string, IFigure> GetNearSegmentFigureMapByNodeModelMap(IHarnessDesign design, Dictionary<string, Node> nodeModelMap)
        {
            List<RoutePath> nodesRoute = new List<RoutePath>();
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();

            List<Node> nodes = new List<Node>(nodeModelMap.Values);
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            for (int i = 0; i < nodes.Count - 1; i++)
            {

                Node startNode = nodes[i];
                Node endNode = nodes[i + 1];

                List<RoutePath> routeList = PathFinder.FindPathMulti(startNode, endNode, design);

                nodesRoute.AddRange(routeList);
            }

            RoutePath ReturnRoutePath = new RoutePath();
            // A route is chosen only when its sum is below the current best, starting from this
            // value. If no route comes in below it, the empty map is returned.
            double TotalLength = 99999.99;

            foreach (RoutePath route in nodesRoute)
            {
                double routeDistance = 0.0;

                Dictionary<string, IFigure> figureMapTemp = new Dictionary<string, IFigure>();
                foreach (string SegmentID in route.SegmentList)
                {
                    Segment segmentsTemp = design.Document.Topologies.FindItem<Segment>(SegmentID);
                    // A segment's length is the first entry of its Properties, taken as
                    // VirtualLength.Value.Component and converted to an integer before it is added
                    // to the route total.
                    routeDistance += Convert.ToInt32(segmentsTemp.Properties.First().VirtualLength.Value.Component);
                    IFigure figure = layer.FindFigure(SegmentID);
                    if (figure != null)
                        figureMapTemp.Add(figure.UniqueName, figure);
                }
                // The comparison is strict, so when several routes tie at the smallest length, the
                // first one met is kept.
                if (TotalLength > routeDistance)
                {
                    TotalLength = routeDistance;
                    figureMap = figureMapTemp;
                }
            }
            return figureMap;
        }
        #endregion
    }
}
