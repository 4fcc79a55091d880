// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Core;
using MongoDB.Bson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.BomSetting; (no file declares this namespace)
// using WiringSystem.Presentor.DesignEditer; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using CavityAssignment = WiringSystem.Model.Connectivity.CavityAssignment;
using ConnectorAssignment = WiringSystem.Model.PartAssignments.ConnectorAssignment;
using DefaultAssignment = WiringSystem.Model.PartAssignments.DefaultAssignment;
using GrommetAssignment = WiringSystem.Model.PartAssignments.GrommetAssignment;
using ProtectionAssignment = WiringSystem.Model.PartAssignments.ProtectionAssignment;
// using SegmentAssignment = WiringSystem.Model.PartAssignments.SegmentAssignment; (no file declares this type)
using TubeAssignment = WiringSystem.Model.PartAssignments.TubeAssignment;

namespace WiringSystem.Presentor.ManHour
{
    public partial class AssyMHCreationTool
    {
        /// <summary>
        /// Returns a fresh map of twelve counters for one tube, always holding the same keys, so
        /// callers can sum the values without key checks. The keys come in pairs: the even-numbered
        /// key counts the tube and the odd-numbered key that follows it adds up its length. Only
        /// one pair is changed per matching description. The map stays all zero if the tube is
        /// missing or has no parent relation.
        /// </summary>
        private Dictionary<string, double> GetCircuitListByTubeM(IHarnessDesign design, string tubeId, string locName, List<WireSubRecordDX> subList)
        {
            Dictionary<string, double> valueList = new Dictionary<string, double>();
            valueList.Add("SUB_MH_064", 0);
            valueList.Add("SUB_MH_065", 0D);
            valueList.Add("SUB_MH_066", 0);
            valueList.Add("SUB_MH_067", 0D);
            valueList.Add("SUB_MH_068", 0);
            valueList.Add("SUB_MH_069", 0D);
            valueList.Add("SUB_MH_070", 0);
            valueList.Add("SUB_MH_071", 0D);
            valueList.Add("SUB_MH_072", 0);
            valueList.Add("SUB_MH_073", 0D);
            valueList.Add("SUB_MH_074", 0);
            valueList.Add("SUB_MH_075", 0D);

            // Unknown tube ids return the zeroed map rather than null.
            TubeAssignment tubeModel = design.Document.PartAssignments.FindItem<TubeAssignment>(tubeId);
            if (tubeModel == null) { return valueList; }
            IDictionary<string, IOneToOneRelation> OneRelations = design.RelationContainer.OneToOneRelations;
            if (!OneRelations.ContainsKey(tubeModel.Id)) {return valueList;}
            // The parent of the tube's one-to-one relation is used as the segment the tube sits
            // on, and circuit pairs are then matched against this id.
            string segmentId = OneRelations[tubeModel.Id].ParentRelationId;

            IList<CircuitReference> circuitRferenceModelList = design.Document.Connectivities.GetItems<CircuitReference>();
            List<string> circuitIdList = new List<string>();
            List<string> circNameList = new List<string>();
            // Only circuits present in the caller's wire records count, so a circuit in the design
            // with no sub record is ignored.
            foreach (WireSubRecordDX wire in subList) { circNameList.Add(wire.cir_no); }
            foreach (CircuitReference circuitRferenceModel in circuitRferenceModelList)
            {
                // Keeps each circuit name at most once, and only when it appears both in the
                // design's circuit references and in the sub list.
                if (!circuitIdList.Contains(circuitRferenceModel.CircuitName) && circNameList.Contains(circuitRferenceModel.CircuitName)) { circuitIdList.Add(circuitRferenceModel.CircuitName); }
            }
            List<CircuitPair> caclResultModelList = new List<CircuitPair>();
            foreach (string circuitId in circuitIdList)
            {
                // The whole pair list is scanned again for each circuit name, and a pair is kept
                // only when it is routable, its first reference has that name and its segment list
                // passes through the tube's segment.
                List<CircuitPair> tempList = design.CircuitPairList;
                foreach (var model in tempList)
                {
                    if (!model.Routable) continue;
                    if (model.FirstCircuitReference.CircuitName != circuitId)
                    {
                        continue;
                    }

                    if (model.SegmentIdList.Contains(segmentId))
                    {
                        caclResultModelList.Add(model);
                    }
                }
            }
            // A name can match several pairs, so the names are deduplicated again before
            // classification.
            List<string> circuitIdListFinal = new List<string>();
            foreach (CircuitPair model in caclResultModelList)
            {
                string circuitId = model.FirstCircuitReference.CircuitName;
                if (!circuitIdListFinal.Contains(circuitId))
                    circuitIdListFinal.Add(circuitId);
            }
            // Starts at 1, the default case, and is only raised by the checks below. If no circuit
            // passes through the tube, it stays 1.
            int typeId = 1;

            foreach (string circuit in circuitIdListFinal)
            {
                var wires =
                subList.Where(sl => sl.cir_no.Equals(circuit));
                // `First()` finds a record, because every name here was taken from the sub list.
                // Only the first record of a circuit is inspected.
                WireSubRecordDX wire = wires.First();
                // A cross-section below 0.3 wins over everything: the loop stops at once with type
                // 3, even if an earlier circuit had already set type 2.
                if (wire.sq < 0.3) { typeId = 3; break; }
                // Type 2 is set when either end's part code matches an internal number in the
                // cavity seal library. Once set, it is not reset to 1 by later circuits.
                if ((!String.IsNullOrEmpty(wire.fpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.fpc)))
                  ||
                  (!String.IsNullOrEmpty(wire.tpc) && LibCavitySeal.Any(seal => seal.InternalNumber.Equals(wire.tpc))))
                {
                    typeId = 2;
                }
            }

