/*
 * Builds the CST_2 rows for one part number from a harness design. Segment tape and tube data,
 * Earth connectors and caller-supplied maps become slash-joined strings of CstType2 names plus a
 * fourth part. A fixed tree from InitTree2 is walked once per input map. NodeWorker sums lengths
 * in metres or counts entries at depth-3 leaves, and NodeWorkerByPart counts entries at the
 * depth-1 ring and yellow tape nodes. A final walk with NodeData2Arrange turns each filled node
 * into a description, unit and quantity, returned as CSTData items. State passes between these
 * callbacks through the level-key and description-key fields, so the walks depend on parents being
 * visited before their children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.Relation; (no file declares this namespace)
using ZenbeNex;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Model;
using MongoDB.Bson;
using Lemonade;
using WiringSystem.Presentor.Report.Processor;
using CstType2 = WiringSystem.Presentor.Tool.Attributes.CstType2;

namespace WiringSystem.Presentor.Report.Processor
{
    /// <summary>
    /// Holds one design with its removal lists and wire sub-list output. GetCst2DataPerPartNumber
    /// is the only public entry, and it fills _ArrangeCst2Data as it goes.
    /// </summary>
    public class GenCst2Processor
    {
        #region [ MemberFields ]

        /// <summary>
        /// Name of the depth-1 node being visited. NodeWorker compares each entry's first part
        /// against it, and NodeWorkerByPart overwrites it.
        /// </summary>
        private string _OneLvlKey;
        /// <summary>
        /// Name of the depth-2 node being visited. When it is QUARTER_TAPE or CROSS_TAPE,
        /// NodeWorker counts entries instead of summing lengths.
        /// </summary>
        private string _TwoLvlKey;
        /// <summary>
        /// Description pieces taken from the depth-1, 2 and 3 node names. NodeData2Arrange joins
        /// all three into one row key at depth 3.
        /// </summary>
        private string _DescKey1;
        private string _DescKey2;
        private string _DescKey3;

        private IHarnessDesign _Design;

        /// <summary>
        /// Source of segment diameters through SegmentContainCircuitInfoMap.
        /// </summary>
        private WireSubListMidOutput _Wsmo;

        /// <summary>
        /// FirstItem.Removers maps each HarnessLayerType to the ids of removed figures, annotations
        /// and assignments. Any id found there is left out of the output.
        /// </summary>
        private Pair<RemoveFigureContainer, PartNumberDesingOutput> _OutputDgn;

        /// <summary>
        /// Maps a row description to its unit ("EA" or "M") and quantity. It is never cleared, so a
        /// second GetCst2DataPerPartNumber call on the same instance adds the same keys again and
        /// Dictionary.Add throws.
        /// </summary>
        private Dictionary<string, Pair<string, double>> _ArrangeCst2Data;

        #endregion

        #region [ Constructors ]

        public GenCst2Processor(IHarnessDesign dgn, WireSubListMidOutput wsmo, Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDgn)
        {
            // The level and description keys start empty, so the string comparisons in the workers
            // never meet null before the first depth-1 node sets them.
            _Design = dgn;
            _Wsmo = wsmo;
            _OutputDgn = outputDgn;
            _OneLvlKey = "";
            _TwoLvlKey = "";
            _DescKey1 = "";
            _DescKey2 = "";
            _DescKey3 = "";
            _ArrangeCst2Data = new Dictionary<string, Pair<string, double>>();

        }

        #endregion

       

        /// <summary>
        /// 図面からCST_2を作成する
        /// </summary>
        /// <returns>指定した部品番号に含まれるCST_2を作成し返却する</returns>
        public List<CSTData> GetCst2DataPerPartNumber(string revPn, Dictionary<string, string> cst2PartMap, Dictionary<string, string> cst2QuarterMap, Dictionary<string, string> delTubeIdsMap, Dictionary<string, double> sumTubeMap)
        {
            // Each live segment is first classified into one of three dictionaries. Earth
            // connectors are then counted into cst2PartMap, and finally the tree is filled from
            // all maps and flattened into CSTData rows. Every value has the form
            // "first/second/third/fourth", e.g. "KNIT/CONCENT_TAPE/LESS_FIVE/1200", and NodeWorker
            // splits on that four-part shape. cst2PartMap is changed in place, so the caller sees
            // the ring entries added here.
            Dictionary<string, string> identifierYellowDic = new Dictionary<string, string>();
            //InTube
            Dictionary<string, string> identifierTubeDic = new Dictionary<string, string>();
            //PVC/KNIT
            Dictionary<string, string> identifierPvcDic = new Dictionary<string, string>();

            //部品表と電線表を利用して CST_2を作成する

            //Segmentの数だけループする
            foreach (var item in _Design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Segment.ToString()).Figures)
            {
                //消去されたfigureについては登録無しに
                if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Segment].ContainsKey(item.UniqueName))
                {
                    // Segments whose figure was removed get no entry at all.
                    continue;
                }

                //Segmentの検索
                string segId = _Design.Document.Topologies.FindItem<Segment>(item.UniqueName).Id;

                // A segment without circuit info gets diameter 0, which falls in the LESS_FIVE
                // band below.
                double diameter = _Wsmo.SegmentContainCircuitInfoMap.ContainsKey(item.UniqueName) ? _Wsmo.SegmentContainCircuitInfoMap[item.UniqueName].SegmentDiameter : 0;
                
                //Segmentに含む形状をすべて検索
                string tappingMaterial = "";
                string tappingMethod = "";
                double segLength = 0;

                // Each property overwrites the values set by the one before, so the last property
                // whose annotation was not removed decides length, material and method.
                foreach (var segProp in _Design.Document.Topologies.FindItem<Segment>(item.UniqueName).Properties)
                {
                    if (!_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(segProp.VirtualLength.AnnotationId))
                        segLength = segProp.VirtualLength.Value.Component;

                    if (!_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(segProp.TappingMaterial.AnnotationId))
                        tappingMaterial = segProp.TappingMaterial.Name;

                    if (!_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(segProp.TappingMethod.AnnotationId))
                        tappingMethod = segProp.TappingMethod.Name;
                    
                    // While no tapping material has been found, the length is forced to 0, so an
                    // untaped segment adds nothing to the metre totals.
                    if (string.IsNullOrEmpty(tappingMaterial)) segLength = 0;
                }

                IEnumerable<AssignmentInfo> partData = _Design.Document.Topologies.FindItem<Segment>(segId).Assignments;
                // These three lists are appended together, so the same index refers to the same
                // tube in each. The tube loop below reads tappingTypes and tappingMethods by
                // checkCount on that basis.
                List<string> tubeIds = new List<string>();
                List<string> tappingTypes = new List<string>();
                List<string> tappingMethods = new List<string>();

                foreach (var partValue in partData)
                {
                    // Only assignments of this category are treated as tubes.
                    if (partValue.Category != -9973) continue;
                    //消えるテープはアトリビュート用に発生したものなので、出力対象いなるものがない
                    if (!delTubeIdsMap.ContainsKey(partValue.Id) && _OutputDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(partValue.Id))
                        continue;
                    TubeAssignment tube = _Design.Document.PartAssignments.FindItem<TubeAssignment>(partValue.Id);
                    // Ids that do not resolve to a TubeAssignment are skipped without adding to
                    // any of the lists.
                    if (tube == null)
                    {
                        continue;
                    }
                    string type = tube.TappingTypeCode;
                    string method = tube.TappingMethodCode;

                    tubeIds.Add(tube.Id);
                    tappingTypes.Add(type);
                    tappingMethods.Add(method);
                }

                CstType2 point1;
                CstType2 point2;
                CstType2 point3;

                // Diameter bands: 5 and below gives LESS_FIVE, above 5 up to 20 gives
                // FIVE_BETWEEN_TWENTY, and above 20 gives EXCESS_TWENTY. For example, 5.0 is
                // LESS_FIVE and 20.0 is still FIVE_BETWEEN_TWENTY.
                point3 = (diameter <= 5) ? CstType2.LESS_FIVE : (diameter > 5 && diameter <= 20) ? CstType2.FIVE_BETWEEN_TWENTY : CstType2.EXCESS_TWENTY;

                int checkCount = 0;

                // length and haveInTube are shared across the tube loop, so after it they hold the
                // values of the last tube processed.
                double length = 0;
                bool haveInTube = false;

                if (tubeIds.Count > 0)
                {
                    foreach (string tubeId in tubeIds)
                    {
                        TubeAssignment tube = _Design.Document.PartAssignments.FindItem<TubeAssignment>(tubeId);
                        if (tube == null)
                        {
                            continue;
                        }

                        // A summed length from sumTubeMap takes priority; otherwise a tube length
                        // of 0 falls back to the segment length. For a tube listed in
                        // delTubeIdsMap with no summed entry, length keeps whatever the previous
                        // tube set, or 0 for the first tube.
                        if (sumTubeMap.ContainsKey(tubeId))
                        {
                            length = sumTubeMap[tubeId];
                        }
                        else
                        {
                            //削除するテープに対してはそのtubeを参照するConnectorの参照関連を切り離しているのでAssginISに含まない
                            if (!delTubeIdsMap.ContainsKey(tubeId)) length = tube.Length == 0 ? segLength : tube.Length;
                        }

                        //inTubeである
                        haveInTube = tube.Description.Contains("OPEN") || (tube.Description).Contains("CLOSE");

                        // Only tubes whose description contains "OPEN" or "CLOSE" (case-sensitive)
                        // get a per-tube entry. The tube's own tapping type and method choose KNIT
                        // or PVC and CONCENT_TAPE or INTERIT_TAPE.
                        if (haveInTube)
                        {
                            point1 = tappingTypes[checkCount].Equals("C") || tappingTypes[checkCount].Equals("P") || tappingTypes[checkCount].Equals("H") || tappingTypes[checkCount].Equals("F") ? CstType2.KNIT : CstType2.PVC;
                            point2 = (tappingMethods[checkCount].Equals("A") || tappingMethods[checkCount].Equals("C")) ? CstType2.CONCENT_TAPE : CstType2.INTERIT_TAPE;
                            point3 = (diameter <= 5) ? CstType2.LESS_FIVE : (diameter > 5 && diameter <= 20) ? CstType2.FIVE_BETWEEN_TWENTY : CstType2.EXCESS_TWENTY;

                            // The entry is keyed by tube id in the same dictionary as segment ids.
                            // Example: type "P", method "A", diameter 12 and length 800 give
                            // "KNIT/CONCENT_TAPE/FIVE_BETWEEN_TWENTY/800". Dictionary.Add throws
                            // if the id is already a key.
                            identifierYellowDic.Add(tubeId, point1 + "/" + point2 + "/" + point3 + "/" + length);
                        }
                        checkCount++;
                    }

                    // Decided by the last tube only, and the segment entry then carries that
                    // tube's length.
                    if (haveInTube)
                    {
                        point1 = CstType2.IN_TUBE;
                        // Material H or O gives HEAT_TAPE, P or Q gives PE_TAPE, and C gives
                        // COTTON_TAPE; anything else, including an empty string, gives PVC_TAPE.
                        // Method A or C gives CONCENT, otherwise INTERMIT. These names match the
                        // IN_TUBE branch of the tree.
                        point2 = (tappingMaterial.Equals("H") || tappingMaterial.Equals("O")) ? CstType2.HEAT_TAPE : (tappingMaterial.Equals("P") || tappingMaterial.Equals("Q")) ? CstType2.PE_TAPE : (tappingMaterial.Equals("C") ? CstType2.COTTON_TAPE : CstType2.PVC_TAPE);
                        point3 = (tappingMethod.Equals("A") || tappingMethod.Equals("C")) ? CstType2.CONCENT : CstType2.INTERMIT;
                        identifierTubeDic.Add(segId, (point1 + "/" + point2 + "/" + point3 + "/" + length));
                    }
                    else
                    {
                        // Without an in-tube, the segment is classed by its own material (C, P, H
                        // or F gives KNIT, otherwise PVC) and uses segLength rather than the tube
                        // length.
                        point1 = tappingMaterial.Equals("C") || tappingMaterial.Equals("P") || tappingMaterial.Equals("H") || tappingMaterial.Equals("F") ? CstType2.KNIT : CstType2.PVC;
                        point2 = (tappingMethod.Equals("A") || tappingMethod.Equals("C")) ? CstType2.CONCENT_TAPE : CstType2.INTERIT_TAPE;
                        identifierPvcDic.Add(segId, (point1 + "/" + point2 + "/" + point3 + "/" + segLength));
                    }
                }
                else
                {
                    // Segments with no tubes take the same classification. For example, material
                    // "V", method "B", diameter 25 and segLength 1500 give
                    // "PVC/INTERIT_TAPE/EXCESS_TWENTY/1500".
                    point1 = tappingMaterial.Equals("C") || tappingMaterial.Equals("P") || tappingMaterial.Equals("H") || tappingMaterial.Equals("F") ? CstType2.KNIT : CstType2.PVC;
                    point2 = (tappingMethod.Equals("A") || tappingMethod.Equals("C")) ? CstType2.CONCENT_TAPE : CstType2.INTERIT_TAPE;
                    identifierYellowDic.Add(segId, (point1 + "/" + point2 + "/" + point3 + "/" + segLength));
                }
            }

            // Only connectors that were not removed and whose library sub type is "Earth" are
            // counted, grouped by parent relation id.
            IList<ConnectorAssignment> listConnectors = _Design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            Dictionary<string, int> couplingList = new Dictionary<string, int>();
            Dictionary<string, int> branchList = new Dictionary<string, int>();
            foreach (ConnectorAssignment conn in listConnectors)
            {
                if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(conn.Id))
                    continue;

                BsonDocument bson = Bom.PartLibHelper.Connector(conn);

                //部品表からConnectorの部品表を見る
                string connSubType = ConnectorGetter.SubType(bson);

                if (connSubType != "Earth") continue;

                string parentRelId = _Design.RelationContainer.OneToOneRelations[conn.Id].ParentRelationId;

                // Virtual connectors count toward branches, and real ones toward couplings.
                if (conn.IsVirtual)
                {
                    if (branchList.ContainsKey(parentRelId))
                        branchList[parentRelId] += 1;
                    else branchList.Add(parentRelId, 1);
                }
                else
                {
                    if (couplingList.ContainsKey(parentRelId))
                        couplingList[parentRelId] += 1;
                    else couplingList.Add(parentRelId, 1);
                }
            }

            foreach (var coupling in couplingList)
            {
                // Each coupling parent yields one RING_BRANCH entry. Only when it has two or more
                // real Earth connectors does it also get one RING_COUPLING entry per connector.
                // For example, 3 connectors under parent P add "P|BRANCH|" and "P|COUPLING|0" to
                // "P|COUPLING|2", while 1 connector adds only "P|BRANCH|". Add throws if the
                // caller's map already holds a key.
                cst2PartMap.Add(coupling.Key + "|BRANCH|", CstType2.RING_BRANCH + "/What/What");

                if (coupling.Value == 1) continue;

                for (int zz = 0; zz < coupling.Value; zz++)
                {
                    cst2PartMap.Add(coupling.Key + "|COUPLING|" + zz.ToString(), CstType2.RING_COUPLING + "/What/What");
                }
            }

            foreach (var branch in branchList)
            {
                // A parent that already got its branch entry from the coupling pass is not added
                // again, so each parent id has at most one "|BRANCH|" key.
                if (cst2PartMap.ContainsKey(branch.Key + "|BRANCH|"))
                    continue;
                else cst2PartMap.Add(branch.Key + "|BRANCH|", CstType2.RING_BRANCH + "/What/What");
            }

            // NodeWorker adds into leaf values, so the three segment dictionaries and
            // cst2QuarterMap accumulate in the same tree. NodeWorkerByPart runs last and assigns
            // counts to the depth-1 ring and yellow tape nodes.
            GenericTreeNext<CstType2> cstTree = InitTree2();
            cstTree.TraverseDataIn(identifierYellowDic, NodeWorker);
            cstTree.TraverseDataIn(identifierTubeDic, NodeWorker);
            cstTree.TraverseDataIn(identifierPvcDic, NodeWorker);
            cstTree.TraverseDataIn(cst2QuarterMap, NodeWorker);
            cstTree.TraverseDataIn(cst2PartMap, NodeWorkerByPart);

            List<CSTData> cst2List = GetCst2List(cstTree, revPn);
            return cst2List;
        }


        /// <summary>
        /// CST初期化関数
        /// </summary>
        /// <returns></returns>
        private static GenericTreeNext<CstType2> InitTree2()
        {
            #region [ MakeYellowTape ]
            // Builds a fresh three-level tree under a MAIN root, with every value starting at
            // zero. The leaf names here are what NodeWorker matches against the third part of each
            // entry.
            GenericTreeNext<CstType2> root = new GenericTreeNext<CstType2>(CstType2.MAIN);

            // Only enum members whose integer value lies between 0 and 5, other than MAIN, become
            // depth-1 nodes, and the switch decides their children.
            foreach (CstType2 cst2 in Enum.GetValues(typeof(CstType2))
                .Cast<CstType2>().Where(treeType => treeType != CstType2.MAIN).
                Where(treeType => (int)treeType >= 0 && (int)treeType <= 5))
            {
                GenericTreeNext<CstType2> depth1;
                switch (cst2)
                {
                    // These stay leaves at depth 1, and NodeWorkerByPart sets their quantity
                    // directly.
                    case CstType2.YELLOW_TAPE:
                    case CstType2.RING_COUPLING:
                    case CstType2.RING_BRANCH:
                        depth1 = new GenericTreeNext<CstType2>(cst2);
                        break;

                    // In-tube entries are matched by tape material at depth 2 and by CONCENT or
                    // INTERMIT at depth 3, with no diameter level.
                    case CstType2.IN_TUBE:
                        depth1 = new GenericTreeNext<CstType2>(cst2);
                        GenericTreeNext<CstType2>  heatinTube = new GenericTreeNext<CstType2>(CstType2.HEAT_TAPE);
                        heatinTube.AddChild(new GenericTreeNext<CstType2>(CstType2.INTERMIT));
                        heatinTube.AddChild(new GenericTreeNext<CstType2>(CstType2.CONCENT));

                        GenericTreeNext<CstType2>  pvcSin = new GenericTreeNext<CstType2>(CstType2.PVC_TAPE);
                        pvcSin.AddChild(new GenericTreeNext<CstType2>(CstType2.INTERMIT));
                        pvcSin.AddChild(new GenericTreeNext<CstType2>(CstType2.CONCENT));

                        GenericTreeNext<CstType2>  pevin = new GenericTreeNext<CstType2>(CstType2.PE_TAPE);
                        pevin.AddChild(new GenericTreeNext<CstType2>(CstType2.INTERMIT));
                        pevin.AddChild(new GenericTreeNext<CstType2>(CstType2.CONCENT));

                        GenericTreeNext<CstType2>  cottonIn = new GenericTreeNext<CstType2>(CstType2.COTTON_TAPE);
                        cottonIn.AddChild(new GenericTreeNext<CstType2>(CstType2.INTERMIT));
                        cottonIn.AddChild(new GenericTreeNext<CstType2>(CstType2.CONCENT));

                        depth1.AddChild(heatinTube);
                        depth1.AddChild(pvcSin);
                        depth1.AddChild(pevin);
                        depth1.AddChild(cottonIn);

                        break;

                    // KNIT gets a CONCENT_TAPE length branch plus the QUARTER_TAPE and CROSS_TAPE
                    // count branches.
                    case CstType2.KNIT:
                        depth1 = new GenericTreeNext<CstType2>(cst2);

                        GenericTreeNext<CstType2>  konistDepth2 = new GenericTreeNext<CstType2>(CstType2.CONCENT_TAPE);
                        konistDepth2.AddChild(new GenericTreeNext<CstType2>(CstType2.LESS_FIVE));
                        konistDepth2.AddChild(new GenericTreeNext<CstType2>(CstType2.FIVE_BETWEEN_TWENTY));
                        konistDepth2.AddChild(new GenericTreeNext<CstType2>(CstType2.EXCESS_TWENTY));

                        GenericTreeNext<CstType2>  quarTape = new GenericTreeNext<CstType2>(CstType2.QUARTER_TAPE);
                        quarTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_ONE));
                        quarTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_TWO));
                        quarTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_THR));
                        quarTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_FOUR));

                        GenericTreeNext<CstType2>  crossTape = new GenericTreeNext<CstType2>(CstType2.CROSS_TAPE);
                        crossTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_ONE));
                        crossTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_TWO));
                        crossTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_THR));
                        crossTape.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_FOUR));

                        depth1.AddChild(konistDepth2);
                        depth1.AddChild(quarTape);
                        depth1.AddChild(crossTape);
                        break;

                    // Every other depth-1 type gets both the INTERIT_TAPE and CONCENT_TAPE length
                    // branches and the two count branches.
                    default:
                        depth1 = new GenericTreeNext<CstType2>(cst2);

                        GenericTreeNext<CstType2>  restDepth2Tape0 = new GenericTreeNext<CstType2>(CstType2.INTERIT_TAPE);
                        restDepth2Tape0.AddChild(new GenericTreeNext<CstType2>(CstType2.LESS_FIVE));
                        restDepth2Tape0.AddChild(new GenericTreeNext<CstType2>(CstType2.FIVE_BETWEEN_TWENTY));
                        restDepth2Tape0.AddChild(new GenericTreeNext<CstType2>(CstType2.EXCESS_TWENTY));

                        GenericTreeNext<CstType2>  restDepth2Tape1 = new GenericTreeNext<CstType2>(CstType2.CONCENT_TAPE);
                        restDepth2Tape1.AddChild(new GenericTreeNext<CstType2>(CstType2.LESS_FIVE));
                        restDepth2Tape1.AddChild(new GenericTreeNext<CstType2>(CstType2.FIVE_BETWEEN_TWENTY));
                        restDepth2Tape1.AddChild(new GenericTreeNext<CstType2>(CstType2.EXCESS_TWENTY));

                        GenericTreeNext<CstType2>  restDepth2Tape2 = new GenericTreeNext<CstType2>(CstType2.QUARTER_TAPE);
                        restDepth2Tape2.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_ONE));
                        restDepth2Tape2.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_TWO));
                        restDepth2Tape2.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_THR));
                        restDepth2Tape2.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_FOUR));

                        GenericTreeNext<CstType2> restDepth2Tape3 = new GenericTreeNext<CstType2>(CstType2.CROSS_TAPE);
                        restDepth2Tape3.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_ONE));
                        restDepth2Tape3.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_TWO));
                        restDepth2Tape3.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_THR));
                        restDepth2Tape3.AddChild(new GenericTreeNext<CstType2>(CstType2.BRANCH_FOUR));

                        depth1.AddChild(restDepth2Tape0);
                        depth1.AddChild(restDepth2Tape1);
                        depth1.AddChild(restDepth2Tape2);
                        depth1.AddChild(restDepth2Tape3);

                        break;
                }

                root.AddChild(depth1);
            }

            #endregion

            return root;
        }

        /// <summary>
        /// Called for each node during TraverseDataIn. Depth-1 and depth-2 calls only record the
        /// node name, which the depth-3 call then reads. At a length leaf it keeps entries whose
        /// first three parts equal the path and adds the fourth part divided by 1000. For example,
        /// entries ending in 1200 and 800 under PVC/INTERIT_TAPE/LESS_FIVE add 1.2 and 0.8, giving
        /// 2.0.
        /// </summary>
        private void NodeWorker(int depth, Dictionary<string, string> Cst2Dic, GenericTreeNext<CstType2> node)
        {
            if (depth == 1)
            {
                _OneLvlKey = node.Id.ToString();
            }

            if (depth == 2)
            {
                _TwoLvlKey = node.Id.ToString();
            }

            if (depth == 3)
            {
                // Under QUARTER_TAPE or CROSS_TAPE the first part must equal a fixed literal
                // instead of the depth-1 name. The selected value is blanked there because those
                // leaves count entries rather than sum them.
                List<KeyValuePair<string, string>> Cst2List
                    = Cst2Dic.Where(Cst2 => (_TwoLvlKey.Equals("QUARTER_TAPE") || _TwoLvlKey.Equals("CROSS_TAPE")) ? Cst2.Value.Split('/')[0] == "가상" : Cst2.Value.Split('/')[0] == _OneLvlKey)
                        .Where(Cst2 => Cst2.Value.Split('/')[1] == _TwoLvlKey)
                        .Where(Cst2 => Cst2.Value.Split('/')[2] == node.Id.ToString())
                        .Select(Cst2 => new KeyValuePair<string, string>(Cst2.Key,
                            (Cst2.Value.Split('/')[1].Equals("QUARTER_TAPE") || Cst2.Value.Split('/')[1].Equals("CROSS_TAPE")) ? "" : Cst2.Value.Split('/')[3]))
                        .ToList();

                foreach (KeyValuePair<string, string> identifier in Cst2List)
                {
                    //TypeQuarterの場合はCstDataを参照、TypeQuarterは本数をカウントする
                    if (_TwoLvlKey.Equals("QUARTER_TAPE") || _TwoLvlKey.Equals("CROSS_TAPE"))
                    {
                        // In the count branches the depth-1 type is read from the fourth part. An
                        // entry with QUARTER_TAPE, BRANCH_TWO and fourth part KNIT adds 1 under
                        // KNIT but nothing under PVC.
                        if (_OneLvlKey.Equals(Cst2Dic[identifier.Key].Split('/')[3]))
                            node.Value += 1;
                    }
                    else
                    {
                        // The fourth part is parsed as a number and divided by 1000, so 1500 adds
                        // 1.5.
                        node.Value += (Convert.ToDouble(identifier.Value) / 1000);
                    }
                }

                // Rounding to 3 decimals runs on every visit to a depth-3 node, including passes
                // that add nothing.
                node.Value = Math.Round(node.Value, 3);
            }
        }

        /// <summary>
        /// Acts only on the three depth-1 leaf types. It assigns, rather than adds, the number of
        /// entries whose first part is that node's name, so two "RING_COUPLING/What/What" entries
        /// set RING_COUPLING to 2.
        /// </summary>
        private void NodeWorkerByPart(int depth, Dictionary<string, string> CstDic, GenericTreeNext<CstType2> node)
        {
            if (node.Id != CstType2.YELLOW_TAPE && node.Id != CstType2.RING_COUPLING && node.Id != CstType2.RING_BRANCH) return;

            _OneLvlKey = node.Id.ToString();
            node.Value = CstDic.Count(Cst => Cst.Value.Split('/')[0].Equals(_OneLvlKey));
        }
        

        /// <summary>
        /// CST_2をCSTData型で収めたListデータを作る
        /// </summary>
        /// <param name="cstTree"></param>
        /// <param name="revPn"></param>
        /// <returns></returns>
        private List<CSTData> GetCst2List(GenericTreeNext<CstType2> cstTree, string revPn)
        {
            // The traversal fills _ArrangeCst2Data in visiting order, and each entry then becomes
            // one CSTData row with the given part number.
            cstTree.Traverse(NodeData2Arrange);

            List<CSTData> CSTList = new List<CSTData>();
            foreach (KeyValuePair<string, Pair<string, double>> item in _ArrangeCst2Data)
            {
                CSTData CSTData = new CSTData()
                {
                    part_no = revPn,
                    desc = item.Key,
                    unit = item.Value.FirstItem,
                    qty = item.Value.SecondItem
                };

                CSTList.Add(CSTData);
            }

            return CSTList;
        }

        /// <summary>
        /// Rows come only from depth 1 for the yellow tape and ring types (unit "EA") and from
        /// depth 3 for all others. At depth 3 the key is the three description pieces joined with
        /// no separator. Count branches get unit "EA" and length branches get "M", so the KNIT,
        /// CONCENT_TAPE, LESS_FIVE leaf with value 1.2 becomes ("M", 1.2). Leaves that stayed at 0
        /// still produce a row.
        /// </summary>
        private void NodeData2Arrange(int depth, GenericTreeNext<CstType2> node)
        {
            // The root carries no quantity.
            if (node.Id == CstType2.MAIN) return;

            if (node.Id == CstType2.YELLOW_TAPE || node.Id == CstType2.RING_COUPLING || node.Id == CstType2.RING_BRANCH)
            {
                switch (depth)
                {
                    case 1:
                        _DescKey1 = ConvertType2DepthOneLvl(node.Id);
                        break;
                    default:
                        break;
                }

                if (depth == 1)
                    _ArrangeCst2Data.Add(_DescKey1, new Pair<string, double>("EA", node.Value));
            }
            else
            {
                switch (depth)
                {
                    case 1:
                        _DescKey1 = ConvertType2DepthOneLvl(node.Id);
                        break;
                    case 2:
                        _DescKey2 = ConvertType2DepthTwoLvl(node.Id);
                        break;
                    case 3:
                        _DescKey3 = ConvertType2DepthThrLvl(node.Id);
                        break;
                    default:
                        break;
                }

                if (depth == 3)
                {
                    // Dictionary.Add throws if two leaves produce the same joined description.
                    _ArrangeCst2Data.Add(_DescKey1 + _DescKey2 + _DescKey3,
                        ((_DescKey2.Equals(Attributes.QUARTER_TAPE) || _DescKey2.Equals(Attributes.CROSS_TAPE)) ? new Pair<string, double>("EA", node.Value) : new Pair<string, double>("M", node.Value)));
                }
            }

        }

        //名前を決めるからこの時期にConvertして使う
        private string ConvertType2DepthOneLvl(CstType2 enumValue)
        {
            // Maps depth-1 node names to description text. Any other member yields "", which is
            // still used as the first piece of a key.
            string result = "";

            switch (enumValue)
            {
                case CstType2.PVC:
                    result = Attributes.PVC_2;
                    break;

                case CstType2.KNIT:
                    result = Attributes.KNIT_2;
                    break;

                case CstType2.YELLOW_TAPE:
                    result = Attributes.YELLOW_TAPE;
                    break;

                case CstType2.IN_TUBE:
                    result = Attributes.IN_TUBE_2;
                    break;

                case CstType2.RING_COUPLING:
                    result = Attributes.RING_COUPLING;
                    break;

                case CstType2.RING_BRANCH:
                    result = Attributes.RING_BRANCH;
                    break;

                default:
                    break;
            }

            return result;
        }

        private string ConvertType2DepthTwoLvl(CstType2 enumValue)
        {
            // Maps depth-2 node names to description text; unlisted members give "".
            string result = "";

            switch (enumValue)
            {
                case CstType2.INTERIT_TAPE:
                    result = Attributes.INTERIT_TAPE;
                    break;

                case CstType2.CONCENT_TAPE:
                    result = Attributes.CONCENT_TAPE;
                    break;

                case CstType2.QUARTER_TAPE:
                    result = Attributes.QUARTER_TAPE;
                    break;

                case CstType2.CROSS_TAPE:
                    result = Attributes.CROSS_TAPE;
                    break;

                case CstType2.HEAT_TAPE:
                    result = Attributes.HEAT_TAPE;
                    break;

                case CstType2.PVC_TAPE:
                    result = Attributes.PVC_TAPE;
                    break;

                case CstType2.PE_TAPE:
                    result = Attributes.PE_TAPE;
                    break;

                case CstType2.COTTON_TAPE:
                    result = Attributes.COTTON_TAPE;
                    break;

                default:
                    break;
            }
            return result;
        }

        private string ConvertType2DepthThrLvl(CstType2 enumValue)
        {
            // Maps depth-3 node names to description text. The branch and in-tube leaves use the
            // Attributes constants ending in "_2", and unlisted members give "".
            string result = "";

            switch (enumValue)
            {
                case CstType2.LESS_FIVE:
                    result = Attributes.LESS_FIVE;
                    break;

                case CstType2.FIVE_BETWEEN_TWENTY:
                    result = Attributes.FIVE_BETWEEN_TWENTY;
                    break;

                case CstType2.EXCESS_TWENTY:
                    result = Attributes.EXCESS_TWENTY;
                    break;

                case CstType2.BRANCH_ONE:
                    result = Attributes.BRANCH_ONE_2;
                    break;

                case CstType2.BRANCH_TWO:
                    result = Attributes.BRANCH_TWO_2;
                    break;

                case CstType2.BRANCH_THR:
                    result = Attributes.BRANCH_THR_2;
                    break;

                case CstType2.BRANCH_FOUR:
                    result = Attributes.BRANCH_FOUR_2;
                    break;

                case CstType2.INTERMIT:
                    result = Attributes.INTERMIT_2;
                    break;

                case CstType2.CONCENT:
                    result = Attributes.CONCENT_2;
                    break;

                default:
                    break;
            }

            return result;
        }
    }
}
