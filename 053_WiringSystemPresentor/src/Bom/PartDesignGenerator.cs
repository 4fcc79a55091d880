/*
 * Builds the child harness design for one part number from a parent design. It creates a new
 * design, gives it the parent's topology from Copy(), and prunes that topology of nodes and
 * segments that do not apply to the part number. Everything else that does not apply is only
 * recorded, never deleted: part ids with their types go into a RemovePartIdContainer, and figure
 * ids go into a RemoveFigureContainer keyed by harness layer. Create returns both containers as a
 * pair. Whether an item applies comes from its option expression, checked against the PartList
 * with a per-expression cache, plus a map of wire names that are always dropped.
 * DeleteTopologyContainsFigures runs the steps in a fixed order, because later checks read what
 * earlier steps recorded: terminal branches, then remaining nodes and segments, then segments that
 * lost all their properties, then joints whose circuits are all gone, and then tapes and grommets,
 * which depend on the segment figures already marked.
 */
using System.Collections.Generic;
using Lemonade;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System;
using WiringSystem.Presentor.Helper;
using System.Linq;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Every result is built up in fields during Create and none of them is cleared, so a second
    /// Create call would start from the entries the first call left.
    /// </summary>
    public class PartDesignGenerator : ICreator<Pair<RemoveFigureContainer, RemovePartIdContainer>>
    {
        #region Constructors & public methods

        /// <summary>
        /// circuitPerCircuitPoints maps a circuit name to its contact-point count and may be null,
        /// in which case it is computed later. parentHangOnAnnoMap lists extra annotation ids per
        /// circuit id. exceptWireNameMap holds circuit names whose references are always removed.
        /// perSlotParts lists (part id, type) attachments per slot id.
        /// </summary>
        public PartDesignGenerator(CadControl cadControl, IHarnessDesign parentDesign, PartList partNumberRecord,
            string designId,
            Dictionary<string, int> circuitPerCircuitPoints,
            Dictionary<string, List<string>> parentHangOnAnnoMap,
            Dictionary<string, string> exceptWireNameMap,
            Dictionary<string, List<Pair<string, Type>>> perSlotParts)
        {
            m_cadControl = cadControl;
            m_parentDesign = parentDesign;
            m_partNumberRecord = partNumberRecord;
            // Holds option-expression results keyed by the expression with spaces removed, so each
            // distinct expression is passed to PartList.Pass only once.
            m_cacheOptionExpression = new Dictionary<string, bool>();

            // The part-id container carries the record's part number, so the caller can tell which
            // part the removal list belongs to.
            m_removePartIds = new RemovePartIdContainer()
                                  {
                                      PartNumber = partNumberRecord.PartNumber
                                  };
            m_designId = designId;
            m_circuitPerCircuitPointsMap = circuitPerCircuitPoints;
            m_ParentHangOnAnnoMap = parentHangOnAnnoMap;
            // Its Design is assigned only at the end of Create, after pruning, so the returned
            // container refers to the pruned child design.
            m_removeFigureContainer = new RemoveFigureContainer();
            m_exceptWireNameMap = exceptWireNameMap;
            m_perSlotParts = perSlotParts;
            // Receives segment ids whose tube attachments were removed; at the end of pruning
            // their figures may be rebuilt into m_reDrawSegDic.
            m_removeTubeOnSegmentList = new List<string>();

            m_reDrawSegDic = new Dictionary<string, IFigure>();
        }
        /// <summary>
        /// Creates a blank design with the given id and assigns it a topology taken from the parent
        /// through Copy(). It then removes nodes and segments from that topology and fills both
        /// removal containers. FirstItem of the returned pair holds the figure ids per layer plus
        /// the child design; SecondItem holds the part ids to drop.
        /// </summary>
        public Pair<RemoveFigureContainer, RemovePartIdContainer> Create()
        {
            var hd = new DesignCreator(m_cadControl).Create();
            hd.Id = m_designId;
            var newTopology = m_parentDesign.Document.Topologies.Copy();
            hd.Document.Topologies = newTopology;
            // Pruning must finish before the containers are handed out, because every removal list
            // is filled inside this call.
            DeleteTopologyContainsFigures(hd);
            var ret = new Pair<RemoveFigureContainer, RemovePartIdContainer>();
            m_removeFigureContainer.Design = hd;
            ret.FirstItem = m_removeFigureContainer;
            ret.SecondItem = m_removePartIds;
            return ret;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Drives all pruning. Node and segment decisions use the child topology, while
        /// assignments, connectivity and relations are read from the parent design. Step order
        /// matters: DeleteNodes skips nodes that the first pass already handled; segments flagged
        /// as broken are only known after DeleteSegments; joint removal reads the circuit ids
        /// recorded so far; and tape and grommet checks read the segment figures already marked for
        /// removal.
        /// </summary>
        private void DeleteTopologyContainsFigures(IHarnessDesign childPartDesign)
        {
            var nodesOfChildPartDesignList = childPartDesign.Document.Topologies.GetItems<Node>();
            var partAssignments = m_parentDesign.Document.PartAssignments;
            var relationContainer = m_parentDesign.RelationContainer;
            // Holds nodes and segments queued for removal from terminal branches. Segments are
            // removed only after the first loop, so FindOneLevelBranchPath still sees the whole
            // topology while the loop runs.
            var delTopologyPair = new Pair<List<Node>, List<Segment>>(new List<Node>(), new List<Segment>());
            // Records the terminal nodes seen in the first pass so that DeleteNodes does not
            // evaluate them a second time.
            var preSearchTerminalNodes = new Dictionary<string, Node>();
            var reDelNodes = new Dictionary<string, Node>();

            foreach (var node in nodesOfChildPartDesignList)
            {
                // The first pass handles only terminal nodes, meaning nodes with zero or one
                // connected segment; junctions and through-nodes are left to DeleteNodes.
                if (node.ConnectedSegments.Count > 1)
                    continue;

                preSearchTerminalNodes.Add(node.Id, node);
                // The connector count is the target for nodeConnectors below. The branch is pruned
                // only when this many connectors on the node have been found deletable.
                int nodeConnectorCounter = GetConnectorCounterOnNode(node);
                int nodeConnectors = 0;
                // Iterates over a copy because node.RemoveAssignment is called inside the loop,
                // and changing node.Assignments while enumerating it would break the enumeration.
                List<AssignmentInfo> assignments = new List<AssignmentInfo>(node.Assignments);
                // The connector count is part of assignments.Count, so this holds only for a
                // terminal node with no assignments at all. Such a dangling end has its branch
                // pruned at once.
                if ((nodeConnectorCounter + assignments.Count) == 0)
                {
                    delTopologyPath(childPartDesign, node, delTopologyPair, partAssignments, relationContainer);
                }

                foreach (var assg in assignments)
                {
                    if (assg.Category == ItemCategoryConverter.ToValue(typeof(ConnectorAssignment)))
                    {
                        var ca = partAssignments.FindItem<ConnectorAssignment>(assg.Id);
                        if (ca == null)
                            continue;
                        bool canDeleteConnector = false;
                        // canDeleteConnector becomes true when the connector itself fails its
                        // option, or when every circuit on it is dropped. delCircuits holds the
                        // circuits to drop in either case.
                        List<CircuitReference> delCircuits = GetDeletableCircuitRefs(m_parentDesign, ca, out canDeleteConnector);

                        if (canDeleteConnector)
                        {
                            nodeConnectors++;
                            // Example: a node with two connectors. When the first is deletable the
                            // count is 1 of 2 and nothing is pruned; when the second is deletable
                            // it reaches 2 of 2 and the branch is queued. If either connector
                            // stays, the node and its branch stay too.
                            if (nodeConnectorCounter == nodeConnectors)
                            {
                                delTopologyPath(childPartDesign, node, delTopologyPair, partAssignments, relationContainer);
                            }
                            node.RemoveAssignment(assg.Id);
                            DeleteConnector(relationContainer, ca);
                        }
                        else
                        {
                            // The connector stays, so only its associated parts that fail their
                            // own option expression are dropped.
                            DeleteChildPartAssignmentsForConnector(relationContainer, ca);
                        }
                        // Circuits are dropped whether or not the connector stays. Slot
                        // attachments are then checked against those same circuits.
                        DeleteCircuitRefs(delCircuits);
                        DeleteSlotAttachmentParts(relationContainer, delCircuits, ca);
                    }
                    else
                    {
                        // A non-connector assignment is looked up by id and category in the
                        // parent's part assignments. It is dropped with its text figures only when
                        // it is found and fails its option; an empty expression counts as passing.
                        BaseItem item = partAssignments.FindItem(assg.Id, assg.Category);
                        if (item != null && NotPassOptionExpression(item.OptionExpression.Content))
                        {
                            AddRemoveFigureId(HarnessLayerType.Others, assg.Id);
                            DeleteChildTextFigures(relationContainer, assg.Id);
                        }
                    }
                }
            }

            // Nodes queued from terminal branches lose their figure and every non-connector
            // assignment, and are then taken out of the child topology.
            foreach (var node in delTopologyPair.FirstItem)
            {
                DeleteAllNodeConcernItems(partAssignments, relationContainer, node);
                childPartDesign.Document.Topologies.RemoveItem<Node>(node.Id);
            }

            // Segment assignments on these branches were already handled by delTopologyPath
            // through DeleteSegments with canDelAll true, so here the segments are only removed
            // from the topology.
            foreach (var segment in delTopologyPair.SecondItem)
            {
                childPartDesign.Document.Topologies.RemoveItem<Segment>(segment.Id);
            }

            // delAll is false, so each remaining node keeps its figure. Only connectors and other
            // assignments that fail their checks are dropped from it.
            DeleteNodes(partAssignments, relationContainer, childPartDesign.Document.Topologies.GetItems<Node>(), preSearchTerminalNodes, false);

            var brokenSegments = new Dictionary<string, string>();
            // Segments are filtered by option. Any segment whose every property fails is fully
            // removed and its id is added to brokenSegments, keyed and valued by that same id.
            DeleteSegments(partAssignments, relationContainer, childPartDesign.Document.Topologies.GetItems<Segment>(), false, brokenSegments);

            var reDelSegments = new Dictionary<string, Segment>();
            foreach (var brokenSegId in brokenSegments.Values)
            {
                // The check skips broken segments already collected while tracing an earlier
                // broken segment, because AddReDeletableTopology adds to reDelSegments without a
                // duplicate check.
                if (reDelSegments.ContainsKey(brokenSegId))
                    continue;
                var brokenSegment = childPartDesign.Document.Topologies.FindItem<Segment>(brokenSegId);
                AddReDeletableTopology(childPartDesign, brokenSegment, reDelNodes, reDelSegments);
            }

            foreach (var segment in reDelSegments.Values)
            {
                // A broken segment is passed through DeleteSegment a second time, now with
                // canDelAll true, so every assignment still on it is dropped. Dangling branches
                // collected from its ends are handled the same way.
                DeleteSegment(partAssignments, relationContainer, segment, true, null);
                childPartDesign.Document.Topologies.RemoveItem<Segment>(segment.Id);
            }

            foreach (var node in reDelNodes.Values)
            {
                DeleteAllNodeConcernItems(partAssignments, relationContainer, node);
                childPartDesign.Document.Topologies.RemoveItem<Node>(node.Id);
            }
            // Must come after all circuit removals above, because it counts the circuit-reference
            // ids already in m_removePartIds.
            RemoveParentCircuitDeletedCenterStrips(m_parentDesign, relationContainer);

            var etcParts = m_parentDesign.Document.PartAssignments.GetItems<EtcAssignment>();
            foreach (var etcPart in etcParts)
            {
                DeleteEtcPartAssignmentByOption(relationContainer, etcPart);
            }

            // Figures of tapes, grommets, cross tapes and FigureInfo that have no one-to-one
            // relation are marked here, whatever their option expressions.
            RemoveGarbageConnectorTable();

            // Option tapes, protection tapes and grommets are checked against the segment figures
            // marked so far. Cross tapes are checked against the child topology as it stands after
            // the removals above.
            var optionTapeItems = m_parentDesign.Document.PartAssignments.GetItems<OptionTapeAssignment>();
            foreach (var protectionTapeItem in optionTapeItems)
            {
                DeleteOptionTape(relationContainer, protectionTapeItem);
            }

            var protectionTapeItems = m_parentDesign.Document.PartAssignments.GetItems<ProtectionAssignment>();
            foreach (var protectionTapeItem in protectionTapeItems)
            {
                DeleteMultiSegmentsLocationPart(relationContainer, protectionTapeItem);
            }

            var grommetItems = m_parentDesign.Document.PartAssignments.GetItems<GrommetAssignment>();
            foreach (var grommetItem in grommetItems)
            {
                DeleteMultiSegmentsLocationPart(relationContainer, grommetItem);
            }

            var crossTapeItems = m_parentDesign.Document.PartAssignments.GetItems<CrossTapeAssignment>();
            foreach (var crosstapeItem in crossTapeItems)
            {
                DeleteCrossTape(childPartDesign, relationContainer, crosstapeItem);
            }

            // A segment whose tube was removed is restored only when the segment figure itself is
            // not already marked for removal.
            foreach (var segId in m_removeTubeOnSegmentList)
            {
                var delFigureIds = m_removeFigureContainer.Removers[HarnessLayerType.Segment];
                if (!delFigureIds.ContainsKey(segId))
                    SegmentRestoration(segId);
            }

            // Last pass: remaining etc and default assignments that fail their option. Ids already
            // recorded are skipped inside DeletePartAssignment.
            DeleteMiscs(relationContainer, m_parentDesign);
        }
        /// <summary>
        /// Sorts every figure in the parent's figure container by category. A tape, grommet,
        /// cross-tape or FigureInfo figure is marked for removal when no one-to-one relation exists
        /// under its unique name. Protection, grommet and option-tape figures go to the Others
        /// layer; cross-tape and FigureInfo figures go to the Annotation layer.
        /// </summary>
        private void RemoveGarbageConnectorTable()
        {
            List<IFigure> patsReferenceSegments = new List<IFigure>();
            List<IFigure> optionTapeFigures = new List<IFigure>();
            List<IFigure> protectionTapeFigures = new List<IFigure>();
            List<IFigure> grommetFigures = new List<IFigure>();
            List<IFigure> crossTapeFigures = new List<IFigure>();
            List<IFigure> FigureInfos = new List<IFigure>();
            // ColorManagementAnnotation figures are collected only to be tested against the fit
            // boxes of unrelated grommets below.
            foreach (var fig in m_parentDesign.Presentor.FigureContainer.AllFigures)
            {
                if (fig.Category == ItemCategoryConverter.ToValue(typeof(OptionTapeAssignment)))
                {
                    optionTapeFigures.Add(fig);
                }
                else if (fig.Category == ItemCategoryConverter.ToValue(typeof(ProtectionAssignment)))
                {
                    protectionTapeFigures.Add(fig);
                }
                else if (fig.Category == ItemCategoryConverter.ToValue(typeof(GrommetAssignment)))
                {
                    grommetFigures.Add(fig);
                }
                else if (fig.Category == ItemCategoryConverter.ToValue(typeof(CrossTapeAssignment)))
                {
                    crossTapeFigures.Add(fig);
                }
                else if (fig.Category == ItemCategoryConverter.ToValue(typeof(ColorManagementAnnotation)))
                {
                    patsReferenceSegments.Add(fig);
                }
                else if (fig.Category == ItemCategoryConverter.ToValue(typeof(FigureInfo)))
                {
                    FigureInfos.Add(fig);
                }
            }
            var rc = m_parentDesign.RelationContainer;
            if (protectionTapeFigures.Count != 0)
            {
                foreach (var figure in protectionTapeFigures)
                {
                    if (!rc.OneToOneRelations.ContainsKey(figure.UniqueName))
                    {
                        AddRemoveFigureId(HarnessLayerType.Others, figure.UniqueName);
                    }
                }
            }
            if (grommetFigures.Count != 0)
            {
                foreach (var figure in grommetFigures)
                {
                    if (!rc.OneToOneRelations.ContainsKey(figure.UniqueName))
                    {
                        // When a grommet figure has no relation, every color-management annotation
                        // whose fit box intersects the grommet's fit box is dropped with it.
                        AddRemoveFigureId(HarnessLayerType.Others, figure.UniqueName);
                        var grommetFitBox = figure.FitBox;
                        foreach (var pats in patsReferenceSegments)
                        {
                            var patFitBox = pats.FitBox;
                            if (GeometryUtil.IsIntersectFitBox(grommetFitBox, patFitBox, true))
                            {
                                AddRemoveFigureId(HarnessLayerType.Annotation, pats.UniqueName);
                            }
                        }
                    }
                }
            }
            if (crossTapeFigures.Count != 0)
            {
                foreach (var figure in crossTapeFigures)
                {
                    if (!rc.OneToOneRelations.ContainsKey(figure.UniqueName))
                    {
                        AddRemoveFigureId(HarnessLayerType.Annotation, figure.UniqueName);
                    }
                }
            }
            if (FigureInfos.Count != 0)
            {
                foreach (var figure in FigureInfos)
                {
                    if (!rc.OneToOneRelations.ContainsKey(figure.UniqueName))
                    {
                        AddRemoveFigureId(HarnessLayerType.Annotation, figure.UniqueName);
                    }
                }
            }
            if (optionTapeFigures.Count != 0)
            {
                foreach (var figure in optionTapeFigures)
                {
                    if (!rc.OneToOneRelations.ContainsKey(figure.UniqueName))
                    {
                        AddRemoveFigureId(HarnessLayerType.Others, figure.UniqueName);
                    }
                }
            }
        }
        /// <summary>
        /// Queues the branch that FindOneLevelBranchPath returns from a terminal node. The path's
        /// last node is kept: it is only unlinked from the path's last segment. For example, nodes
        /// [A, B, C] with segments [s1, s2] unlink C from s2 and queue A, B, s1 and s2. The queued
        /// segments have every assignment dropped right away. If either list comes back empty, only
        /// the starting node is queued.
        /// </summary>
        private void delTopologyPath(IHarnessDesign childPartDesign, Node node, Pair<List<Node>, List<Segment>> delTopologyPair, IHarnessItemContainer partAssignments,
            IRelationContainer rc)
        {
            Pair<List<Node>, List<Segment>> path = PathFinder.FindOneLevelBranchPath(childPartDesign.Document.Topologies, node);
            if (path.FirstItem.Count > 0 && path.SecondItem.Count > 0)
            {
                int fiLastIndex = path.FirstItem.Count - 1;
                var lastNode = path.FirstItem[fiLastIndex];
                int seLastIndex = path.SecondItem.Count - 1;
                var lastSegment = path.SecondItem[seLastIndex];
                // The link is cut right away, so the kept end node no longer counts this segment
                // when its connections are checked later.
                lastNode.RemoveSegmentConnection(lastSegment.Id);
                path.FirstItem.RemoveAt(fiLastIndex);
                CopyDeletableTopologyPath(delTopologyPair, path);
                DeleteSegments(partAssignments, rc, path.SecondItem, true, null);
            }
            else
            {
                delTopologyPair.FirstItem.Add(node);
            }
        }
        /// <summary>
        /// Queues a broken segment and unlinks it from both of its end nodes. When both ends had at
        /// least three segments, each still has two or more afterwards and nothing else is traced.
        /// Otherwise each end is handed to AddReDeletablePath, which acts only on an end that now
        /// has at most one segment. Example: the begin node drops from 3 to 2 segments and is left
        /// alone, while the end node drops from 2 to 1 and its branch is traced for removal.
        /// </summary>
        private void AddReDeletableTopology(IHarnessDesign childPartDesign, Segment brokenSegment,
            Dictionary<string, Node> reDelNodes, Dictionary<string, Segment> reDelSegments)
        {
            string brokenSegId = brokenSegment.Id;
            reDelSegments.Add(brokenSegId, brokenSegment);
            string beginNodeId = brokenSegment.StartNodeId;
            string endNodeId = brokenSegment.EndNodeId;
            Node beginNode = childPartDesign.Document.Topologies.FindItem<Node>(beginNodeId);
            Node endNode = childPartDesign.Document.Topologies.FindItem<Node>(endNodeId);
            if (beginNode.ConnectedSegments.Count >= 3 && endNode.ConnectedSegments.Count >= 3)
            {
                beginNode.RemoveSegmentConnection(brokenSegId);
                endNode.RemoveSegmentConnection(brokenSegId);
            }
            else
            {
                beginNode.RemoveSegmentConnection(brokenSegId);
                endNode.RemoveSegmentConnection(brokenSegId);
                AddReDeletablePath(childPartDesign, beginNode, reDelNodes, reDelSegments);
                AddReDeletablePath(childPartDesign, endNode, reDelNodes, reDelSegments);
            }
        }
        /// <summary>
        /// Does nothing unless the node is now terminal. It then traces the node's one-level
        /// branch. The last node on the path is kept only when it has at least three connections,
        /// in which case it is just unlinked from the last segment; otherwise the whole path, last
        /// node included, is queued. Paths traced from both ends of a segment can overlap, so both
        /// maps are checked before adding.
        /// </summary>
        private void AddReDeletablePath(IHarnessDesign childPartDesign, Node node,
            Dictionary<string, Node> reDelNodes, Dictionary<string, Segment> reDelSegments)
        {
            if (node.ConnectedSegments.Count > 1)
                return;
            Pair<List<Node>, List<Segment>> complementaryPath = PathFinder.FindOneLevelBranchPath(childPartDesign.Document.Topologies, node);
            if (complementaryPath.FirstItem.Count == 0)
                return;

            int fiLastIndex = complementaryPath.FirstItem.Count - 1;
            var lastNode = complementaryPath.FirstItem[fiLastIndex];
            int seLastIndex = complementaryPath.SecondItem.Count - 1;
            var lastSegment = complementaryPath.SecondItem[seLastIndex];
            if (lastNode.ConnectedSegments.Count >= 3)
            {
                lastNode.RemoveSegmentConnection(lastSegment.Id);
                complementaryPath.FirstItem.RemoveAt(fiLastIndex);
            }

            foreach (var n in complementaryPath.FirstItem)
            {
                if (!reDelNodes.ContainsKey(n.Id))
                    reDelNodes.Add(n.Id, n);
            }
            foreach (var seg in complementaryPath.SecondItem)
            {
                if (!reDelSegments.ContainsKey(seg.Id))
                    reDelSegments.Add(seg.Id, seg);
            }
        }
        /// <summary>
        /// Counts only assignments whose category equals the ConnectorAssignment category value.
        /// </summary>
        private int GetConnectorCounterOnNode(Node node)
        {
            int counter = 0;
            foreach (var assg in node.Assignments)
            {
                if (assg.Category == ItemCategoryConverter.ToValue(typeof(ConnectorAssignment)))
                    counter++;
            }
            return counter;
        }
        /// <summary>
        /// Records the etc part id, its text figures and its figure in the Others layer when the
        /// part fails its option. Because the id is recorded here first, DeleteMiscs later finds it
        /// already present and skips it.
        /// </summary>
        private void DeleteEtcPartAssignmentByOption(IRelationContainer rc, EtcAssignment etc)
        {
            if (NotPassOptionExpression(etc.OptionExpression.Content))
            {
                AddRemoveId(etc);
                DeleteChildTextFigures(rc, etc.Id);
                AddRemoveFigureId(HarnessLayerType.Others, etc.Id);
            }
        }
        /// <summary>
        /// Used for option tapes. The tape is removed when it fails its option, or when
        /// CanRemoveMultiSegmentLocationAssignment finds too little of its reference segments left.
        /// Its associated parts are then dropped recursively.
        /// </summary>
        private void DeleteOptionTape(IRelationContainer rc, MultiSegmentLocationAssignment msla)
        {
            if (NotPassOptionExpression(msla.OptionExpression.Content) || CanRemoveMultiSegmentLocationAssignment(msla))
            {
                AddRemoveId(msla);
                DeleteChildTextFigures(rc, msla.Id);
                AddRemoveFigureId(HarnessLayerType.Others, msla.Id);
                DeleteChildPartAssignments(rc, msla.AssociatedPartAssignments);
            }
        }
        /// <summary>
        /// Same rule as DeleteOptionTape, used for protection tapes and grommets. The option-tape
        /// branch inside CanRemoveMultiSegmentLocationAssignment is chosen by the runtime type, not
        /// by which of these two methods called it.
        /// </summary>
        private void DeleteMultiSegmentsLocationPart(IRelationContainer rc, MultiSegmentLocationAssignment msla)
        {
            if (NotPassOptionExpression(msla.OptionExpression.Content) || CanRemoveMultiSegmentLocationAssignment(msla))
            {
                AddRemoveId(msla);
                DeleteChildTextFigures(rc, msla.Id);
                AddRemoveFigureId(HarnessLayerType.Others, msla.Id);
                DeleteChildPartAssignments(rc, msla.AssociatedPartAssignments);
            }
        }
        /// <summary>
        /// A cross tape is removed when it fails its option, or when the node it is attached to is
        /// gone or no longer a junction. It has no associated parts to follow.
        /// </summary>
        private void DeleteCrossTape(IHarnessDesign childDesign, IRelationContainer rc, CrossTapeAssignment ct)
        {
            if (NotPassOptionExpression(ct.OptionExpression.Content) || CanRemoveCrossTape(ct, childDesign, rc))
            {
                AddRemoveId(ct);
                DeleteChildTextFigures(rc, ct.Id);
                AddRemoveFigureId(HarnessLayerType.Others, ct.Id);
            }
        }
        /// <summary>
        /// Returns true when a tape or grommet has lost enough of its reference segments. Reference
        /// segment figures that are already marked for removal are left out before
        /// AppHelper.GetReferenceSegments measures what remains. For an option tape, the values in
        /// the returned map are summed and a sum below 3 means remove. For other types, removal
        /// happens only when no reference segment remains in the map. An assignment with no
        /// reference segments, or with no figure in the Others layer, is never removed here.
        /// </summary>
        private bool CanRemoveMultiSegmentLocationAssignment(MultiSegmentLocationAssignment msla)
        {
            ILayer layer = AppHelper.GetLayer(m_parentDesign, HarnessLayerType.Others);
            ILayer segLayer = AppHelper.GetLayer(m_parentDesign, HarnessLayerType.Segment);
            // Reads the Segment layer removals recorded so far, which is why tapes and grommets
            // are checked only after all segment passes.
            var rSegMap = m_removeFigureContainer.Removers[HarnessLayerType.Segment];
            bool multiSegOption = msla is OptionTapeAssignment;
            var msLocationFig = layer.FindFigure(msla.Id);
            if (msLocationFig == null)
                return false;
            var allReferenceSegFigures = from preReferenceSegFigure in segLayer.Figures
                                         where msla.ReferenceSegments.Contains(preReferenceSegFigure.UniqueName)
                                         && !rSegMap.ContainsKey(preReferenceSegFigure.UniqueName)
                                         select preReferenceSegFigure;
            var realReferenceSegsMap = AppHelper.GetReferenceSegments(msLocationFig, allReferenceSegFigures, multiSegOption);
            int allSegLength = realReferenceSegsMap.Values.Sum();
            if (multiSegOption)
            {
                if (msla.ReferenceSegments.Count > 0 && allSegLength < 3)
                    return true;
            }
            else
            {
                if (msla.ReferenceSegments.Count > 0 && realReferenceSegsMap.Count == 0)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Looks up the node named by the cross tape's parent relation id in the child topology. If
        /// that node was removed, or has fewer than three connected segments left, the tape is
        /// removable. Example: a node that had three segments and lost one to pruning now has two,
        /// so the tape goes.
        /// </summary>
        private bool CanRemoveCrossTape(CrossTapeAssignment ct, IHarnessDesign childDesign, IRelationContainer rc)
        {
            var ctId = ct.Id;
            var oneToOneRelation = rc.OneToOneRelations[ctId];
            Debug.Assert(oneToOneRelation != null);
            string parentRelationId = oneToOneRelation.ParentRelationId;
            Debug.Assert(!String.IsNullOrEmpty(parentRelationId));
            var node = childDesign.Document.Topologies.FindItem<Node>(parentRelationId);
            if (node == null)
                return true;
            if (node.ConnectedSegments.Count < 3)
                return true;
            return false;
        }

        /// <summary>
        /// Marks the node figure, plus the id, figure and text figures of every non-connector
        /// assignment on the node. Connector assignments are skipped here.
        /// </summary>
        private void DeleteAllNodeConcernItems(IHarnessItemContainer partAssignments, IRelationContainer rc, Node node)
        {
            AddRemoveFigureId(HarnessLayerType.Node, node.Id);

            foreach (var nodeAssignment in node.Assignments)
            {
                if (nodeAssignment.Category == ItemCategoryConverter.ToValue(typeof(ConnectorAssignment)))
                    continue;
                AddRemoveId(nodeAssignment);
                AddRemoveFigureId(HarnessLayerType.Others, nodeAssignment.Id);
                DeleteChildTextFigures(rc, nodeAssignment.Id);
            }
        }

        /// <summary>
        /// Skips the nodes the first pass already handled. With delAll set, the node figure and
        /// every assignment on it are dropped. With delAll clear, connectors are dropped only when
        /// deletable, while their failing circuits are dropped regardless, and other assignments
        /// are dropped when they fail their option. Removed assignment ids are collected and taken
        /// off the node after the loop, so node.Assignments is not changed during enumeration.
        /// </summary>
        private void DeleteNodes(IHarnessItemContainer partAssignments, IRelationContainer rc, IEnumerable<Node> delNodes, IDictionary<string, Node> preSearchTerminalNodes, bool delAll)
        {
            foreach (var node in delNodes)
            {
                if (preSearchTerminalNodes.ContainsKey(node.Id))
                    continue;
                if (delAll)
                {
                    AddRemoveFigureId(HarnessLayerType.Node, node.Id);
                }

                var delAssignments = new List<string>();

                foreach (var assg in node.Assignments)
                {
                    if (assg.Category == ItemCategoryConverter.ToValue(typeof(ConnectorAssignment)))
                    {
                        var ca = partAssignments.FindItem<ConnectorAssignment>(assg.Id);
                        if (ca == null)
                        {
                            continue;
                        }
                        if (delAll)
                        {
                            DeleteConnector(rc, ca);
                            List<CircuitReference> allCircuitRefs = GetAllDeletableCircuitRefs(m_parentDesign, ca);
                            DeleteCircuitRefs(allCircuitRefs);
                        }
                        else
                        {
                            bool canDeleteConnector = false;
                            List<CircuitReference> delCircuits = GetDeletableCircuitRefs(m_parentDesign, ca, out canDeleteConnector);
                            if (canDeleteConnector)
                            {
                                delAssignments.Add(assg.Id);
                                DeleteConnector(rc, ca);
                            }
                            DeleteCircuitRefs(delCircuits);
                        }                      
                    }
                    else
                    {
                        BaseItem item = partAssignments.FindItem(assg.Id, assg.Category);
                        bool notPassOptionExpression = (item != null && NotPassOptionExpression(item.OptionExpression.Content));
                        // The non-short-circuit | has the same result as || here, since both
                        // operands are plain bools that were already evaluated.
                        if (delAll | notPassOptionExpression)
                        {
                            delAssignments.Add(assg.Id);
                            AddRemoveFigureId(HarnessLayerType.Others, assg.Id);
                            DeleteChildTextFigures(rc, assg.Id);
                        }
                    }
                }

                foreach (var delAss in delAssignments)
                {
                    node.RemoveAssignment(delAss);
                }
            }
        }
        /// <summary>
        /// Tries the connector, strip-split-joint and ultrasonic lookups in that order, and returns
        /// the first match cast to ConnectorAssignment, or null when none is found.
        /// </summary>
        private ConnectorAssignment GetConnectorAssignment(IHarnessItemContainer partAssignments, string id)
        {
            ConnectorAssignment ca = partAssignments.FindItem<ConnectorAssignment>(id);
            if (ca != null)
                return ca as ConnectorAssignment;
            StripSplitJointAssignment ssj = partAssignments.FindItem<StripSplitJointAssignment>(id);
            if (ssj != null)
                return ssj as ConnectorAssignment;
            UltraSonicAssignment us = partAssignments.FindItem<UltraSonicAssignment>(id);
            if (us != null)
                return us as ConnectorAssignment;
            return null;
        }

        /// <summary>
        /// Handles one segment. canDelAll drops everything on it. Otherwise only properties that
        /// fail their option are removed, and if every property fails, the whole segment is dropped
        /// and its id is recorded in pathBrokenRoleSegments. A segment with no properties at all
        /// meets that test (0 of 0), so it is also treated as fully removed. Connector-like
        /// assignments go through the circuit checks; tube and default assignments go through
        /// option checks.
        /// </summary>
        private void DeleteSegment(IHarnessItemContainer partAssignments, IRelationContainer rc, Segment delSegment,
                                   bool canDelAll, Dictionary<string, string> pathBrokenRoleSegments)
        {
            bool delAll = canDelAll;
            bool optionDelAll = false;

            if (delAll)
            {
                DeleteSegmentProperties(delSegment);
            }
            else
            {
                DeleteSegmentPropertiesByOptionExpression(delSegment, out optionDelAll);
            }

            if (optionDelAll)
            {
                delAll = true;
                // pathBrokenRoleSegments is null for callers that do not collect broken segments,
                // such as the branch passes that already delete everything.
                if (pathBrokenRoleSegments != null)
                {
                    pathBrokenRoleSegments.Add(delSegment.Id, delSegment.Id);
                }
            }  

            if (delAll)
            {
                AddRemoveFigureId(HarnessLayerType.Segment, delSegment.Id);
            }

            var removingAssg = new List<string>();
            bool needRestoration = false;

            foreach (var segmentConcernItem in delSegment.Assignments)
            {
                if (segmentConcernItem.Category == ItemCategoryConverter.ToValue(typeof(ConnectorAssignment))
                    || segmentConcernItem.Category == ItemCategoryConverter.ToValue(typeof(StripSplitJointAssignment))
                    || segmentConcernItem.Category == ItemCategoryConverter.ToValue(typeof(UltraSonicAssignment)))
                {
                    ConnectorAssignment ca = GetConnectorAssignment(partAssignments, segmentConcernItem.Id);
                    if (ca != null)
                    {
                        bool canDeleteConnector = false;
                        // When the whole segment is removed, every circuit on the connector goes.
                        // Otherwise only the filtered circuits go, and canDeleteConnector decides
                        // whether the connector itself follows.
                        List<CircuitReference> delCircuits = delAll ? GetAllDeletableCircuitRefs(m_parentDesign, ca) : GetDeletableCircuitRefs(m_parentDesign, ca, out canDeleteConnector);
                        if (delAll | canDeleteConnector)
                        {
                            removingAssg.Add(segmentConcernItem.Id);
                            AddRemoveFigureId(HarnessLayerType.Others, segmentConcernItem.Id);
                            // Strip-split joints are recorded under the joint category and have
                            // their one-to-one annotation texts marked; other connector types go
                            // through DeleteConnector with their slots and cavities.
                            if (segmentConcernItem.Category == ItemCategoryConverter.ToValue(typeof(StripSplitJointAssignment)))
                            {
                                DeleteJoint(rc, ca);
                                DeleteJointAssignmentContainsFigures(ca as StripSplitJointAssignment);
                            }
                            else
                            {
                                DeleteConnector(rc, ca);
                            }
                        }

                        DeleteCircuitRefs(delCircuits);
                    }
                }
                else
                {
                    BaseItem seabItem = FindSegmentEtcAttachmentItem(partAssignments, segmentConcernItem);
                    if (seabItem != null)
                    {
                        TubeAssignment tubeItem = seabItem as TubeAssignment;

                        if (delAll || NotPassOptionExpression(seabItem.OptionExpression.Content))
                        {
                            removingAssg.Add(segmentConcernItem.Id);
                            AddRemoveFigureId(HarnessLayerType.Others, segmentConcernItem.Id);
                            DeleteChildTextFigures(rc, segmentConcernItem.Id);
                            // A removed tube records its segment once, so SegmentRestoration can
                            // later rebuild that segment figure.
                            if (tubeItem != null && !m_removeTubeOnSegmentList.Contains(delSegment.Id))
                            {
                                m_removeTubeOnSegmentList.Add(delSegment.Id);
                            }
                        }
                        else
                        {
                            // A tube that stays on this segment cancels the restoration below.
                            // Example: one tube removed and one kept leaves the segment id out of
                            // m_removeTubeOnSegmentList.
                            if (tubeItem != null)
                                needRestoration = true;
                        }
                    }
                }
            }

            if (needRestoration)
            {
                m_removeTubeOnSegmentList.Remove(delSegment.Id);
            }

            foreach (var ri in removingAssg)
            {
                delSegment.RemoveAssignment(ri);
            }
        }
        /// <summary>
        /// Looks up the segment figure in the parent's Segment layer. If it is already a
        /// SegmentFigure, nothing is done. Otherwise a replacement figure is built from its
        /// geometry, given the same unique name, stroke style and category, and stored in
        /// m_reDrawSegDic under the segment id. Add requires each id only once; the Contains check
        /// when ids are listed keeps them unique.
        /// </summary>
        private void SegmentRestoration(string SegId)
        {
            ILayer layer = AppHelper.GetLayer(m_parentDesign, HarnessLayerType.Segment);
            IFigure fig = layer.FindFigure(SegId);
            var segfig = fig as SegmentFigure;
            if (segfig != null)
                return;
            IFigure newFig = GetSegmentByLineType(fig);
            newFig.UniqueName = SegId;
            newFig.SetStrokeStyle(fig);
            newFig.Category = fig.Category;
            m_reDrawSegDic.Add(SegId, newFig);
        }
        /// <summary>
        /// A figure that is a single line becomes a SegmentFigure between its two end points. Any
        /// other figure goes through its poly points and becomes a polyline.
        /// </summary>
        private IFigure GetSegmentByLineType(IFigure lineFigure)
        {
            ILineSegment line = lineFigure as ILineSegment;
            if (line == null)
            {
                IPolyPoint pp = AppHelper.GetPolyPoint(lineFigure);
                return GetMultiSegmentsByLineType(pp, 1);
            }
            else
            {
                var radius = m_parentDesign.SheetInformation.GridStepX * 0.15;
                var startPoint = new PointD(line.X1, line.Y1);
                var endPoint = new PointD(line.X2, line.Y2);
                return new SegmentFigure(startPoint, endPoint);
            }
        }
        /// <summary>
        /// Returns null when the figure has no poly points. Otherwise the points are copied into a
        /// new PolylineFigure.
        /// </summary>
        private IFigure GetMultiSegmentsByLineType(IPolyPoint pp, int lineType)
        {
            if (pp == null)
                return null;
            var radius = m_parentDesign.SheetInformation.GridStepX * 0.15;
            PointD[] allPoints = GeometryUtil.CopyPoints(pp);
            return new PolylineFigure(allPoints);
        }
        private void DeleteSegments(IHarnessItemContainer partAssignments, IRelationContainer rc, IEnumerable<Segment> delSegments,
            bool canDelAll, Dictionary<string, string> pathBrokenRoleSegments)
        {
            foreach (var delSegment in delSegments)
            {
                DeleteSegment(partAssignments, rc, delSegment, canDelAll, pathBrokenRoleSegments);
            }
        }
        /// <summary>
        /// The tube category is looked up as TubeAssignment; every other category is looked up as
        /// DefaultAssignment. A lookup that finds nothing returns null, and DeleteSegment then
        /// skips that assignment.
        /// </summary>
        private BaseItem FindSegmentEtcAttachmentItem(IHarnessItemContainer hic, AssignmentInfo ai)
        {
            BaseItem bi = null;
            if (ai.Category == ItemCategoryConverter.ToValue(typeof(TubeAssignment)))
                bi = hic.FindItem<TubeAssignment>(ai.Id);
            else
                bi = hic.FindItem<DefaultAssignment>(ai.Id);
            return bi;
        }

        /// <summary>
        /// Marks the annotation texts of the joint's one-to-one relation in the parent design.
        /// Unlike DeleteChildTextFigures, this does not read one-to-many connections.
        /// </summary>
        private void DeleteJointAssignmentContainsFigures(StripSplitJointAssignment jointAssignment)
        {
            if (m_parentDesign.RelationContainer.OneToOneRelations.ContainsKey(jointAssignment.Id))
            {
                var oto = m_parentDesign.RelationContainer.OneToOneRelations[jointAssignment.Id];
                foreach (var txtId in oto.AnnotationTextIds)
                {
                    AddRemoveFigureId(HarnessLayerType.Annotation, txtId);
                }
            }
        }

        /// <summary>
        /// Marks the four annotation figures of every property, wherever an annotation id is set.
        /// The properties themselves stay in the segment's list.
        /// </summary>
        private void DeleteSegmentProperties(Segment segment)
        {
            foreach (var prop in segment.Properties)
            {
                if (!string.IsNullOrEmpty(prop.VirtualLength.AnnotationId))
                    AddRemoveFigureId(HarnessLayerType.Annotation, prop.VirtualLength.AnnotationId);
                if (!string.IsNullOrEmpty(prop.TappingMaterial.AnnotationId))
                    AddRemoveFigureId(HarnessLayerType.Annotation, prop.TappingMaterial.AnnotationId);
                if (!string.IsNullOrEmpty(prop.TappingMethod.AnnotationId))
                    AddRemoveFigureId(HarnessLayerType.Annotation, prop.TappingMethod.AnnotationId);
                if (!string.IsNullOrEmpty(prop.OptionExpression.AnnotationId))
                    AddRemoveFigureId(HarnessLayerType.Annotation, prop.OptionExpression.AnnotationId);
            }
        }
        /// <summary>
        /// Removes the properties that fail their option and marks their annotations.
        /// canDeleteSegment is true when every property failed. Example: three properties with two
        /// failing removes two and leaves the flag false; all three failing sets it true; zero
        /// properties also sets it true, since 0 equals 0. Removal waits until after the loop so
        /// Properties is not changed while being enumerated.
        /// </summary>
        private void DeleteSegmentPropertiesByOptionExpression(Segment segment, out bool canDeleteSegment)
        {
            canDeleteSegment = false;
            int canDelItems = 0;
            int allItems = segment.Properties.Count;
            List<SegmentProperty> canDelProps = new List<SegmentProperty>();
            foreach (var prop in segment.Properties)
            {
                if (NotPassOptionExpression(prop.OptionExpression.Content))
                {
                    canDelItems++;
                    canDelProps.Add(prop);
                    if (!string.IsNullOrEmpty(prop.VirtualLength.AnnotationId))
                        AddRemoveFigureId(HarnessLayerType.Annotation, prop.VirtualLength.AnnotationId);
                    if (!string.IsNullOrEmpty(prop.TappingMaterial.AnnotationId))
                        AddRemoveFigureId(HarnessLayerType.Annotation, prop.TappingMaterial.AnnotationId);
                    if (!string.IsNullOrEmpty(prop.TappingMethod.AnnotationId))
                        AddRemoveFigureId(HarnessLayerType.Annotation, prop.TappingMethod.AnnotationId);
                    if (!string.IsNullOrEmpty(prop.OptionExpression.AnnotationId))
                        AddRemoveFigureId(HarnessLayerType.Annotation, prop.OptionExpression.AnnotationId);
                }
            }
            if (canDelItems == allItems)
                canDeleteSegment = true;
            foreach (var prop in canDelProps)
            {
                segment.Properties.Remove(prop);
            }
        }

        /// <summary>
        /// Appends without checking for duplicates, so a node or segment reached from two terminal
        /// nodes can be queued twice.
        /// </summary>
        private void CopyDeletableTopologyPath(Pair<List<Node>, List<Segment>> pathCtner, Pair<List<Node>, List<Segment>> path)
        {
            foreach (var node in path.FirstItem)
            {
                pathCtner.FirstItem.Add(node);
            }
            foreach (var segment in path.SecondItem)
            {
                pathCtner.SecondItem.Add(segment);
            }
        }
        /// <summary>
        /// If the connector fails its option, all its circuits are returned and it is deletable.
        /// Otherwise a circuit is returned when its name is in the exclusion map or when it fails
        /// its own option, and the connector is deletable only if every circuit was returned.
        /// Example: four circuits, one excluded by name and one failing its option, return two and
        /// leave the connector in place. A connector with no circuits is deletable, since 0 equals
        /// 0.
        /// </summary>
        private List<CircuitReference> GetDeletableCircuitRefs(IHarnessDesign parentDesign,
            ConnectorAssignment connectorAssignment, out bool canDeleteConnector)
        {
            canDeleteConnector = false;
            List<CircuitReference> delCircuits = new List<CircuitReference>();
            var circuitRefsMap = FindHelper.GetCircuitModelMapByConnectorModel(parentDesign, connectorAssignment);
            if (NotPassOptionExpression(connectorAssignment.OptionExpression.Content))
            {
                canDeleteConnector = true;
                return new List<CircuitReference>(circuitRefsMap.Values);
            }
            var cirCount = circuitRefsMap.Count;
            List<CircuitReference> circuitList = new List<CircuitReference>(circuitRefsMap.Values);
            for (int i = 0; i < cirCount; i++)
            {
                CircuitReference cirRef = circuitList[i];
                if (m_exceptWireNameMap.ContainsKey(circuitList[i].CircuitName))
                {
                    delCircuits.Add(circuitList[i]);
                    continue;
                }
                if (NotPassOptionExpression(cirRef.OptionExpression.Content))
                    delCircuits.Add(circuitList[i]);
            }

            if (cirCount == delCircuits.Count)
            {
                canDeleteConnector = true;
            }
            return delCircuits;
        }
        /// <summary>
        /// Returns every circuit reference on the connector without filtering, for callers that
        /// remove the connector outright.
        /// </summary>
        private List<CircuitReference> GetAllDeletableCircuitRefs(IHarnessDesign parentDesign, ConnectorAssignment connectorAssignment)
        {
            var circuitRefsMap = FindHelper.GetCircuitModelMapByConnectorModel(parentDesign, connectorAssignment);
            return new List<CircuitReference>(circuitRefsMap.Values);
        }
        /// <summary>
        /// Always records the id under the strip-split-joint category, whatever the runtime type of
        /// the assignment passed in.
        /// </summary>
        private void DeleteJoint(IRelationContainer rc, ConnectorAssignment sja)
        {
            AddRemoveId(sja.Id, ItemCategoryConverter.ToValue(typeof(StripSplitJointAssignment)));
            AddRemoveFigureId(HarnessLayerType.Others, sja.Id);
        }
        /// <summary>
        /// Despite its name, returns true only when the slot has at least one circuit and every
        /// circuit id on it appears in delCircuits. Circuit ids are gathered from each cavity of
        /// the slot through the parent's connectivity. Example: slot circuits {c1, c2} with
        /// delCircuits {c2, c3} returns false, because c1 remains. An empty slot returns false.
        /// </summary>
        private bool RemainCircuitsOnSlot(string slid, List<CircuitReference> delCircuits)
        {
            var slotAssignment = m_parentDesign.Document.Connectivities.FindItem<SlotAssignment>(slid);
            var allCurrentCircuits = new List<string>();
            foreach (var cavityModel in slotAssignment.CavityAssignments.Select(cavityId => m_parentDesign.Document.Connectivities.FindItem<CavityAssignment>(cavityId))
                .Select(cavityModel => FindHelper.GetCircuitModelMapByCavityModel(m_parentDesign, cavityModel)))
            {
                allCurrentCircuits.AddRange(
                    from circuitModel in cavityModel.Values select circuitModel.Id);
            }
            bool allCircuitsDeleted;
            if (allCurrentCircuits.Count() == 0)
                allCircuitsDeleted = false;
            else
            {
                var diffCircuitsOnSlot = new Dictionary<string, int>();
                foreach (var cir in allCurrentCircuits)
                {
                    diffCircuitsOnSlot.Add(cir, 0);
                }

                foreach (var cir in delCircuits)
                {
                    if (diffCircuitsOnSlot.ContainsKey(cir.Id))
                        diffCircuitsOnSlot.Remove(cir.Id);
                }
                if (diffCircuitsOnSlot.Count() == 0)
                    allCircuitsDeleted = true;
                else
                    allCircuitsDeleted = false;
            }
            return allCircuitsDeleted;
        }
        /// <summary>
        /// Runs only when some circuits were dropped from the connector. For each slot that has
        /// registered attachments, an attachment is removed when every circuit on the slot is gone
        /// or when the attachment fails its own option. Attachments on a connector that lost no
        /// circuits are left to DeleteMiscs.
        /// </summary>
        private void DeleteSlotAttachmentParts(IRelationContainer rc, List<CircuitReference> delCircuits, ConnectorAssignment connectorAssignment)
        {
            if (delCircuits.Count == 0)
                return;
            foreach (var slid in connectorAssignment.SlotAssignments)
            {
                if (!m_perSlotParts.ContainsKey(slid))
                    continue;
                var attachments = m_perSlotParts[slid];
                bool allSlotCircuitsDeleted = RemainCircuitsOnSlot(slid, delCircuits);
                foreach (var atpart in attachments)
                {
                    string id = atpart.FirstItem;
                    Type t = atpart.SecondItem;
                    PartAssignment slotPartAssg = FindSlotChildPartItem(m_parentDesign, id, t);
                    if (allSlotCircuitsDeleted || NotPassOptionExpression(slotPartAssg.OptionExpression.Content))
                    {
                        DeletePartAssignment(rc, slotPartAssg);
                    }
                }
            }
        }
        /// <summary>
        /// Types are compared by full name. EtcAssignment is looked up as such, and every other
        /// type is looked up as DefaultAssignment.
        /// </summary>
        private PartAssignment FindSlotChildPartItem(IHarnessDesign hd, string id, Type t)
        {
            Type etcType = ItemCategoryConverter.ToType(ItemCategory.EtcAssignment);
            Type defaultType = ItemCategoryConverter.ToType(ItemCategory.DefaultAssignment);
            if (t.FullName.Equals(etcType.FullName))
            {
                return hd.Document.PartAssignments.FindItem<EtcAssignment>(id);
            }
            else
            {
                return hd.Document.PartAssignments.FindItem<DefaultAssignment>(id);
            }
        }
        /// <summary>
        /// Does anything only when the id is newly recorded, so a part reached twice is processed
        /// once. Its option annotation is marked only when both the expression and its annotation
        /// id are set. Associated parts are followed recursively.
        /// </summary>
        private void DeletePartAssignment(IRelationContainer rc, PartAssignment pa)
        {
            if (AddRemoveId(pa.Id, pa.Category))
            {
                AddRemoveFigureId(HarnessLayerType.Others, pa.Id);
                if (!string.IsNullOrEmpty(pa.OptionExpression.Content) && !string.IsNullOrEmpty(pa.OptionExpression.AnnotationId))
                    AddRemoveFigureId(HarnessLayerType.Annotation, pa.OptionExpression.AnnotationId);
                DeleteChildTextFigures(rc, pa.Id);
                DeleteChildPartAssignments(rc, pa.AssociatedPartAssignments);
            }
        }
        /// <summary>
        /// Each child is recorded by its AssignmentInfo. The dictionary key is used as the figure
        /// id, and the value's id and category are used to find the part and follow its children. A
        /// child whose id is already recorded is not followed again, which also stops recursion on
        /// repeated or circular associations. A child whose category maps to no type is skipped.
        /// </summary>
        private void DeleteChildPartAssignments(IRelationContainer rc, Dictionary<string, AssignmentInfo> assignments)
        {
            foreach (var child in assignments)
            {
                if (AddRemoveId(child.Value))
                {
                    AddRemoveFigureId(HarnessLayerType.Others, child.Key);
                    DeleteChildTextFigures(rc, child.Key);

                    string id = child.Value.Id;
                    int category = child.Value.Category;
                    var ba = m_parentDesign.Document.PartAssignments.FindItem(id, category);
                    var pa = ba as PartAssignment;
                    if ((pa != null))
                    {
                        DeleteChildPartAssignments(rc, pa.AssociatedPartAssignments);
                    }
                }
            }
        }
        /// <summary>
        /// Used when a connector stays. Only associated parts with a resolved AssignmentItem that
        /// fails its option are dropped, and their own children are not followed.
        /// </summary>
        private void DeleteChildPartAssignmentsForConnector(IRelationContainer rc, ConnectorAssignment ca)
        {
            foreach (var child in ca.AssociatedPartAssignments)
            {
                if (child.Value == null || child.Value.AssignmentItem == null)
                {
                    continue;
                }
                if (NotPassOptionExpression(child.Value.AssignmentItem.OptionExpression.Content))
                {
                    AddRemoveId(child.Value);
                    AddRemoveFigureId(HarnessLayerType.Others, child.Key);
                    DeleteChildTextFigures(rc, child.Key);
                }
            }
        }

        /// <summary>
        /// Drops the connector with its texts and its direct associated parts. It also drops the
        /// figures of referenced connector assignments, and their one-to-many connection ids are
        /// marked in both the Others and Annotation layers. Every slot of the connector and every
        /// cavity in those slots is recorded, and cavity ids are also marked as annotation figures.
        /// </summary>
        private void DeleteConnector(IRelationContainer rc, ConnectorAssignment connectorAssignment)
        {
            AddRemoveId(connectorAssignment);
            AddRemoveFigureId(HarnessLayerType.Others, connectorAssignment.Id);
            DeleteChildTextFigures(rc, connectorAssignment.Id);

            foreach (var child in connectorAssignment.AssociatedPartAssignments)
            {
                AddRemoveId(child.Value);
                AddRemoveFigureId(HarnessLayerType.Others, child.Key);
                DeleteChildTextFigures(rc, child.Key);
            }

            foreach (var taid in connectorAssignment.ReferencedConnectorAssignments)
            {
                AddRemoveFigureId(HarnessLayerType.Others, taid);
                if (!rc.OneToManyRelations.ContainsKey(taid))
                    continue;
                var otm = rc.OneToManyRelations[taid];
                foreach (var conid in otm.ConnectionIds)
                {
                    AddRemoveFigureId(HarnessLayerType.Others, conid);
                    AddRemoveFigureId(HarnessLayerType.Annotation, conid);
                }
            }

            foreach (var slid in connectorAssignment.SlotAssignments)
            {
                var slotAssignment = m_parentDesign.Document.Connectivities.FindItem<SlotAssignment>(slid);
                AddRemoveId(slotAssignment);
                foreach (var cavityId in slotAssignment.CavityAssignments)
                {
                    AddRemoveId(cavityId, ItemCategoryConverter.ToValue(typeof(CavityAssignment)));
                    AddRemoveFigureId(HarnessLayerType.Annotation, cavityId);
                }
            }
        }

        /// <summary>
        /// Records each circuit reference and marks its annotation figure under the circuit id. It
        /// also marks its option-expression annotation when one is set, and every hang-on
        /// annotation that parentHangOnAnnoMap lists for that circuit id.
        /// </summary>
        private void DeleteCircuitRefs(IEnumerable<CircuitReference> delCircuitRefs)
        {
            foreach (var cir in delCircuitRefs)
            {
                AddRemoveId(cir);
                AddRemoveFigureId(HarnessLayerType.Annotation, cir.Id);
                if (!string.IsNullOrEmpty(cir.OptionExpression.AnnotationId))
                {
                    AddRemoveFigureId(HarnessLayerType.Annotation, cir.OptionExpression.AnnotationId);
                }
                if (m_ParentHangOnAnnoMap.ContainsKey(cir.Id))
                {
                    foreach (var a in m_ParentHangOnAnnoMap[cir.Id])
                    {
                        AddRemoveFigureId(HarnessLayerType.Annotation, a);
                    }
                }
            }
        }

        /// <summary>
        /// Marks in the Annotation layer both the text ids of the item's one-to-one relation and
        /// the connection ids of its one-to-many relation, for whichever of the two exist.
        /// </summary>
        private void DeleteChildTextFigures(IRelationContainer rc, string id)
        {
            if (rc.OneToOneRelations.ContainsKey(id))
            {
                var oto = rc.OneToOneRelations[id];
                foreach (var txtId in oto.AnnotationTextIds)
                {
                    AddRemoveFigureId(HarnessLayerType.Annotation, txtId);
                }
            }

            if (rc.OneToManyRelations.ContainsKey(id))
            {
                var otm = rc.OneToManyRelations[id];
                foreach (var cid in otm.ConnectionIds)
                {
                    AddRemoveFigureId(HarnessLayerType.Annotation, cid);
                }
            }
        }

        /// <summary>
        /// Each layer's dictionary serves as a set, with the id as both key and value, so repeated
        /// marks are ignored. Removers must already contain an entry for every layer passed in.
        /// </summary>
        private void AddRemoveFigureId(HarnessLayerType lyrType, string figureId)
        {
            var fidsConainer = m_removeFigureContainer.Removers[lyrType];
            if (!fidsConainer.ContainsKey(figureId))
            {
                fidsConainer.Add(figureId, figureId);
            }

        }
        /// <summary>
        /// Returns true when the item does not apply to the part number. Spaces are stripped first,
        /// so expressions that differ only in spacing share a cache entry. An empty or space-only
        /// expression counts as passing and returns false. The cache stores Pass results, so a
        /// cached true yields false here.
        /// </summary>
        private bool NotPassOptionExpression(string optionExpression)
        {
            string reformattedOptionExpression = optionExpression.Replace(" ", "");
            if (String.IsNullOrEmpty(reformattedOptionExpression))
                return false;
            else if (m_cacheOptionExpression.ContainsKey(reformattedOptionExpression))
            {
                return !m_cacheOptionExpression[reformattedOptionExpression];
            }
            else
            {
                bool pass = m_partNumberRecord.Pass(reformattedOptionExpression, true);
                m_cacheOptionExpression.Add(reformattedOptionExpression, pass);
                return !pass;
            }
        }

        /// <summary>
        /// Removes a strip-split joint when every contact point of its main circuit has had its
        /// circuit reference removed. Example: a main circuit with 3 contact points and 3 removed
        /// references named after it gives 3 - 3 = 0, so the joint, its texts and all its circuits
        /// go; 2 removed references give 1 and the joint stays. A main circuit missing from the
        /// points map counts 0 points, so the difference is negative and the joint stays.
        /// </summary>
        private void RemoveParentCircuitDeletedCenterStrips(IHarnessDesign parentDesign, IRelationContainer rc)
        {
            var rcWireCount = MakeRemoveCircuitNameMap(parentDesign);
            IHarnessItemContainer partAssignments = parentDesign.Document.PartAssignments;
            var parentStripSplitJoints = partAssignments.GetItems<StripSplitJointAssignment>();
            // The contact-point map is computed only when the constructor received null, and it is
            // then kept in the field.
            if (m_circuitPerCircuitPointsMap == null)
            {
                m_circuitPerCircuitPointsMap = BOMHelper.CircuitPerCircuitContactPointsMap(parentDesign);
            }
            foreach (StripSplitJointAssignment ssja in parentStripSplitJoints)
            {
                string mainCircuit = ssja.MainCircuit;
                if (rcWireCount.ContainsKey(mainCircuit))
                {
                    int currentWireCount = 0;
                    if (m_circuitPerCircuitPointsMap.ContainsKey(mainCircuit))
                    {
                        currentWireCount = m_circuitPerCircuitPointsMap[mainCircuit];
                    }

                    int rcValue = rcWireCount[mainCircuit];
                    int delWireCount = currentWireCount - rcValue;
                    if (delWireCount == 0)
                    {
                        DeleteJoint(rc, ssja);
                        DeleteJointAssignmentContainsFigures(ssja);
                        List<CircuitReference> allCircuitRefs = GetAllDeletableCircuitRefs(parentDesign, ssja);
                        DeleteCircuitRefs(allCircuitRefs);
                    }

                }
            }
        }

        /// <summary>
        /// Counts the recorded circuit references per circuit name. Ids that are not circuit
        /// references are skipped. Only ids recorded before this call are counted, not the circuits
        /// that joint removal adds afterwards.
        /// </summary>
        private Dictionary<string, int> MakeRemoveCircuitNameMap(IHarnessDesign parentDesign)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            foreach (var delPartId in m_removePartIds.RemoveIds.Keys)
            {
                var circuit = parentDesign.Document.Connectivities.FindItem<CircuitReference>(delPartId);
                if (circuit == null)
                    continue;
                string circuitName = circuit.CircuitName;
                if (map.ContainsKey(circuitName))
                {
                    int currentValue = map[circuitName];
                    currentValue++;
                    map[circuitName] = currentValue;
                }
                else
                {
                    map.Add(circuitName, 1);
                }
            }
            return map;
        }

        /// <summary>
        /// Final option pass over every etc and default assignment in the design.
        /// DeletePartAssignment does nothing for ids already recorded by earlier steps.
        /// </summary>
        private void DeleteMiscs(IRelationContainer rc, IHarnessDesign hd)
        {
            var etcList = hd.Document.PartAssignments.GetItems<EtcAssignment>();
            foreach (var etc in etcList)
            {
                if (!NotPassOptionExpression(etc.OptionExpression.Content))
                    continue;
                DeletePartAssignment(rc, etc);
            }

            var defaultList = hd.Document.PartAssignments.GetItems<DefaultAssignment>();
            foreach (var df in defaultList)
            {
                if (!NotPassOptionExpression(df.OptionExpression.Content))
                    continue;
                DeletePartAssignment(rc, df);
            }
        }

        private bool AddRemoveId(BaseItem item)
        {
            return AddRemoveId(item.Id, item.Category);
        }
        private bool AddRemoveId(AssignmentInfo ai)
        {
            return AddRemoveId(ai.Id, ai.Category);
        }
        /// <summary>
        /// Returns true only when the id is new and its category maps to a type. An id already
        /// present, or a category with no mapped type, records nothing and returns false. Callers
        /// use the result to avoid processing a part twice.
        /// </summary>
        private bool AddRemoveId(string id, int catg)
        {
            if (m_removePartIds.RemoveIds.ContainsKey(id))
                return false;
            var type = ItemCategoryConverter.ToType((ItemCategory)catg);
            if (type == null)
                return false;
            m_removePartIds.RemoveIds.Add(id, type);
            return true;
        }

        /// <summary>
        /// Records an explicit type without going through the category map, and silently ignores an
        /// id already present.
        /// </summary>
        private void AddRemoveId(string id, Type t)
        {
            if (m_removePartIds.RemoveIds.ContainsKey(id))
                return;
            m_removePartIds.RemoveIds.Add(id, t);
        }
        #endregion

        #region Private members
        /// <summary>
        /// Used only by Create, to build the blank child design.
        /// </summary>
        private readonly CadControl m_cadControl;
        private readonly IHarnessDesign m_parentDesign;
        /// <summary>
        /// Evaluates option expressions through Pass. Its part number also labels the returned
        /// part-id container.
        /// </summary>
        private readonly PartList m_partNumberRecord;

        private readonly Dictionary<string, bool> m_cacheOptionExpression;
        /// <summary>
        /// Not readonly, because RemoveParentCircuitDeletedCenterStrips fills it when the
        /// constructor was given null.
        /// </summary>
        private Dictionary<string, int> m_circuitPerCircuitPointsMap; /* circuit : contact points on connectors*/
        private readonly Dictionary<string, List<string>> m_ParentHangOnAnnoMap; /* circuit : Annotaion List*/
        /// <summary>
        /// Looked up by CircuitReference.CircuitName in GetDeletableCircuitRefs; only the keys are
        /// read.
        /// </summary>
        private readonly Dictionary<string, string> m_exceptWireNameMap; /*삭제되어야할 wire 이름*/
        private readonly RemovePartIdContainer m_removePartIds;
        private readonly RemoveFigureContainer m_removeFigureContainer;
        /// <summary>
        /// Maps a slot id to its attached parts as (part id, type) pairs; FindSlotChildPartItem
        /// uses the type to choose the lookup.
        /// </summary>
        private readonly Dictionary<string, List<Pair<string, Type>>> m_perSlotParts;
        private readonly string m_designId;
        /// <summary>
        /// Each segment id is listed once; ids are removed again when a tube on the segment is
        /// kept.
        /// </summary>
        private readonly List<string> m_removeTubeOnSegmentList;
        /// <summary>
        /// Output filled by SegmentRestoration, holding replacement segment figures keyed by
        /// segment id. Create leaves it in this field instead of returning it.
        /// </summary>
        public Dictionary<string, IFigure> m_reDrawSegDic;
        #endregion
    }
}