            // The description test is a plain substring match. A description holding "PVC", "COT"
            // and "CLOSE" would add to both blocks. For example, with type 2 and length 150, key
            // 072 becomes 1 and key 073 becomes 150.
            if (tubeModel.Description.Contains("PVC") && tubeModel.Description.Contains("CLOSE"))
            {
                switch (typeId)
                {
                    case 1: valueList["SUB_MH_070"]++; valueList["SUB_MH_071"] += tubeModel.Length; break;
                    case 2: valueList["SUB_MH_072"]++; valueList["SUB_MH_073"] += tubeModel.Length; break;
                    case 3: valueList["SUB_MH_074"]++; valueList["SUB_MH_075"] += tubeModel.Length; break;
                    default: break;
                }
                // Records the tube as handled in a sub group, only when one of the two description
                // tests matched.
                InSubTubeList.Add(tubeModel.Id);
            }
            if (tubeModel.Description.Contains("COT") && tubeModel.Description.Contains("CLOSE"))
            {
                switch (typeId)
                {
                    case 1: valueList["SUB_MH_064"]++; valueList["SUB_MH_065"] += tubeModel.Length; break;
                    case 2: valueList["SUB_MH_066"]++; valueList["SUB_MH_067"] += tubeModel.Length; break;
                    case 3: valueList["SUB_MH_068"]++; valueList["SUB_MH_069"] += tubeModel.Length; break;
                    default: break;
                }
                InSubTubeList.Add(tubeModel.Id);
            }

