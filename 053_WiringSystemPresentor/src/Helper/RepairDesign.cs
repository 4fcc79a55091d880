/*
 * Repairs a loaded harness design by dropping model entries whose drawing figures or referenced
 * items are gone. Do runs the steps in a fixed order. Circuit references come first, then
 * connector assignments with their associated parts, then node assignment maps and segment links.
 * After that, segment references for option tape, grommet and protection are rebuilt from figures,
 * and tube assignments are re-pointed at part library entries. When RepairCircuits,
 * RepairConnectors or RepairNodes removes a circuit or associated-part id, RemoveRelations also
 * clears that id from the design's relation maps. Every step reads and changes the same design
 * held in m_design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Management;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Attribute; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public class RepairDesign
    {
        private readonly IHarnessDesign m_design;
        public RepairDesign(IHarnessDesign design)
        {
            m_design = design;
        }

        public void Do()
        {
            IList<WireList> wireLists = FindHelper.GetUpdatedDbWireListByIHarnessDesign(m_design); // wire List를 먼저 끌고 와서 설계의 배선과 다르면 업데이트 한다.
            
            // Circuits and connectors are cleaned before nodes, so RepairNodes checks node
            // assignment maps against the part assignments left after RepairConnectors removed
            // orphans.
            RepairCircuits(); // CircuitReference의 참조.
            RepairConnectors(); // Connector의 참조.
            RepairNodes(); // Node의 참조.
            RepairOptionTape_Grommet_Protector(); // 14업데이트를 통해서 OptionTape/Grommet/Protection의 참조 저장 구조 변경.
            
            RecordTubePartId();  //tube 명을 Part Id로 바꿈
        }

        private void RepairCircuits() // CircuitReference 참조 복구.
        {
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            IList<CircuitReference> circuitReferences = m_design.Document.Connectivities.GetItems<CircuitReference>();

            // Used only as a set of ids, so an id listed twice is removed once; removal waits
            // until the scan has finished.
            Dictionary<string, int> removeCircuitIds = new Dictionary<string, int>();
            foreach (CircuitReference circuitReference in circuitReferences)
            {
                // A circuit reference is valid only while a figure with its Id exists on the
                // Annotation layer.
                IFigure referenceFigure = annotationLayer.FindFigure(circuitReference.Id);
                if (referenceFigure == null)
                {
                    if (!removeCircuitIds.ContainsKey(circuitReference.Id))
                        removeCircuitIds.Add(circuitReference.Id, 0); // 잘못된 회로라고 검출.
                    continue;
                }
            }

            // 잘못된 회로 정보를 제거.
            foreach (string removeId in removeCircuitIds.Keys)
            {
                m_design.Document.Connectivities.RemoveItem<CircuitReference>(removeId);
                // The removed circuit's relation entries go too, so no relation map keeps pointing
                // at a deleted circuit.
                RemoveRelations(removeId);
            }
        }

        private void RepairConnectors() // Connectors 참조 복구.
        {
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            IList<ConnectorAssignment> connectorAssignments = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            List<string> removePartAssignmentIds = new List<string>();

            // This query is lazy. It is evaluated in the loop further down, after orphaned
            // connector assignments have been removed, and it reads the Others layer as it is at
            // that time.
            IEnumerable<IFigure> connectorPartFigures = m_design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).
                Figures.Where(f=>f.Category == -9998);
            List<string> removePartFigureIds = new List<string>();

            foreach (ConnectorAssignment ca in connectorAssignments) // ConnectorAssignment의 AssociatedPartAssignment는 다시 ConnectorAssignment를 참조한다.
            {
                Dictionary<string, int> removeAssociatedPartAssignmentIds = new Dictionary<string, int>();
                foreach (KeyValuePair<string, AssignmentInfo> kvPair in ca.AssociatedPartAssignments) // TerminalPoint, Grommet, ProtectionTube, Tie...
                {
                    string assignedId = kvPair.Key;

                    // An associated part is kept if its figure exists on either the Others or the
                    // Annotation layer; only when both lookups fail is it marked for removal.
                    IFigure assignFigure = othersLayer.FindFigure(assignedId);
                    if (assignFigure == null)
                    {
                        assignFigure = annotationLayer.FindFigure(assignedId);
                        if (assignFigure != null)
                            continue;

                        if (!removeAssociatedPartAssignmentIds.ContainsKey(assignedId))
                            removeAssociatedPartAssignmentIds.Add(assignedId, 0);
                    }
                }
                // Ids are removed only after the scan, so AssociatedPartAssignments is not changed
                // while it is being enumerated.
                foreach (string removeId in removeAssociatedPartAssignmentIds.Keys) // Remove
                {
                    ca.AssociatedPartAssignments.Remove(removeId);
                    RemoveRelations(removeId);
                }

                // The connector assignment itself is judged by the Others layer alone.
                IFigure assignmentFigure = othersLayer.FindFigure(ca.Id);
                if (assignmentFigure == null)
                    removePartAssignmentIds.Add(ca.Id);
            }

            foreach (string removeId in removePartAssignmentIds)
            {
                m_design.Document.PartAssignments.RemoveItem<ConnectorAssignment>(removeId);
            }

            //removeId는 Figure가 없는데 PartAssignments에 있는 Id이므로 다시 삭제되지 않는다. 그래서 이렇게 함.
            //ConnectorPartAssociatedFigure 2014.7.15
            foreach (var figure in connectorPartFigures)
            {
                // A figure is deleted when no ConnectorAssignment has its UniqueName as id; for
                // example, a figure whose assignment was removed just above is collected here.
                ConnectorAssignment ca = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(figure.UniqueName);
                if (ca == null) removePartFigureIds.Add(figure.UniqueName);
            }

            // Deletion is deferred to this loop so the lazy figure query is not enumerated while
            // the layer changes.
            foreach (string removeFigureId in removePartFigureIds)
            {
                othersLayer.DeleteFigure(removeFigureId);
            }
        }

        /// <summary>
        /// Removes the id from the one-to-one, one-to-many and one-to-pair relation maps; a map
        /// without the id is skipped, so an id with no relations changes nothing.
        /// </summary>
        private void RemoveRelations(string delId)
        {
            if (m_design.RelationContainer.OneToOneRelations.ContainsKey(delId))
                m_design.RelationContainer.OneToOneRelations.Remove(delId);
            if (m_design.RelationContainer.OneToManyRelations.ContainsKey(delId))
                m_design.RelationContainer.OneToManyRelations.Remove(delId);
            if (m_design.RelationContainer.OneToPairRelations.ContainsKey(delId))
                m_design.RelationContainer.OneToPairRelations.Remove(delId);
        }

        private void RepairNodes() // 정상적인 TopologyItem Repair
        {
            IList<Node> nodes = m_design.Document.Topologies.GetItems<Node>();
            IList<Segment> segments = m_design.Document.Topologies.GetItems<Segment>();
            ILayer nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

            List<string> invalidNodes = new List<string>();
            foreach (Node node in nodes)
            {
                Dictionary<string, int> removeAssignmentMapIds = new Dictionary<string, int>();
                foreach (KeyValuePair<string, AssignmentInfo> kvPair in node.AssignmentMap) // TerminalPoint, Grommet, ProtectionTube, Tie...
                {
                    string assignedId = kvPair.Key;
                    AssignmentInfo ai = kvPair.Value;

                    // An entry survives only if PartAssignments still holds an item with that id
                    // in the category stored in the entry.
                    BaseItem assignItem = m_design.Document.PartAssignments.FindItem(assignedId, ai.Category);
                    if (assignItem == null)
                    {
                        if (!removeAssignmentMapIds.ContainsKey(assignedId))
                            removeAssignmentMapIds.Add(assignedId, 0);
                    }
                }
                
                foreach (string removeId in removeAssignmentMapIds.Keys) // Remove
                {
                    node.AssignmentMap.Remove(removeId);
                    RemoveRelations(removeId);
                }

                List<string> removeSegmentConnection = new List<string>();
                // Links to segments no longer in Topologies are gathered first and removed after
                // the loop, leaving ConnectedSegments unchanged during enumeration.
                foreach (SegmentAttachInfo sai in node.ConnectedSegments)
                {
                    Segment seg = m_design.Document.Topologies.FindItem<Segment>(sai.SegmentId);
                    if (seg == null)
                    {
                        removeSegmentConnection.Add(sai.SegmentId);
                    }
                }
                
                foreach(string id in removeSegmentConnection)
                {
                    node.RemoveSegmentConnection(id);
                }

                // For example, a node linked to S1 and S2 where only S1 exists keeps one link and
                // stays; if neither exists the count is 0 and the node is deleted, as is a node
                // that had no links at all.
                if (node.ConnectedSegments.Count == 0)
                    invalidNodes.Add(node.Id);
            }

            // When nothing is invalid, no deletion command is built.
            if (invalidNodes.Count == 0)
                return;

            foreach (string invalidNodeId in invalidNodes)
            {
                // Each invalid node is deleted through its own HarnessItemDeletion command on the
                // node layer, with NullAssignment as the assignment type.
                HarnessItemDeletion<Node, NullAssignment> Hid = new HarnessItemDeletion<Node, NullAssignment>(m_design, nodeLayer, invalidNodeId);
                Hid.Execute();
            }
        }

        private void RepairOptionTape_Grommet_Protector()
        {
            //기존 Segment/LayingPath 참조구조 관련 변경됨. 2014.6.12
            #region OptionTape
            IList<OptionTapeAssignment> optionTapeAssignments = m_design.Document.PartAssignments.GetItems<OptionTapeAssignment>();
            ILayer segmentLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

            foreach (OptionTapeAssignment ota in optionTapeAssignments)
            {
                IFigure optionTapeFigure = othersLayer.FindFigure(ota.Id);
                // ReferenceSegments is replaced with the keys that GetReferenceSegments returns
                // for this figure against every Segment layer figure; option tape passes true
                // here, while grommet and protection below pass false.
                ota.ReferenceSegments = AppHelper.GetReferenceSegments(optionTapeFigure, segmentLayer.Figures, true).Keys.ToList();
            }
            #endregion

            #region Grommet
            IList<GrommetAssignment> grommetAssignments = m_design.Document.PartAssignments.GetItems<GrommetAssignment>();

            foreach (GrommetAssignment ga in grommetAssignments)
            {
                IFigure grommetFigure = othersLayer.FindFigure(ga.Id);
                // Same rebuild as option tape, with false as the last argument.
                ga.ReferenceSegments = AppHelper.GetReferenceSegments(grommetFigure, segmentLayer.Figures, false).Keys.ToList();
            }
            #endregion

            #region Protector
            IList<ProtectionAssignment> protectionAssignments = m_design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            foreach (ProtectionAssignment pa in protectionAssignments)
            {
                IFigure protectionFigure = othersLayer.FindFigure(pa.Id);
                // Same rebuild as grommet, also with false.
                pa.ReferenceSegments = AppHelper.GetReferenceSegments(protectionFigure, segmentLayer.Figures, false).Keys.ToList();
            }
            #endregion
        }

        private void RecordTubePartId()
        {
            //Tube Alias 명을 PartId로 바꾸는 작업
            //최초 RepairDesign 개발 때는 tube의 alias로 찾게 되어 있었는데 이는 관리자화면에서 변경이 가능함.
            //그래서 Tie의 CircuitReference처럼 PartId로 저장하도록 함. 13.10.11
            IList<TubeAssignment> tubeAssignments = m_design.Document.PartAssignments.GetItems<TubeAssignment>();
            IList<Tube> tubes = HarnessAppSettings.PartDB.Parts<Tube>();
            foreach (TubeAssignment ta in tubeAssignments)
            {
                // The stored PartId is tried first; the alias is used only when no library tube
                // has that id.
                Tube tube = tubes.FirstOrDefault(t => t.Id.Equals(ta.PartId));
                if (tube == null)
                {
                    // An alias of "VD" is looked up as "VS"; any other alias is used unchanged.
                    string tAlias = ta.Alias == "VD" ? "VS" : ta.Alias;
                    tube = tubes.FirstOrDefault(tube1 => tube1.Alias.Equals(tAlias));
                }
                // With no match by id or alias, the assignment is left as it was.
                if (tube == null)
                    continue;

                // Alias, PartId and Description are all overwritten from the library tube; for
                // example, alias "VD" matched through "VS" is stored as "VS".
                ta.Alias = tube.Alias;
                ta.PartId = tube.Id;
                ta.Description = tube.Description;
            }
        }


    }
}
