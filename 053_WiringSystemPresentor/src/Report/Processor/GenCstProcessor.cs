/*
 * Builds the CST quantity list for one part number from the harness design. It walks the segment
 * figures that are not removed, turns each segment's taping and tube data into slash-separated
 * entries, and totals those entries in a fixed tree of CstType nodes. GetCstDataPerPartNumber
 * fills two local entry dictionaries and adds MK tape rows to the caller's cstPartMap through
 * addMTapeWithLayout. InitTree builds the tree, NodeWorker and NodeWorkerByPart put quantities
 * into its nodes during TraverseDataIn passes, and NodeDataArrange flattens the nodes into
 * _ArrangeCstData, which GetCstList turns into CSTData rows. The callbacks share state through the
 * _OneLvlKey, _TwoLvlKey and _DescKey fields, so they rely on each parent node being visited
 * before its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.Geometry.Paths; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Bom;
using CstType = WiringSystem.Presentor.Tool.Attributes.CstType;
using CstType2 = WiringSystem.Presentor.Tool.Attributes.CstType2;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Tool;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Report.Processor
{
    public class GenCstProcessor
    {
        /// <summary>
        /// _OneLvlKey and _TwoLvlKey hold the enum name of the depth-1 and depth-2 node most
        /// recently visited, so depth-3 matching in NodeWorker filters on the current branch;
        /// NodeWorkerByPart also overwrites _OneLvlKey.
        /// </summary>
        private string _OneLvlKey;
        private string _TwoLvlKey;
        /// <summary>
        /// _DescKey1 to _DescKey3 hold the Attributes text of the current depth-1, depth-2 and
        /// depth-3 nodes in NodeDataArrange; a depth-3 row key is the three joined.
        /// </summary>
        private string _DescKey1;
        private string _DescKey2;
        private string _DescKey3;
        private IHarnessDesign _Design;
        /// <summary>
        /// FirstItem.Removers maps a HarnessLayerType to a dictionary of removed ids; any segment,
        /// property annotation or tube id found there is skipped.
        /// </summary>
        private Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput> _OutputDgn;
        /// <summary>
        /// _SumTubeMap gives the total length for a tube id treated as a sum tube; _TubeBySum lists
        /// the tube ids grouped under that same id, and each of those needs a one-to-one relation
        /// in the design.
        /// </summary>
        private Dictionary<string, Double> _SumTubeMap;
        private Dictionary<string, List<string>> _TubeBySum;
        /// <summary>
        /// Output rows keyed by description text, holding unit and quantity; it is filled with Add
        /// and never cleared, so an instance supports one GetCstDataPerPartNumber call, and a
        /// second call would hit existing keys and throw.
        /// </summary>
        private Dictionary<string, Lemonade.Pair<string, double>> _ArrangeCstData;
        /// <summary>
        /// _bri.TubeDic is looked up by tube alias; its SubType decides the PAD, TUBE and TUBE_OPEN
        /// handling below.
        /// </summary>
        private BomReferenceInfo _bri;
        /// <summary>
        /// Only stores the references passed in; the dictionaries are read later, so changes the
        /// caller makes before the call are seen.
        /// </summary>
        public GenCstProcessor(IHarnessDesign dgn, Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDgn, Dictionary<string, Double> sumTubeMap, Dictionary<string, List<string>> tubeBySum, BomReferenceInfo bri)
        {
            _Design = dgn;
            _OutputDgn = outputDgn;
            _SumTubeMap = sumTubeMap;
            _TubeBySum = tubeBySum;
            _bri = bri;

            // The traversal key fields start empty and are set while the tree is walked.
            _OneLvlKey = string.Empty;
            _TwoLvlKey = string.Empty;
            _DescKey1 = string.Empty;
            _DescKey2 = string.Empty;
            _DescKey3 = string.Empty;

            _ArrangeCstData = new Dictionary<string, Lemonade.Pair<string, double>>();
        }
        /// <summary>
        /// True only when both have the same key count and, for every key of dict1, dict2 holds the
        /// very same list object; List&lt;string&gt; does not override Equals, so lists with equal
        /// contents but different instances compare unequal.
        /// </summary>
        private bool AreDictionariesEqual(Dictionary<string, List<string>> dict1, Dictionary<string, List<string>> dict2)
        {
            return dict1.Keys.Count == dict2.Keys.Count && dict1.Keys.All(k => dict2.ContainsKey(k) && Object.Equals(dict2[k], dict1[k]));
        }

        /// <summary>
        /// Returns the rows for revPn after totalling three entry sources and the part map in one
        /// tree. cstPartMap is modified: MK tape rows are added to it before it is totalled, so the
        /// caller sees them. cstQuarterMap is only read and is totalled by NodeWorker with the same
        /// field rules as the segment entries.
        /// </summary>
        public List<CSTData> GetCstDataPerPartNumber(string revPn, Dictionary<string, string> cstPartMap, Dictionary<string, string> cstQuarterMap)
        {

            // CstDic values have the form TYPE[|TYPE]/material/method/segLength/tubeLength/desc
            // and are keyed by segment or out-tube id; CstDic2 gets entries built from SumTube_Dic
            // after the segment loop.
            Dictionary<string, string> CstDic = new Dictionary<string, string>();
            Dictionary<string, string> CstDic2 = new Dictionary<string, string>();
            // SumTube_Dic maps a parent segment id to the DiffInfo of a grouped sum tube whose
            // segment taping method differs; when a parent repeats, the first entry stays.
            Dictionary<string, DiffInfo> SumTube_Dic = new Dictionary<string, DiffInfo>();
            IHarnessItemContainer Topo_container = _Design.Document.Topologies;
            IHarnessItemContainer part_container = _Design.Document.PartAssignments;

            // Only figures on the Segment layer are visited; each figure's UniqueName is used as
            // the segment id in the topology container.
            IEnumerable<ZenbeNex.IFigure> bundles = _Design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Segment.ToString()).Figures;

            foreach (ZenbeNex.IFigure Each_figure in bundles)
            {
                if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Segment].ContainsKey(Each_figure.UniqueName)) continue;

                // The FindItem result is used directly, so every segment figure that is not
                // removed needs a matching Segment.
                List<AssignmentInfo> ass = Topo_container.FindItem<Segment>(Each_figure.UniqueName).Assignments.ToList();
                // ExistTube becomes true when at least one assignment not removed on the
                // Annotation layer is a tube assignment, and it selects the tube branch below.
                bool ExistTube = false;

                foreach (AssignmentInfo as_item in ass)
                {
                    if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(as_item.Id)) continue;
                    // Confirm exist Tube Seg
                    if (as_item.Category == (int)WiringSystem.Model.ItemCategory.TubeAssignment) { ExistTube = true; }
                }

                // Each relation's ParentRelationId is looked up as a segment id in the topology
                // container.
                IDictionary<string, Lemonade.Core.IOneToOneRelation> oneToOnes = _Design.RelationContainer.OneToOneRelations;
                Segment seg = Topo_container.FindItem<Segment>(Each_figure.UniqueName);

                // SegId is the CstDic key; in the tube branch |IN_TUBE or |IN_PAD is appended to
                // it.
                string SegId = seg.Id;
                string outTubeSegId = string.Empty; // 아웃 튜브 CST 키
                string desc2 = string.Empty;
                double len = 0;           // 세그먼트 길이
                double tubelength = 0;   // estimate 기준 튜브 길이
                double CalcSumtubeLength = 0;
                string tempmaterial = string.Empty;  // 세그먼트 CST 묶기 위한 임시값 저장
                string tempmethod = string.Empty;  // 세그먼트 CST 묶기 위한 임시값 저장
                string tubecuttingmaterial = string.Empty;  // 아웃 튜브 테이핑 재질
                string tubecuttingtype = string.Empty;  // 아웃 튜브 테이핑 방법
                // NORMAL|NORMAL lets NodeWorker match the first field on the part before or after
                // the bar.
                string mainCutsegType = CstType.NORMAL.ToString() + "|" + CstType.NORMAL.ToString(); // Seg depth Cst Description
                CstType mainCutmaterial = CstType.PVC; // 작업 테이프 종류
                CstType mainCutmethod = CstType.INTERMIT; // 작업 테이프 방법
                // When several properties are not removed, the last one wins for length, material
                // and method.
                foreach (SegmentProperty Each_property in seg.Properties)
                {
                    if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(Each_property.VirtualLength.AnnotationId)) continue;
                    len = Each_property.VirtualLength.Value.Component;
                    tempmaterial = Each_property.TappingMaterial.Name;
                    tempmethod = Each_property.TappingMethod.Name;

                }
                double CentTubeDiff = 0;
                // No tube: the segment's own taping becomes one NORMAL entry with tube length 0
                // and no Sum marker.
                if (!ExistTube)
                {
                    // TapingMaterial 없는 경우 PASS (선처리)
                    if (string.IsNullOrEmpty(tempmaterial) || string.IsNullOrEmpty(tempmethod)) continue;
                    mainCutsegType = CstType.NORMAL.ToString() + "|" + CstType.NORMAL.ToString();
                    // Material codes map to tape types: H or O to HeatTape, P or Q to PE, F to
                    // FLEECE, E to PET_DR, K to PP_TAPE, anything else to PVC; the same table is
                    // repeated for out tubes, tube segments and SumTube_Dic entries.
                    if (tempmaterial.Equals("H") | tempmaterial.Equals("O")) mainCutmaterial = CstType.HeatTape;
                    else if (tempmaterial.Equals("P")|| tempmaterial.Equals("Q")) mainCutmaterial = CstType.PE;
                    else if (tempmaterial.Equals("F")) mainCutmaterial = CstType.FLEECE;
                    else if (tempmaterial.Equals("E")) mainCutmaterial = CstType.PET_DR;
                    else if (tempmaterial.Equals("K")) mainCutmaterial = CstType.PP_TAPE;
                    else mainCutmaterial = CstType.PVC;

                    // Method A or C gives CONCENT and B gives INTERMIT; any other code keeps the
                    // INTERMIT default set above.
                    if (tempmethod.Equals("A")|| tempmethod.Equals("C")) mainCutmethod = CstType.CONCENT;
                    if (tempmethod.Equals("B")) mainCutmethod = CstType.INTERMIT;
                    // Method M also adds MK tape rows to cstPartMap sized by the segment length,
                    // and the segment entry below is still written.
                    if (tempmethod.Equals("M")) addMTapeWithLayout(cstPartMap, SegId, len, tempmaterial);

                    if (CstDic.ContainsKey(SegId)) continue;//같은 모델인 경우 pass
                    // For example material P, method A and length 800 give
                    // NORMAL|NORMAL/PE/CONCENT/800/0/, which NodeWorker adds as 0.8 under NORMAL >
                    // PE > CONCENT.
                    CstDic.Add(SegId, mainCutsegType + "/" + mainCutmaterial + "/" + mainCutmethod + "/" + len + "/" + tubelength + "/" + desc2);
                }
                else
                {
                    // inmaterial keeps the SubType of the last tube whose alias was found and is
                    // not reset between tubes.
                    string inmaterial = string.Empty;
                    string acctubematerial = string.Empty;
                    bool All_Sum_Tube = false;
                    double tempChangeLen = 0;
                    // map1 is pointed at _TubeBySum when any tube has SubType PAD and map2 when
                    // any has another SubType; otherwise each stays an empty dictionary.
                    Dictionary<string, List<string>> map1 = new Dictionary<string, List<string>>();
                    Dictionary<string, List<string>> map2 = new Dictionary<string, List<string>>();
                    List<string> tubetypes = new List<string>();
                    foreach (AssignmentInfo as_item in ass)
                    {
                        // Seg의 튜브가 아니면 pass
                        if (!(as_item.Category == (int)WiringSystem.Model.ItemCategory.TubeAssignment)) continue;

                        TubeAssignment tubeass = _Design.Document.PartAssignments.FindItem<TubeAssignment>(as_item.Id);
                        if (tubeass == null) continue;

                        if (_bri.TubeDic.ContainsKey(_Design.Document.PartAssignments.FindItem<TubeAssignment>(as_item.Id).Alias))
                        {
                            string assytubetype = _bri.TubeDic[_Design.Document.PartAssignments.FindItem<TubeAssignment>(as_item.Id).Alias].SubType;
                            if (assytubetype == "PAD") map1 = _TubeBySum;
                            else map2 = _TubeBySum;

                            tubetypes.Add(assytubetype);
                        }
                    }

                    // All_Sum_Tube becomes true when the first SubType contains TUBE and a later
                    // one is PAD, or the first is PAD and a later one contains TUBE; [PAD,
                    // TUBE_OPEN] sets it and moves acctubematerial to TUBE_OPEN, while [PAD, PAD]
                    // leaves it false.
                    foreach (string type in tubetypes)
                    {
                        if (string.IsNullOrEmpty(acctubematerial)) acctubematerial = type;
                        else
                        {
                            if (acctubematerial.Contains("TUBE") && type == "PAD") { All_Sum_Tube = true; }
                            if (acctubematerial == "PAD" && type.Contains("TUBE")) { All_Sum_Tube = true; acctubematerial = type; }
                        }
                    }


                    // Second pass, one entry set per tube assignment; desc2 and outTubeSegId are
                    // reset so an earlier tube's Sum marker or out-tube key does not carry into
                    // this one.
                    foreach (AssignmentInfo as_item in ass)
                    {
                        desc2 = string.Empty;
                        outTubeSegId = string.Empty;
                        bool onlysumtubeinHeat = false;
                        // onlysumtubeinHeat is true only when the id is in both maps and map1's
                        // list has no id missing from map2's list; otherwise it stays false.
                        if (map1.ContainsKey(as_item.Id) && map2.ContainsKey(as_item.Id)) onlysumtubeinHeat = !map1[as_item.Id].Except(map2[as_item.Id]).Any();
                        // Seg의 튜브가 아니면 pass
                        if (!(as_item.Category == (int)WiringSystem.Model.ItemCategory.TubeAssignment)) continue;

                        TubeAssignment tubeass = _Design.Document.PartAssignments.FindItem<TubeAssignment>(as_item.Id);
                        // A missing tube assignment clears mainCutsegType and moves on to the next
                        // assignment.
                        if (tubeass == null) { mainCutsegType = ""; continue; }

                        string tempTappingMethodCode = tubeass.TappingMethodCode;

                        // inmaterial is updated before the Others-layer check, so even a removed
                        // tube changes it for the following tubes.
                        if (_bri.TubeDic.ContainsKey(_Design.Document.PartAssignments.FindItem<TubeAssignment>(as_item.Id).Alias))
                        {
                            inmaterial = _bri.TubeDic[_Design.Document.PartAssignments.FindItem<TubeAssignment>(as_item.Id).Alias].SubType; // 인모형
                        }

                        // 제외된 튜브는 패스
                        if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Others].ContainsKey(as_item.Id)) continue;

                        // Sum Tube가 있는 경우의 처리
                        if (_SumTubeMap.ContainsKey(as_item.Id))
                        {
                            // Sum tube: start from the summed length and subtract the grouped
                            // tubes whose parent segment uses a different taping method name.
                            desc2 = "Sum";
                            tubelength = _SumTubeMap[as_item.Id];
                            CalcSumtubeLength = _SumTubeMap[as_item.Id];
                            List<TubeAssignment> partsSumitem = new List<TubeAssignment>();
                            Segment segremain = seg; // 절단후 seg에서 튜브 제외
                            string tempTubeasspnm = string.Empty;
                            string tempTubeasscd = string.Empty;
                            // tempTubeasscd ends as the method name from this segment's last
                            // property that is not removed.
                            foreach (SegmentProperty Each_property in segremain.Properties)
                            {
                                if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(Each_property.VirtualLength.AnnotationId)) continue;
                                tempTubeasspnm = Each_property.TappingMaterial.Name;
                                tempTubeasscd = Each_property.TappingMethod.Name;
                            }



                            // For each grouped tube, the parent segment's last method name is
                            // compared with this segment's, and only tubes with a different name
                            // are collected.
                            foreach (string TubeId in _TubeBySum[as_item.Id])
                            {
                                string ParentSegId = oneToOnes[TubeId].ParentRelationId;
                                Segment Psegment = Topo_container.FindItem<Segment>(ParentSegId);

                                string tempSegTappingMethodCode = string.Empty;
                                string tempSegTappingMethod = string.Empty;
                                // InTube 처리
                                foreach (SegmentProperty Each_property in Psegment.Properties)
                                {
                                    if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(Each_property.VirtualLength.AnnotationId)) continue;
                                    tempSegTappingMethod = Each_property.TappingMaterial.Name;
                                    tempSegTappingMethodCode = Each_property.TappingMethod.Name;
                                }
                                TubeAssignment cutsumtube = part_container.FindItem<TubeAssignment>(TubeId);
                                string sumtubeTappingMethodCode = cutsumtube.TappingMethodCode;
                                // Same method name: the tube stays inside the sum length.
                                if (tempTubeasscd == tempSegTappingMethodCode)
                                {
                                }
                                else partsSumitem.Add(cutsumtube);
                            }
                            if (partsSumitem.Count != 0)
                            {
                                CentTubeDiff = 0;
                                foreach (TubeAssignment ta in partsSumitem)
                                {
                                    string ParentSegId = oneToOnes[ta.Id].ParentRelationId;
                                    Segment Psegment = Topo_container.FindItem<Segment>(ParentSegId);
                                    double tubesegLen = 0;
                                    string tubesegTypestring = string.Empty;
                                    string tubesegmateialstring = string.Empty;
                                    string inMaterialString;
                                    double tubeoriginLen;
                                    // InTube 처리
                                    foreach (SegmentProperty Each_property in Psegment.Properties)
                                    {
                                        if (_OutputDgn.FirstItem.Removers[HarnessLayerType.Annotation].ContainsKey(Each_property.VirtualLength.AnnotationId)) continue;
                                        tubesegLen = Each_property.VirtualLength.Value.Component;
                                        tubesegmateialstring = Each_property.TappingMethod.Name;
                                        tubesegTypestring = Each_property.TappingMaterial.Name;
                                    }
                                    inMaterialString = string.Empty;
                                    if (_bri.TubeDic.ContainsKey(_Design.Document.PartAssignments.FindItem<TubeAssignment>(ta.Id).Alias))
                                        inMaterialString = _bri.TubeDic[_Design.Document.PartAssignments.FindItem<TubeAssignment>(ta.Id).Alias].SubType; // 인모형
                                    // A tube with Length 0 counts with its parent segment's
                                    // length.
                                    tubeoriginLen = ta.Length == 0 ? tubesegLen : ta.Length;
                                    if (!SumTube_Dic.ContainsKey(ParentSegId)) SumTube_Dic.Add(ParentSegId, new DiffInfo(tubesegmateialstring, tubesegTypestring, tubesegLen, tubeoriginLen, inMaterialString));
                                    CentTubeDiff = CentTubeDiff + tubeoriginLen;
                                }
                                // Example: sum length 1200 with collected tubes of Length 300 and
                                // Length 0 on a 250 segment gives CentTubeDiff 550 and tubelength
                                // 650.
                                tubelength = tubelength - CentTubeDiff;
                            }
                            // With mixed PAD and TUBE subtypes and a PAD current material, the PAD
                            // share also comes off: the whole remaining length when
                            // onlysumtubeinHeat is true, which leaves 0, otherwise the tube's
                            // Length or the segment length.
                            if (All_Sum_Tube && inmaterial == "PAD")
                            {
                                if (onlysumtubeinHeat)
                                {
                                    tempChangeLen = tubelength;
                                }
                                else tempChangeLen = tubeass.Length == 0 ? len : tubeass.Length;
                                tubelength = tubelength - tempChangeLen;
                            }
                        }
                        else // Normal Tube 인 경우
                        {
                            // 기존 sum 이력(Part ChangeInBranchSum) 존재시 (입력데이터상 client desc 판단 불가능하여 parts 로 판단하는 것으로 추가)
                            if (!(tubeass.Length == 0)) desc2 = "Sum";
                            // Under the same mixed PAD/TUBE condition a normal PAD tube
                            // contributes no tube length; otherwise its Length is used, or the
                            // segment length when Length is 0.
                            if (All_Sum_Tube && inmaterial == "PAD")
                            {
                                tubelength = 0;
                            }
                            else tubelength = tubeass.Length == 0 ? len : tubeass.Length;
                            // CalcSumtubeLength is the length written to the out-tube entry and
                            // used for its MK tape rows.
                            CalcSumtubeLength = tubelength;
                        }


                        // SubTypes containing TUBE give IN_TUBE entries; any other SubType gives
                        // IN_PAD and clears the out-tube key.
                        if (inmaterial.Contains("TUBE"))
                        {
                            mainCutsegType = CstType.IN_TUBE.ToString(); // 입직모형용
                            SegId = SegId + "|" + CstType.IN_TUBE;
                            // Only TUBE_OPEN adds a separate OUT_TUBE key, taped with the tube
                            // assignment's own method and type codes instead of the segment's.
                            if (inmaterial.Equals("TUBE_OPEN"))
                            {
                                outTubeSegId = seg.Id + "|" + CstType.OUT_TUBE;
                                tubecuttingtype = tubeass.TappingMethodCode;
                                tubecuttingmaterial = tubeass.TappingTypeCode;

                            }
                        }
                        else
                        {
                            mainCutsegType = CstType.IN_PAD.ToString();
                            SegId = SegId + "|" + CstType.IN_PAD;
                            outTubeSegId = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(outTubeSegId))
                        {
                            if (tubecuttingmaterial.Equals("H") | tubecuttingmaterial.Equals("O")) mainCutmaterial = CstType.HeatTape;
                            else if (tubecuttingmaterial.Equals("P")|| tubecuttingmaterial.Equals("Q")) mainCutmaterial = CstType.PE;
                            else if (tubecuttingmaterial.Equals("F")) mainCutmaterial = CstType.FLEECE;
                            else if (tubecuttingmaterial.Equals("E")) mainCutmaterial = CstType.PET_DR;
                            else if (tubecuttingmaterial.Equals("K")) mainCutmaterial = CstType.PP_TAPE;
                            else mainCutmaterial = CstType.PVC;

                            if (tubecuttingtype.Equals("A") || tubecuttingtype.Equals("C")) mainCutmethod = CstType.CONCENT;
                            if (tubecuttingtype.Equals("B")) mainCutmethod = CstType.INTERMIT;
                            // Method M writes MK tape rows sized by CalcSumtubeLength instead of
                            // an OUT_TUBE entry.
                            if (tubecuttingtype.Equals("M")) addMTapeWithLayout(cstPartMap, outTubeSegId, CalcSumtubeLength, tubecuttingmaterial);

                            if (!tubecuttingtype.Equals("M") && !(CstDic.ContainsKey(outTubeSegId)))
                                CstDic.Add(outTubeSegId, CstType.OUT_TUBE.ToString() + "/" + mainCutmaterial + "/" + mainCutmethod + "/" + len + "/" + CalcSumtubeLength + "/" + desc2);
                        }

                        // The segment taping is recorded per tube only when the segment has both
                        // material and method; without them only the out-tube entry, if any, is
                        // kept.
                        if (string.IsNullOrEmpty(tempmaterial) || string.IsNullOrEmpty(tempmethod)) continue;

                        if (tempmaterial.Equals("H") | tempmaterial.Equals("O")) mainCutmaterial = CstType.HeatTape;
                        else if (tempmaterial.Equals("P")|| tempmaterial.Equals("Q")) mainCutmaterial = CstType.PE;
                        else if (tempmaterial.Equals("F")) mainCutmaterial = CstType.FLEECE;
                        else if (tempmaterial.Equals("E")) mainCutmaterial = CstType.PET_DR;
                        else if (tempmaterial.Equals("K")) mainCutmaterial = CstType.PP_TAPE;
                        else mainCutmaterial = CstType.PVC;
                        if (tempmethod.Equals("A") || tempmethod.Equals("C")) mainCutmethod = CstType.CONCENT;
                        if (tempmethod.Equals("B")) mainCutmethod = CstType.INTERMIT;
                        if (tempmethod.Equals("M")) addMTapeWithLayout(cstPartMap, SegId, len, tempmaterial);
                        if (CstDic.ContainsKey(SegId)) continue;//같은 모델인 경우 pass
                        if (!CstDic.ContainsKey(SegId)) CstDic.Add(SegId, mainCutsegType + "/" + mainCutmaterial + "/" + mainCutmethod + "/" + len + "/" + tubelength + "/" + desc2);
                    }
                }
            }

            // Parent segments of collected sum-tube parts become entries of their own, always
            // marked Sum so NodeWorker uses their stored tube length for IN_TUBE.
            if (SumTube_Dic.Count != 0)
            {
                string mainCutsegType = CstType.NORMAL.ToString() + "|" + CstType.NORMAL.ToString();
                CstType mainCutmaterial = CstType.PVC;
                CstType mainCutmethod = CstType.INTERMIT;

                foreach (string id in SumTube_Dic.Keys)
                {
                    string addid = id;
                    DiffInfo diff = SumTube_Dic[id];
                    // IN_TUBE entries get the |IN_TUBE key suffix; IN_PAD entries keep the bare
                    // segment id.
                    if (diff.SubType.Contains("TUBE"))
                    {
                        mainCutsegType = CstType.IN_TUBE.ToString();
                        addid = addid + "|" + CstType.IN_TUBE;
                    }
                    else
                    {
                        mainCutsegType = CstType.IN_PAD.ToString();
                    }

                    if (diff.Material.Equals("H") | diff.Material.Equals("O")) mainCutmaterial = CstType.HeatTape;
                    else if (diff.Material.Equals("P")|| diff.Material.Equals("Q")) mainCutmaterial = CstType.PE;
                    else if (diff.Material.Equals("F")) mainCutmaterial = CstType.FLEECE;
                    else if (diff.Material.Equals("E")) mainCutmaterial = CstType.PET_DR;
                    else if (diff.Material.Equals("K")) mainCutmaterial = CstType.PP_TAPE;
                    else mainCutmaterial = CstType.PVC;
                    if (diff.Method.Equals("A") || diff.Method.Equals("C")) mainCutmethod = CstType.CONCENT;
                    if (diff.Method.Equals("B")) mainCutmethod = CstType.INTERMIT;
                    // The fourth field is the DiffInfo segment length and the fifth its tube
                    // length, followed by the Sum marker.
                    CstDic2.Add(addid, mainCutsegType + "/" + mainCutmaterial + "/" + mainCutmethod + "/" + diff.SegLength + "/" + diff.Length + "/Sum");

                }
            }

            // All four passes run over the same tree: NodeWorker adds onto depth-3 values, so
            // segment, sum-tube and quarter quantities accumulate in shared leaves, while
            // NodeWorkerByPart sets part-node values from cstPartMap, which by now includes the MK
            // tape rows added above.
            GenericTreeNext<CstType> tree = InitTree();
            tree.TraverseDataIn(CstDic, NodeWorker);
            tree.TraverseDataIn(CstDic2, NodeWorker);
            tree.TraverseDataIn(cstQuarterMap, NodeWorker);
            tree.TraverseDataIn(cstPartMap, NodeWorkerByPart);

            List<CSTData> result = GetCstList(tree, revPn);

            return result;
        }

        /// <summary>
        /// Adds one cstPartMap row per 50 of length, truncated, with at least one: length 30 gives
        /// 1 row and 175 gives 3 rows keyed id_0, id_1 and id_2. Method receives a material code;
        /// H, O, P or Q give MK_TAPE_H rows and other codes MK_TAPE_PVC. Only the first slash field
        /// is read later, by NodeWorkerByPart. Add throws if a key with the same id and index is
        /// already in cstPartMap.
        /// </summary>
        private void addMTapeWithLayout(Dictionary<string, string> cstPartMap, string copySegModelId, double tubeLength, string Method)
        {
            double tapeLengthRef = 50; // mtape 막테이핑 50 mm 기준
            double _count = tubeLength < tapeLengthRef ? 1 : Math.Truncate(tubeLength / tapeLengthRef);
            for (int i = 0; i < _count; i++)
            {
                string uniqueKey = copySegModelId + "_" + i.ToString();
                if ("HOPQ".Contains(Method)) cstPartMap.Add(uniqueKey, CstType.MK_TAPE_H + "/What/What");
                else cstPartMap.Add(uniqueKey, CstType.MK_TAPE_PVC + "/What/What");
            }
        }

        /// <summary>
        /// Flattens the tree through NodeDataArrange into _ArrangeCstData, then turns each entry
        /// into a CSTData row carrying revPn, the description key, the unit and the quantity.
        /// </summary>
        private List<CSTData> GetCstList(GenericTreeNext<CstType> cstTree, string revPn)
        {
            cstTree.Traverse(NodeDataArrange);

            List<CSTData> outList = new List<CSTData>();

            foreach (KeyValuePair<string, Lemonade.Pair<string, double>> i in _ArrangeCstData)
            {
                CSTData tempCSTData = new CSTData();
                tempCSTData.part_no = revPn;
                tempCSTData.desc = i.Key;
                tempCSTData.unit = i.Value.FirstItem;
                tempCSTData.qty = i.Value.SecondItem;
                outList.Add(tempCSTData);
            }
            return outList;
        }

        /// <summary>
        /// Builds the fixed tree under MAIN by CstType integer value: values 5 to 16 become
        /// childless first-level nodes; values 0 to 4 get ten tape-material children, each with
        /// INTERMIT and CONCENT; Quarter gets PVC and PE children, each with four branch nodes and
        /// CROSS. Values outside these ranges other than Quarter get no first-level node, so
        /// entries for them are never totalled.
        /// </summary>
        private GenericTreeNext<CstType> InitTree()
        {
            GenericTreeNext<CstType> mainRoot = new GenericTreeNext<CstType>(CstType.MAIN);
            foreach (CstType treeType in Enum.GetValues(typeof(CstType)).Cast<CstType>().Where(treeType => treeType != CstType.MAIN))
            {
                if ((int)treeType >= 5 && (int)treeType <= 16)
                {
                    GenericTreeNext<CstType> parent1st = new GenericTreeNext<CstType>(treeType);
                    mainRoot.AddChild(parent1st);
                }
                // Will be add Other Part
                if ((int)treeType >= 0 && (int)treeType <= 4 || treeType == CstType.Quarter)
                {
                    if (treeType != CstType.Quarter)
                    {
                        GenericTreeNext<CstType> parent1st = new GenericTreeNext<CstType>(treeType);
                        GenericTreeNext<CstType> parent2nd1 = new GenericTreeNext<CstType>(CstType.HeatTape);
                        parent2nd1.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd1.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd2 = new GenericTreeNext<CstType>(CstType.PVC);
                        parent2nd2.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd2.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd3 = new GenericTreeNext<CstType>(CstType.PE);
                        parent2nd3.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd3.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd4 = new GenericTreeNext<CstType>(CstType.CS9MM);
                        parent2nd4.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd4.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd5 = new GenericTreeNext<CstType>(CstType.CS19MM);
                        parent2nd5.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd5.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd6 = new GenericTreeNext<CstType>(CstType.STAPE19MM);
                        parent2nd6.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd6.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd7 = new GenericTreeNext<CstType>(CstType.VTAPE19MM);
                        parent2nd7.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd7.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd8 = new GenericTreeNext<CstType>(CstType.FLEECE);
                        parent2nd8.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd8.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd9 = new GenericTreeNext<CstType>(CstType.PET_DR);
                        parent2nd9.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd9.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));
                        GenericTreeNext<CstType> parent2nd10 = new GenericTreeNext<CstType>(CstType.PP_TAPE);
                        parent2nd10.AddChild(new GenericTreeNext<CstType>(CstType.INTERMIT));
                        parent2nd10.AddChild(new GenericTreeNext<CstType>(CstType.CONCENT));

                        parent1st.AddChild(parent2nd1);
                        parent1st.AddChild(parent2nd2);
                        parent1st.AddChild(parent2nd3);
                        parent1st.AddChild(parent2nd4);
                        parent1st.AddChild(parent2nd5);
                        parent1st.AddChild(parent2nd6);
                        parent1st.AddChild(parent2nd7);
                        parent1st.AddChild(parent2nd8);
                        parent1st.AddChild(parent2nd9);
                        parent1st.AddChild(parent2nd10);
                        mainRoot.AddChild(parent1st);
                    }
                    else // Quarter Box 인 경우 별도 Root 사용
                    {
                        GenericTreeNext<CstType> parent1st = new GenericTreeNext<CstType>(treeType);
                        GenericTreeNext<CstType> parent2nd1 = new GenericTreeNext<CstType>(CstType.PVC);
                        parent2nd1.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_ONE));
                        parent2nd1.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_TWO));
                        parent2nd1.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_THR));
                        parent2nd1.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_FOUR));
                        parent2nd1.AddChild(new GenericTreeNext<CstType>(CstType.CROSS));
                        GenericTreeNext<CstType> parent2nd2 = new GenericTreeNext<CstType>(CstType.PE);
                        parent2nd2.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_ONE));
                        parent2nd2.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_TWO));
                        parent2nd2.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_THR));
                        parent2nd2.AddChild(new GenericTreeNext<CstType>(CstType.BRANCH_FOUR));
                        parent2nd2.AddChild(new GenericTreeNext<CstType>(CstType.CROSS));

                        parent1st.AddChild(parent2nd1);
                        parent1st.AddChild(parent2nd2);
                        mainRoot.AddChild(parent1st);
                    }
                }
            }

            return mainRoot;
        }

        /// <summary>
        /// Called for each node in a TraverseDataIn pass; depth 1 and 2 only record the current
        /// branch, and depth 3 sums the matching entries into node.Value.
        /// </summary>
        private void NodeWorker(int depth, Dictionary<string, string> CstDic, GenericTreeNext<CstType> node)
        {
            if (depth == 1)
            {
                _OneLvlKey = "" + node.Id;
            }
            if (depth == 2)
            {
                _TwoLvlKey = "" + node.Id;
            }

            if (depth == 3)
            {
                // An entry matches when its first field, before or after the bar, equals the
                // depth-1 name, its second field equals the depth-2 name, and its third field
                // equals the node name; a third field with a comma is split so CROSS compares the
                // first item and other nodes the second. For example Quarter/PE/CROSS,BRANCH_TWO
                // counts once under Quarter > PE > CROSS and once under Quarter > PE > BRANCH_TWO.
                var q = from Cst in CstDic
                        let Id = "" + node.Id
                        let tubeSeparater = Cst.Value.Split('/')[0].Split('|').IsValidIndex(1) ? Cst.Value.Split('/')[0].Split('|')[1] : null
                        where (Cst.Value.Split('/')[0].Split('|')[0] == _OneLvlKey || (tubeSeparater != null && tubeSeparater == _OneLvlKey))
                        where Cst.Value.Split('/')[1] == _TwoLvlKey
                        where (Cst.Value.Split('/')[2].Contains(',')) ? (node.Id != CstType.CROSS ? Cst.Value.Split('/')[2].Split(',')[1] == Id : Cst.Value.Split('/')[2].Split(',')[0] == Id) : (Cst.Value.Split('/')[2] == Id)
                        select new
                        {
                            DescKey3 = Cst.Key,
                            SegLength = (Cst.Value.Split('/')[0].Split('|')[0].Equals("Quarter")) ? "" : Cst.Value.Split('/')[3],
                            TubeLength = (Cst.Value.Split('/')[0].Split('|')[0].Equals("Quarter")) ? "" : Cst.Value.Split('/')[4],
                            SumTube = Cst.Value.Split('/').IsValidIndex(5) ? Cst.Value.Split('/')[5] : string.Empty
                        };
                var result = q.ToList();

                foreach (var item in result)
                {
                    // NORMAL and IN_TUBE use the tube length when the entry carries a Sum marker
                    // and the segment length otherwise; lengths are divided by 1000 and later
                    // labelled with unit M.
                    if (_OneLvlKey.Equals("NORMAL") || _OneLvlKey.Equals("IN_TUBE"))
                    {
                        if (!string.IsNullOrEmpty(item.SumTube))
                        {
                            node.Value += (Convert.ToDouble(item.TubeLength) / 1000.0);
                        }
                        else
                            node.Value += (Convert.ToDouble(item.SegLength) / 1000.0);
                    }

                    if (_OneLvlKey.Equals("OUT_TUBE") || _OneLvlKey.Equals("IN_PAD"))
                    {
                        node.Value += (Convert.ToDouble(item.TubeLength) / 1000.0);
                    }
                    // Quarter leaves count matching entries, one per entry.
                    if (_OneLvlKey.Equals("Quarter"))
                    {
                        node.Value += 1;
                    }
                }
                // Rounding to three decimals happens after every pass, so later passes add onto an
                // already rounded value.
                node.Value = Math.Round(node.Value, 3);
            }
        }

        /// <summary>
        /// Acts only on the listed part types and LABEL, leaving other nodes untouched. LABEL is
        /// fixed at 1, BOTH_TAPE sums the integer second field of its entries, and every other
        /// listed type counts the entries whose first field is its name, so MK_TAPE_H/What/What
        /// adds one.
        /// </summary>
        private void NodeWorkerByPart(int depth, Dictionary<string, string> CstDic, GenericTreeNext<CstType> node)
        {
            if (!(node.Id != CstType.MK_TAPE && node.Id != CstType.MK_TAPE_PVC && node.Id != CstType.MK_TAPE_H && node.Id != CstType.OPT_TAPE && node.Id != CstType.BOTH_TAPE && node.Id != CstType.W_CLIP_BOTH && node.Id != CstType.W_CLIP_ALONE && node.Id != CstType.GROMMET && node.Id != CstType.JOINT_TAPE && node.Id != CstType.SLD_JOINT_TAPE && node.Id != CstType.SLD_CUT_OFF) || node.Id == CstType.LABEL)
            {
                if (node.Id == CstType.LABEL) node.Value = 1;
                else if (node.Id == CstType.BOTH_TAPE)
                {
                    _OneLvlKey = "" + node.Id;
                    var bothQuery = from cst in CstDic
                                where cst.Value.Split('/')[0] == _OneLvlKey
                                select Convert.ToInt32(cst.Value.Split('/')[1]);
                            // Convert.ToInt32 throws FormatException when a BOTH_TAPE entry's
                            // second field is not an integer.
                            int totAliasLen = bothQuery.Sum();  
                            node.Value = totAliasLen;

                }
                else
                {
                    _OneLvlKey = "" + node.Id;
                    var q = from Cst in CstDic
                            where Cst.Value.Split('/')[0] == _OneLvlKey
                            select new
                            {
                                DescKey = Cst.Key
                            };
                    var result = q.ToList();
                    // The count is assigned, not added, so it replaces whatever value the node
                    // had.
                    node.Value = result.Count;
                }
            }
        }

        /// <summary>
        /// Called by Traverse for each node; part types give one row at depth 1, unit MM for
        /// BOTH_TAPE and EA otherwise, and every other branch gives one row per depth-3 node keyed
        /// by the three descriptions joined, unit M, or EA for branch and cross nodes. Rows are
        /// written even when the value is 0, and Add throws if two paths produce the same joined
        /// text.
        /// </summary>
        private void NodeDataArrange(int depth, GenericTreeNext<CstType> node)
        {
            if ((node.Id == CstType.MAIN)) return;
            string unit = "M";
            if (node.Id == CstType.MK_TAPE || node.Id == CstType.MK_TAPE_PVC || node.Id == CstType.MK_TAPE_H || node.Id == CstType.OPT_TAPE || node.Id == CstType.BOTH_TAPE || node.Id == CstType.W_CLIP_ALONE || node.Id == CstType.W_CLIP_BOTH || node.Id == CstType.GROMMET || node.Id == CstType.JOINT_TAPE || node.Id == CstType.SLD_JOINT_TAPE || node.Id == CstType.SLD_CUT_OFF || node.Id == CstType.LABEL)
            {
                switch (depth)
                {
                    case 1:
                        _DescKey1 = ConvertTypeDepthOneLvl(node.Id);
                        break;
                }
                if (depth == 1)
                {
                    _ArrangeCstData.Add(_DescKey1, node.Id == CstType.BOTH_TAPE ? new Lemonade.Pair<string, double>("MM", node.Value) : new Lemonade.Pair<string, double>("EA", node.Value));
                }
            }
            else
            {
                switch (depth)
                {
                    case 1:
                        _DescKey1 = ConvertTypeDepthOneLvl(node.Id);
                        break;
                    case 2:
                        _DescKey2 = ConvertTypeDepthTwoLvl(node.Id);
                        break;
                    case 3:
                        _DescKey3 = ConvertTypeDepthThrLvl(node.Id);
                        break;
                }
                if (depth == 3)
                {
                    if ((node.Id == CstType.BRANCH_ONE || node.Id == CstType.BRANCH_TWO || node.Id == CstType.BRANCH_THR || node.Id == CstType.BRANCH_FOUR) || node.Id == CstType.CROSS) unit = "EA";
                    _ArrangeCstData.Add(_DescKey1 + _DescKey2 + _DescKey3, new Lemonade.Pair<string, double>(unit, node.Value));
                }
            }
        }

        /// <summary>
        /// Maps first-level CstType values to their Attributes text; any other value gives an empty
        /// string.
        /// </summary>
        private string ConvertTypeDepthOneLvl(CstType enumValue)
        {
            string enumDesc = string.Empty;

            switch (enumValue)
            {
                case CstType.NORMAL:
                    enumDesc = Attributes.NORMAL;
                    break;
                case CstType.IN_TUBE:
                    enumDesc = Attributes.IN_TUBE;
                    break;
                case CstType.OUT_TUBE:
                    enumDesc = Attributes.OUT_TUBE;
                    break;
                case CstType.IN_PAD:
                    enumDesc = Attributes.IN_PAD;
                    break;
                case CstType.Quarter:
                    enumDesc = Attributes.Quarter;
                    break;
                case CstType.MK_TAPE:
                    enumDesc = Attributes.MK_TAPE;
                    break;
                case CstType.MK_TAPE_PVC:
                    enumDesc = Attributes.MK_TAPE_PVC;
                    break;
                case CstType.MK_TAPE_H:
                    enumDesc = Attributes.MK_TAPE_H;
                    break;
                case CstType.OPT_TAPE:
                    enumDesc = Attributes.OPT_TAPE;
                    break;
                case CstType.BOTH_TAPE:
                    enumDesc = Attributes.BOTH_TAPE;
                    break;
                case CstType.W_CLIP_ALONE:
                    enumDesc = Attributes.W_CLIP_ALONE;
                    break;
                case CstType.W_CLIP_BOTH:
                    enumDesc = Attributes.W_CLIP_BOTH;
                    break;
                case CstType.GROMMET:
                    enumDesc = Attributes.GROMMET;
                    break;
                case CstType.JOINT_TAPE:
                    enumDesc = Attributes.JOINT_TAPE;
                    break;
                case CstType.SLD_JOINT_TAPE:
                    enumDesc = Attributes.SLD_JOINT_TAPE;
                    break;
                case CstType.SLD_CUT_OFF:
                    enumDesc = Attributes.SLD_CUT_OFF;
                    break;
                case CstType.LABEL:
                    enumDesc = Attributes.LABEL;
                    break;
            }
            return enumDesc;
        }

        /// <summary>
        /// Maps tape-material CstType values to their Attributes text; any other value gives an
        /// empty string.
        /// </summary>
        private string ConvertTypeDepthTwoLvl(CstType enumValue)
        {
            string enumDesc = "";
            switch (enumValue)
            {
                case CstType.HeatTape:
                    enumDesc = Attributes.HeatTape;
                    break;
                case CstType.PVC:
                    enumDesc = Attributes.PVC;
                    break;
                case CstType.PE:
                    enumDesc = Attributes.PE;
                    break;
                case CstType.CS9MM:
                    enumDesc = Attributes.CS9MM;
                    break;
                case CstType.CS19MM:
                    enumDesc = Attributes.CS19MM;
                    break;
                case CstType.STAPE19MM:
                    enumDesc = Attributes.STAPE19MM;
                    break;
                case CstType.VTAPE19MM:
                    enumDesc = Attributes.VTAPE19MM;
                    break;
                case CstType.FLEECE:
                    enumDesc = Attributes.FLEECE;
                    break;
                case CstType.PET_DR:
                    enumDesc = Attributes.PET_DR;
                    break;
                case CstType.PP_TAPE:
                    enumDesc = Attributes.PP_TAPE;
                    break;
            }
            return enumDesc;
        }

        /// <summary>
        /// Maps method, branch and cross CstType values to their Attributes text; any other value
        /// gives an empty string.
        /// </summary>
        private string ConvertTypeDepthThrLvl(CstType enumValue)
        {
            string enumDesc = "";
            switch (enumValue)
            {
                case CstType.INTERMIT:
                    enumDesc = Attributes.INTERMIT;
                    break;
                case CstType.CONCENT:
                    enumDesc = Attributes.CONCENT;
                    break;
                case CstType.BRANCH_ONE:
                    enumDesc = Attributes.BRANCH_ONE;
                    break;
                case CstType.BRANCH_TWO:
                    enumDesc = Attributes.BRANCH_TWO;
                    break;
                case CstType.BRANCH_THR:
                    enumDesc = Attributes.BRANCH_THR;
                    break;
                case CstType.BRANCH_FOUR:
                    enumDesc = Attributes.BRANCH_FOUR;
                    break;
                case CstType.CROSS:
                    enumDesc = Attributes.CROSS;
                    break;
            }
            return enumDesc;
        }

        /// <summary>
        /// Maps first-level CstType2 values to their Attributes text; any other value gives an
        /// empty string.
        /// </summary>
        private string ConvertType2DepthOneLvl(CstType2 enumValue)
        {
            string enumDesc = "";
            switch (enumValue)
            {
                case CstType2.PVC:
                    enumDesc = Attributes.PVC_2;
                    break;
                case CstType2.KNIT:
                    enumDesc = Attributes.KNIT_2;
                    break;
                case CstType2.YELLOW_TAPE:
                    enumDesc = Attributes.YELLOW_TAPE;
                    break;
                case CstType2.IN_TUBE:
                    enumDesc = Attributes.IN_TUBE_2;
                    break;
                case CstType2.RING_COUPLING:
                    enumDesc = Attributes.RING_COUPLING;
                    break;
                case CstType2.RING_BRANCH:
                    enumDesc = Attributes.RING_BRANCH;
                    break;
            }
            return enumDesc;
        }

        /// <summary>
        /// Maps second-level CstType2 tape values to their Attributes text; any other value gives
        /// an empty string.
        /// </summary>
        private string ConvertType2DepthTwoLvl(CstType2 enumValue)
        {
            string enumDesc = "";
            switch (enumValue)
            {
                case CstType2.INTERIT_TAPE:
                    enumDesc = Attributes.INTERIT_TAPE;
                    break;
                case CstType2.CONCENT_TAPE:
                    enumDesc = Attributes.CONCENT_TAPE;
                    break;
                case CstType2.QUARTER_TAPE:
                    enumDesc = Attributes.QUARTER_TAPE;
                    break;
                case CstType2.CROSS_TAPE:
                    enumDesc = Attributes.CROSS_TAPE;
                    break;
                case CstType2.HEAT_TAPE:
                    enumDesc = Attributes.HEAT_TAPE;
                    break;
                case CstType2.PVC_TAPE:
                    enumDesc = Attributes.PVC_TAPE;
                    break;
                case CstType2.PE_TAPE:
                    enumDesc = Attributes.PE_TAPE;
                    break;
                case CstType2.COTTON_TAPE:
                    enumDesc = Attributes.COTTON_TAPE;
                    break;
            }
            return enumDesc;
        }

        /// <summary>
        /// Maps third-level CstType2 range, branch and method values to their Attributes text; any
        /// other value gives an empty string.
        /// </summary>
        private string ConvertType2DepthThrLvl(CstType2 enumValue)
        {
            string enumDesc = "";
            switch (enumValue)
            {
                case CstType2.LESS_FIVE:
                    enumDesc = Attributes.LESS_FIVE;
                    break;
                case CstType2.FIVE_BETWEEN_TWENTY:
                    enumDesc = Attributes.FIVE_BETWEEN_TWENTY;
                    break;
                case CstType2.EXCESS_TWENTY:
                    enumDesc = Attributes.EXCESS_TWENTY;
                    break;
                case CstType2.BRANCH_ONE:
                    enumDesc = Attributes.BRANCH_ONE_2;
                    break;
                case CstType2.BRANCH_TWO:
                    enumDesc = Attributes.BRANCH_TWO_2;
                    break;
                case CstType2.BRANCH_THR:
                    enumDesc = Attributes.BRANCH_THR_2;
                    break;
                case CstType2.BRANCH_FOUR:
                    enumDesc = Attributes.BRANCH_FOUR_2;
                    break;
                case CstType2.INTERMIT:
                    enumDesc = Attributes.INTERMIT_2;
                    break;
                case CstType2.CONCENT:
                    enumDesc = Attributes.CONCENT_2;
                    break;
            }
            return enumDesc;
        }
    }
}