            return valueList;
        }
        /// <summary>
        /// Resets group numbers across the design, then applies the saved grouping rows and
        /// rebuilds `_GrpList` from the group numbers those rows assign. Non-virtual connectors and
        /// all circuits fall back to "0101", while tubes and grommets are cleared to empty. Virtual
        /// connectors keep whatever group they had.
        /// </summary>
        private void ChangeGroup(IHarnessDesign design, SubGroupingDbModel cGroup)
        {
            IList<CircuitReference> circuitList = design.Document.Connectivities.GetItems<CircuitReference>();
            IList<ConnectorAssignment> connectorList = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IList<TubeAssignment> tubeList = design.Document.PartAssignments.GetItems<TubeAssignment>();
            IList<GrommetAssignment> grommetList = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            // `_GrpList` is rebuilt from scratch here; `GetGroupListByGrouppString` appends to it
            // for each row that matches something.
            _GrpList = new List<string>();
            foreach (ConnectorAssignment model in connectorList.Where(c => !c.IsVirtual))
            { model.GroupNo = "0101"; }
            foreach (CircuitReference model in circuitList) { model.GroupNo = "0101"; }
            foreach (TubeAssignment model in tubeList) { model.GroupNo = ""; }
            foreach (GrommetAssignment model in grommetList) { model.GroupNo = ""; }
            if (cGroup != null)
            {
                foreach (string data in cGroup.Data)
                {
                    // Quotes are stripped before splitting, so a row such as
                    // "CIR","0102","C12","X" reads as type, group, name and option. CON rows take
                    // the name from the fourth field, while TUBE and GROMMET rows match an id in
                    // the third field.
                    string dataTemp = data.Replace("\"", "");
                    string[] splits = dataTemp.Split(',');
                    switch (splits[0])
                    {
                        case "CIR":
                            {
                                foreach (CircuitReference model in
                                circuitList.Where(c => c.CircuitName.Equals(splits[2])))
                                {
                                    // A circuit name can occur under several option expressions,
                                    // so only the reference whose option text equals the fourth
                                    // field is regrouped.
                                    if (model.OptionExpression.Content == splits[3])
                                    {
                                        model.GroupNo = splits[1];
                                        GetGroupListByGrouppString(splits[1]);

                                        // Joints on the circuit follow the circuit into the same
                                        // group.
                                        List<StripSplitJointAssignment> jointList = FindHelper.GetJointModelListByCircuitName(design, model.CircuitName);
                                        foreach (StripSplitJointAssignment model1 in jointList)
                                        {
                                            model1.GroupNo = splits[1];
                                        }
                                    }
                                }
                                break;
                            }
                        case "CON":
                            {
                                foreach (ConnectorAssignment model in
                                    connectorList.Where(c => c.Name.Equals(splits[3])))
                                { model.GroupNo = splits[1]; GetGroupListByGrouppString(splits[1]); }
                                break;
                            }
                        case "TUBE":
                            {
                                foreach (TubeAssignment model in
                                    tubeList.Where(t => t.Id.Equals(splits[2])))
                                { model.GroupNo = splits[1]; GetGroupListByGrouppString(splits[1]); }
                                break;
                            }
                        case "GROMMET":
                            {
                                foreach (GrommetAssignment model in
                                    grommetList.Where(g => g.Id.Equals(splits[2])))
                                { model.GroupNo = splits[1]; GetGroupListByGrouppString(splits[1]); }
                                break;
                            }
                        default: break;
                    }
                }
            }
            // When no row matched anything, the default group "0101" is the only one listed. The
            // list is then sorted as strings, which matches numeric order for four-digit group
            // numbers.
            if (_GrpList.Count() == 0) _GrpList.Add("0101");
            _GrpList.Sort();
        }
        /// <summary>
        /// Returns the segments reachable from a connector's node without passing through a branch
        /// node. The result is empty if the connector, its relation or its node is missing.
        /// </summary>
        private List<string> GetSameLineSegmentListByConnectorId(IHarnessDesign design, string connId)
        {
            List<string> segmentIdList = new List<string>();
            // connectorid to node id
            ConnectorAssignment conn = design.Document.PartAssignments.FindItem<ConnectorAssignment>(connId);
            if (conn == null) { return segmentIdList; }
            // A connector with no one-to-one relation has no node, so it yields an empty list.
            if (!design.RelationContainer.OneToOneRelations.ContainsKey(connId)) { return segmentIdList; }
            // The parent of the connector's one-to-one relation is taken as the node id.
            string nodeId = design.RelationContainer.OneToOneRelations[connId].ParentRelationId;
            Node node = design.Document.Topologies.FindItem<Node>(nodeId);
            if (node == null) return segmentIdList;
            FindBranchPath(design, ref segmentIdList, nodeId);

            return segmentIdList;
        }
        /// <summary>
        /// Walks outward from a node and adds each segment it reaches to `segIdList`. It continues
        /// only through nodes with at most two attached segments, so a branch point with three or
        /// more ends the walk there. Segments already in the list are skipped, which stops the
        /// recursion from coming back along the same path.
        /// </summary>
        private void FindBranchPath(IHarnessDesign design, ref List<string> segIdList, string nodeId)
        {
            Node node = design.Document.Topologies.FindItem<Node>(nodeId);
            if (node == null) return;
            if (node.ConnectedSegments.Count <= 2)
            {
                foreach (SegmentAttachInfo attachInfo in node.ConnectedSegments)
                {
                    string segId = attachInfo.SegmentId;
                    if (!segIdList.Contains(segId))
                    {
                        Segment segment = design.Document.Topologies.FindItem<Segment>(segId);
                        if (segment == null)
                        {
                            continue;
                        }
                        if (!segIdList.Contains(segId))
                            segIdList.Add(segId);
                        // The walk goes on to the segment's other end: the start node unless that
                        // is the current node, otherwise the end node. A segment whose two ends
                        // are both the current node leads nowhere further.
                        if (segment.StartNodeId != nodeId)
                        {
                            FindBranchPath(design, ref segIdList, segment.StartNodeId);
                        }
                        else if (segment.EndNodeId != nodeId)
                        {
                            FindBranchPath(design, ref segIdList, segment.EndNodeId);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Counts the connector's cavities that need a dummy seal. A cavity counts when it has
        /// library data, no circuit is assigned to it, and the library gives both a waterproof type
        /// code and a waterproof part number.
        /// </summary>
        private int GetDummySealCountByConnector(IHarnessDesign design, string connectorId)
        {
            int count = 0;

            ConnectorAssignment connectorModel = design.Document.PartAssignments.FindItem<ConnectorAssignment>(connectorId);
            // 找到此cavity关联的dummyseal
            Dictionary<string, CavityAssignment> dicCavityModel = FindHelper.GetCavityModelMapByConnectorModel(design, connectorModel);
            foreach (CavityAssignment cavityModel in dicCavityModel.Values)
            {
                BsonDocument cavity = PartLibHelper.Cavity(connectorModel.InternalNumber, cavityModel.PartId, cavityModel.Name);

                // Cavities with no library entry for this connector part are not counted.
                if (cavity == null) continue;
                // 找到此cavity关联的circuit
                Dictionary<string, CircuitReference> dicCircuitModel = FindHelper.GetCircuitModelMapByCavityModel(design, cavityModel);

                // Cavities with at least one circuit are occupied and therefore skipped.
                if (dicCircuitModel.Count > 0) { continue; }

                string waterproofCode = CavityGetter.WaterproofTypeCode(cavity);

                if (string.IsNullOrEmpty(waterproofCode)) { continue; }

                string waterproofPn = CavityGetter.WaterproofPartNumber(cavity);
                if (string.IsNullOrEmpty(waterproofPn)) { continue; }
                count++;
            }
            return count;
        }
        /// <summary>
        /// Collects the part assignments linked to a connector, keyed by id so each one appears
        /// once. Only connectors that have a group number yield anything, and any other parent id
        /// returns an empty map.
        /// </summary>
        private Dictionary<string, DefaultAssignment> GetConnectMaterialMapByParentID(IHarnessDesign design, string parentId)
        {
            Dictionary<string, DefaultAssignment> materialList = new Dictionary<string, DefaultAssignment>();
            ConnectorAssignment connModel = design.Document.PartAssignments.FindItem<ConnectorAssignment>(parentId);
            if (connModel != null)
            {
                if (string.IsNullOrEmpty(connModel.GroupNo)) return materialList;
                foreach (KeyValuePair<string, AssignmentInfo> matInfo in connModel.AssociatedPartAssignments)
                {
                    // Linked entries that do not resolve to a `DefaultAssignment` are skipped.
                    DefaultAssignment materialModel = design.Document.PartAssignments.FindItem<DefaultAssignment>(matInfo.Value.Id);
                    if (materialModel == null) { continue; }
                    if (!materialList.ContainsKey(materialModel.Id))
                        materialList.Add(materialModel.Id, materialModel);
                }
                return materialList;
            }
            GrommetAssignment grommetModel = design.Document.PartAssignments.FindItem<GrommetAssignment>(parentId);
            ProtectionAssignment protModel = design.Document.PartAssignments.FindItem<ProtectionAssignment>(parentId);
            return materialList;
        }
        /// <summary>
        /// Gives the highest circuit group number on the connector that is at least the connector's
        /// first group. For example, "0203/0205" gives base 0203 with prefix "02", and circuits
        /// 0202 and 0204 give 0204. When no circuit reaches the base, the result is "0101".
        /// </summary>
        private string GetCompleteGroupNumberByConnectorId(IHarnessDesign design, ConnectorAssignment connModel)
        {
            if (string.IsNullOrEmpty(connModel.GroupNo)) return "";
            // With several groups joined by '/', only the first one sets the base and the prefix.
            string groupNumber = (connModel.GroupNo.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList()).First();

            // 组前两位
            string numberTop = groupNumber.Substring(0, 2);
            Dictionary<string, CircuitReference> circuitMap = FindHelper.GetCircuitModelMapByConnectorModel(design, connModel);
            string maxGrp = "0101";
            foreach (CircuitReference circuitModel in circuitMap.Values)
            {
                // Returns empty as soon as any circuit group is not four characters long or has a
                // different two-digit prefix. The values are parsed with `Convert.ToInt32`, so
                // non-numeric text throws a `FormatException` instead.
                if (circuitModel.GroupNo.Length != 4) return "";
                // 同一个connector下的Circit不应该拥有不同组
                if (circuitModel.GroupNo.Substring(0, 2) != numberTop)
                {
                    return "";
                }
                if (Convert.ToInt32(circuitModel.GroupNo) < Convert.ToInt32(groupNumber)) { continue; }
                if (Convert.ToInt32(circuitModel.GroupNo) > Convert.ToInt32(maxGrp))
                    maxGrp = circuitModel.GroupNo;
            }
            return maxGrp;
        }
        /// <summary>
        /// Adds group numbers to `_GrpList` without duplicates. A plain value such as "0102" is
        /// added as it is, while "0102/0103" adds both parts. Values that are null, empty or
        /// shorter than two characters are ignored.
        /// </summary>
        private void GetGroupListByGrouppString(string groupNumber)
        {
            if (string.IsNullOrEmpty(groupNumber) || groupNumber.Length < 2) return;
            if (!groupNumber.Contains('/'))
            {
                if (!_GrpList.Contains(groupNumber)) _GrpList.Add(groupNumber);
                return;
            }
            List<string> groupList = new List<string>();
            try
            {
                // `RemoveEmptyEntries` drops empty pieces, so "0102//" adds only "0102".
                groupList = (groupNumber.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            }
            catch
            {
                groupList = new List<string>();
            }
            foreach (string group in groupList)
            {
                if (!_GrpList.Contains(group)) _GrpList.Add(group);
            }
        }
    }
}
