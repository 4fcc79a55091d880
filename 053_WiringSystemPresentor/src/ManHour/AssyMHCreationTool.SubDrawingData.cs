/*
 * Builds one group's man-hour material counts from a harness design and returns them as a
 * dictionary keyed by count code. Every code is preset to zero, and several passes then add to it:
 * connectors, the tubes on the lines of this group's connectors, the materials attached to each
 * connector, grommets and clips. Along the way it reads and updates shared instance state from the
 * rest of the partial class: LibConnList, _GrpList, handPress, itemClass, LeverCoverNodeIDs and
 * _allMTape. Label tapes claimed by covers, grommets and clips are removed from _allMTape. Two
 * smaller helpers rebuild the design's circuit pair list and format a cavity's blank-plug codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MongoDB.Bson;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraEditors;
using Lemonade.Core;

namespace WiringSystem.Presentor.ManHour
{
    public partial class AssyMHCreationTool
    {
        /// <summary>
        /// Returns null, after showing a message box, as soon as a connector's internal number is
        /// missing from LibConnList. Callers must treat null as "stop, nothing computed". Otherwise
        /// it returns a map with all the preset keys. Most values are whole-number counts, but
        /// SUB_MH_076 and ASS_MH_026 can hold halves. ASS_MH_122, ASS_MH_157 and ASS_MH_167 are set
        /// to 1 rather than incremented, so they act as presence flags.
        /// </summary>
        private Dictionary<string, double> SubDrawingDataCreator(IHarnessDesign design, SubGroupingDbModel currGroupData, List<Bom.WireSubRecordDX> sublist)
        {
            // Every key is added up front so that the += and ++ updates below never hit a missing
            // key, and codes with nothing to count still come back as 0.
            var SubDrawingData = new Dictionary<string, double>();
            SubDrawingData.Add("SUB_MH_057", 0); //Grommet 1
            SubDrawingData.Add("SUB_MH_058", 0); //Door Grommet 터짐
            SubDrawingData.Add("SUB_MH_059", 0); //Door Grommet Set
            SubDrawingData.Add("SUB_MH_060", 0); //Seal CAP 1 
            SubDrawingData.Add("SUB_MH_061", 0); //Seal CAP 2(35Pin이상은 CN갯수)
            SubDrawingData.Add("SUB_MH_0611", 0); //Hand Press 35핀이상 커넥터 갯수(Seal CAP 1)
            SubDrawingData.Add("SUB_MH_0612", 0); //Hand Press 35핀이상 커넥터 Seal 개수(Seal CAP 2)
            SubDrawingData.Add("SUB_MH_0613", 0); //Hand Press 35핀이상 커넥터 갯수(CN)
            SubDrawingData.Add("SUB_MH_062", 0); //E/L 길이
            SubDrawingData.Add("SUB_MH_063", 0); //E/L Wire 라인수(AB,B,A 상관없이 모든 Wire)           
            SubDrawingData.Add("SUB_MH_064", 0); //R.T.C Tube 미함침
            SubDrawingData.Add("SUB_MH_065", 0); //R.T.C Tube Sign Wire
            SubDrawingData.Add("SUB_MH_066", 0); //B.T.C Tube 미함침
            SubDrawingData.Add("SUB_MH_067", 0); //B.T.C Tube Sign Wire
            SubDrawingData.Add("SUB_MH_068", 0); //B.D Tube 미함침
            SubDrawingData.Add("SUB_MH_069", 0); //B.D Tube Sign Wire
            SubDrawingData.Add("SUB_MH_070", 0); //Sa CP Tube 미함침
            SubDrawingData.Add("SUB_MH_071", 0); //Sa CP Tube Sign Wire
            SubDrawingData.Add("SUB_MH_072", 0); //Short Tube 미함침
            SubDrawingData.Add("SUB_MH_073", 0); //Short Tube 직급
            SubDrawingData.Add("SUB_MH_074", 0); //Short Tube Sign Wire
            SubDrawingData.Add("SUB_MH_075", 0); //Off Tape 길이
            SubDrawingData.Add("SUB_MH_076", 0); //Retainer가 없는 부품 개수(S/Lock)
            SubDrawingData.Add("SUB_MH_077", 0); //Retainer 장착 부품수량(L-Lock)
            SubDrawingData.Add("SUB_MH_078", 0); //Retainer 어려운 부착 수량(L-Lock)- 별도 Tube 배치 
            SubDrawingData.Add("ASS_MH_026", 0); //Short Tube 미함침
            SubDrawingData.Add("ASS_MH_027", 0); //Retainer 장착 부품수량(L-Lock)
            SubDrawingData.Add("ASS_MH_028", 0); //Retainer 어려운 부착 수량(L-Lock)- 별도 Tube 배치
            SubDrawingData.Add("SUB_MH_079", 0); //Clip 체결 MH
            SubDrawingData.Add("SUB_MH_080", 0); //Lever COVER 체결개수
            SubDrawingData.Add("SUB_MH_082", 0); //CAP 체결개수
            SubDrawingData.Add("SUB_MH_083", 0); //Parking Hole 체결개수
            SubDrawingData.Add("ASS_MH_110", 0); //당김 및 연장
            SubDrawingData.Add("ASS_MH_111", 0); //Lever Cover체결개수
            SubDrawingData.Add("ASS_MH_112", 0); //커버체결
            SubDrawingData.Add("ASS_MH_113", 0); //커버체결
            SubDrawingData.Add("ASS_MH_114", 0); //STRAP 체결
            SubDrawingData.Add("ASS_MH_115", 0); //COVER,LEVER 가이드테이프 부착개수
            SubDrawingData.Add("ASS_MH_116", 0); //CAP 체결개수
            SubDrawingData.Add("ASS_MH_117", 0); //SHORT TUBE또는 TAPING개수
            SubDrawingData.Add("ASS_MH_1171", 0); //Exposed Tape 형성부품 개수 (Metal Short bar+Band)
            SubDrawingData.Add("ASS_MH_1172", 0); //Band 장착 Qty
            SubDrawingData.Add("ASS_MH_118", 0); //완조클립 개수
            SubDrawingData.Add("ASS_MH_119", 0); //AI/B 개수
            SubDrawingData.Add("ASS_MH_120", 0); //AI-B 개수
            SubDrawingData.Add("ASS_MH_121", 0); //AI-B 개수
            SubDrawingData.Add("ASS_MH_122", 0); //AI-B(CLAMP) 체결횟수
            SubDrawingData.Add("ASS_MH_123", 0); //Band에 체결하는 수량
            SubDrawingData.Add("ASS_MH_124", 0); //Marking TAPE부착 개수
            SubDrawingData.Add("ASS_MH_125", 0); //Sponge Pad
            SubDrawingData.Add("ASS_MH_157", 0); //Grommet요소부품 장착개수
            SubDrawingData.Add("ASS_MH_159", 0); //Grommet 표준부착(요소부품 O)
            SubDrawingData.Add("ASS_MH_161", 0); //Grommet 어려운 부착(요소부품 O)
            SubDrawingData.Add("ASS_MH_162", 0); //Grommet 어려운 부착(요소부품 O)
            SubDrawingData.Add("ASS_MH_167", 0); //Grommet 표준부착(요소부품 O)
            SubDrawingData.Add("ASS_MH_353", 0);
            SubDrawingData.Add("OIL_GROMMET", 0);
            SubDrawingData.Add("CONNECTOR_OIL", 0);
            SubDrawingData.Add("CONN_ECU", 0);
            SubDrawingData.Add("CONN_BOX", 0);
            SubDrawingData.Add("CONN_NORMAL", 0);
            SubDrawingData.Add("ALL_SUB_MAT", 0);
            SubDrawingData.Add("ALL_GROMMET", 0);

            // Both calls run before any counting. SetCircuirPairList replaces
            // design.CircuitPairList before the tube circuit helpers are used further down.
            ChangeGroup(design, currGroupData);
            SetCircuirPairList(design);
            var conns = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            var cirs = design.Document.Connectivities.GetItems<CircuitReference>();
            var tubes = design.Document.PartAssignments.GetItems<TubeAssignment>();

            //Grommet
            var grommets = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            // Counts every grommet assignment, including those skipped later because their
            // material type lacks A_GROMMET.
            SubDrawingData["ALL_GROMMET"] = grommets.Count();
            
            var relas = design.RelationContainer.OneToOneRelations;
            foreach (var conn in conns)
            {
                // Connectors with no internal number, and virtual connectors, are left out of all
                // the counts in this first pass.
                if (String.IsNullOrEmpty(conn.InternalNumber)) continue;
                if (conn.IsVirtual) continue;
                // Tabs are stripped before the library lookup, so "ABC\t12" is matched as "ABC12".
                var connPartNumber = conn.InternalNumber.Replace("\t", "");
                if (!LibConnList.Any(l => l.InternalNumber.Equals(connPartNumber)))
                {
                    XtraMessageBox.Show("라이브러리에 등록되지 않은 커넥터입니다." + "\n" + connPartNumber + "\n제품설계팀 확인 바랍니다.");
                    return null;
                }
                var lConn = LibConnList.First(lc =>lc.InternalNumber.Equals(connPartNumber));
                if (lConn == null) continue;

                // A connector counts toward the seal-cap codes only when it has at least one dummy
                // seal.
                int dummySeal = GetDummySealCountByConnector(design, conn.Id);
                if (dummySeal > 0)
                {
                    // Example: with handPress on, a 40-cavity Multi connector with 3 dummy seals
                    // adds 1 to SUB_MH_0611, 3 to SUB_MH_0612 and 1 to SUB_MH_0613. Any other
                    // connector with 3 dummy seals adds 1 to SUB_MH_060 and 3 to SUB_MH_061
                    // instead.
                    if (handPress && lConn.NumberOfCavities >= 30 && lConn.SubType.Equals("Multi"))
                    {
                        SubDrawingData["SUB_MH_0611"]++;
                        SubDrawingData["SUB_MH_0612"] += dummySeal;
                        SubDrawingData["SUB_MH_0613"]++;
                    }
                    else
                    {
                        SubDrawingData["SUB_MH_060"]++;
                        SubDrawingData["SUB_MH_061"] += dummySeal;
                    }
                }

               // The checks run in order, so each connector lands in one class at most. Earth
               // sub-types are not counted. A U/H housing body goes to CONN_BOX even if it has 30
               // or more cavities. Only after that check do Multi connectors with 30 or more
               // cavities go to CONN_ECU.
               if (lConn.SubType.Equals("Earth")) //ETC_EARTH_TERMINALS
                { }
                else if (lConn.MaterialType.Equals("A_HOUSING_BODY_U/H"))
                    SubDrawingData["CONN_BOX"]++;
                else if (lConn.NumberOfCavities >= 30 && lConn.SubType.Equals("Multi"))
                    SubDrawingData["CONN_ECU"]++;
                else SubDrawingData["CONN_NORMAL"]++;
            }

            // connlist gathers the ids of connectors whose complete group number matches an entry
            // in _GrpList. Later that membership (connInSeg) decides whether a material goes to a
            // SUB_ code or an ASS_ code.
            var midTemp = new List<string>();
            var connlist = new List<string>(); 
            foreach (var grp in _GrpList)
            {
                // Substring(0, 2) takes the first two characters of the group string.
                var mid = grp.Substring(0, 2);
                if (!midTemp.Contains(mid)) midTemp.Add(mid);
                foreach (var conn in conns) 
                {
                    var connGrp = GetCompleteGroupNumberByConnectorId(design, conn);
                    if (connGrp == grp)
                    {
                        connlist.Add(conn.Id);
                        var connTubeTemp = new List<string>();
                        // A tube belongs to the connector when its one-to-one parent relation is
                        // one of the segments on the connector's same line. Tubes flagged
                        // IsBeforeClampping are excluded. A tube on the lines of two matching
                        // connectors is collected for each of them.
                        var connSegIds = GetSameLineSegmentListByConnectorId(design, conn.Id);
                        foreach (var tube in tubes)
                        {
                            var parentId = relas[tube.Id].ParentRelationId;
                            if (tube.IsBeforeClampping) continue;
                            if (connSegIds.Contains(parentId))
                            {
                                connTubeTemp.Add(tube.Id);
                            }
                        }
                        foreach (var ctId in connTubeTemp)
                        {
                            // Each tube's per-code amounts for SUB_MH_064 through SUB_MH_075 come
                            // from GetCircuitListByTubeM and are added into the running totals.
                            var tubeCircuits = GetCircuitListByTubeM(design, ctId, conn.Name, sublist);
                            SubDrawingData["SUB_MH_064"] += tubeCircuits["SUB_MH_064"];
                            SubDrawingData["SUB_MH_065"] += tubeCircuits["SUB_MH_065"];
                            SubDrawingData["SUB_MH_066"] += tubeCircuits["SUB_MH_066"];
                            SubDrawingData["SUB_MH_067"] += tubeCircuits["SUB_MH_067"];
                            SubDrawingData["SUB_MH_068"] += tubeCircuits["SUB_MH_068"];
                            SubDrawingData["SUB_MH_069"] += tubeCircuits["SUB_MH_069"];
                            SubDrawingData["SUB_MH_070"] += tubeCircuits["SUB_MH_070"];
                            SubDrawingData["SUB_MH_071"] += tubeCircuits["SUB_MH_071"];
                            SubDrawingData["SUB_MH_072"] += tubeCircuits["SUB_MH_072"];
                            SubDrawingData["SUB_MH_073"] += tubeCircuits["SUB_MH_073"];
                            SubDrawingData["SUB_MH_074"] += tubeCircuits["SUB_MH_074"];
                            SubDrawingData["SUB_MH_075"] += tubeCircuits["SUB_MH_075"];
                        }
                    }
                }
            }

            /****    By MID   ****/
            //Clip, Lever, Cover, Cap, Spongepad, Shortbar
            var labelTapeM = new List<string>();
            // This pass covers every connector, not only those in connlist. Connectors without a
            // one-to-one relation are skipped entirely, including their retainer and segment
            // handling.
            var finSegment = new List<string>();
            var designContainer = design.RelationContainer;
            foreach (var conn in conns)
            {
                if (!designContainer.OneToOneRelations.ContainsKey(conn.Id)) continue;
                var nodeRela = designContainer.OneToOneRelations[conn.Id];
                var segIds = new List<string> { nodeRela.ParentRelationId };
                // Label tapes are looked up only on the connector's single parent node, which is
                // held in segIds.
                var mtapeMap = FindHelper.GetMtapeMapByNodeModelMap(design, segIds);

                var connInSeg = connlist.Contains(conn.Id);
                var inUseMatMap = GetConnectMaterialMapByParentID(design, conn.Id);

                // leverExist is set by either a lever or a cover. lockExist is set by a strap-band
                // material on the connector. The two combine after the material loop to decide the
                // strap count.
                var leverExist = false;
                var lockExist = false;

                foreach (var matM in inUseMatMap)
                {
                    // Band Strap은 Cover Qty에 따라서 증가하도록 하고 별도의 수량 표시하지 않는다.
                    var connMatType = getMattypeByInternalNumber(matM.Value.Type2);
                    // The material type comes from Type2, while the switch below branches on Type.
                    // Strap-band materials only set lockExist and are never counted through the
                    // switch.
                    if (connMatType.Contains("A_STRAP_BAND"))
                    {
                        lockExist = true;
                        continue;
                    }
                    switch (matM.Value.Type)
                    {
                        //CLIP
                        case "SUB_CLIP":
                            SubDrawingData["SUB_MH_079"]++;
                            break;
                        //LEVER
                        case "SUB_LEVER":
                            leverExist = true;
                            SubDrawingData["ASS_MH_111"]++;
                            // The parent node id is added to LeverCoverNodeIDs at most once, even
                            // when several levers or covers sit on the same node.
                            if (!LeverCoverNodeIDs.Contains(nodeRela.ParentRelationId)) LeverCoverNodeIDs.Add(nodeRela.ParentRelationId);
                            break;
                        //COVER
                        case "SUB_COVER":
                            leverExist = true;
                            // A cover adds one to ASS_MH_115 per label tape on the connector's
                            // node, then removes those tapes from _allMTape. A tape id already
                            // gone from the list is passed over.
                            SubDrawingData["ASS_MH_115"] += mtapeMap.Count();
                            foreach (var mtape in mtapeMap)
                            {
                                var mtapeM = _allMTape.FirstOrDefault(m => m.Id.Equals(mtape.Key));
                                if (mtapeM != null) _allMTape.Remove(mtapeM);
                            }

                            // When the connector itself has the UHBOX_MAT material type, the same
                            // tape count is added to ASS_MH_353 as well.
                            if (getMattypeByInternalNumber(conn.InternalNumber).Equals(UHBOX_MAT))
                                SubDrawingData["ASS_MH_353"] += mtapeMap.Count();


                            // A cover whose material type matches none of the four names still
                            // counts its tapes above, but adds nothing to ASS_MH_112 or
                            // ASS_MH_113.
                            if (connMatType.Equals("A_COVER_NORMAL_SLIDE"))
                                SubDrawingData["ASS_MH_112"]++;
                            if (connMatType.Equals("A_COVER_NORMAL_L"))
                                SubDrawingData["ASS_MH_113"]++;
                            if (connMatType.Equals("A_COVER_NORMAL_H"))
                                SubDrawingData["ASS_MH_113"]++;
                            if (connMatType.Equals("A_COVER_MULTI_NORMAL"))
                                SubDrawingData["ASS_MH_113"]++;
                            if (!LeverCoverNodeIDs.Contains(nodeRela.ParentRelationId)) LeverCoverNodeIDs.Add(nodeRela.ParentRelationId);
                            break;
                        //CAP
                        case "SUB_CAP":
                            // A cap on a connector of this group adds to SUB_MH_082. A cap
                            // elsewhere adds to ASS_MH_116, but only when its material type is
                            // A_CAP_RUBBER_HOUSING.
                            if (connInSeg) SubDrawingData["SUB_MH_082"]++;
                            if (!connInSeg)
                            {
                                if (connMatType.Equals("A_CAP_RUBBER_HOUSING"))
                                    SubDrawingData["ASS_MH_116"]++;
                            }
                            break;
                        //SPONGEPAD
                        case "SUB_SPONGEPAD":
                            SubDrawingData["ASS_MH_125"]++;
                            break;
                        //SHORT_BAR
                        case "SUB_SHORTBAR":
                            if (!connInSeg)
                                SubDrawingData["ASS_MH_117"]++; //connInSeg는 별도 tube Numbering에서 처리
                            break;
                        //SOIL
                        case "SOIL":
                            SubDrawingData["CONNECTOR_OIL"]++;
                            break;
                    }
                }

                // The strap is counted at most once per connector. It needs a lever or cover, plus
                // either a strap-band etc part on the node or a strap-band material attached to
                // the connector.
                if (leverExist)
                {
                    var etcMap = FindHelper.GetEtcMapByNodeModelMap(design, segIds);
                    if (etcMap.Any(e => getMattypeByInternalNumber(e.Value.InternalNumber).Contains("A_STRAP_BAND")) || lockExist)
                        SubDrawingData["ASS_MH_114"]++;  //STRAP
                }

                // Connectors without a part library entry skip the Tap025, retainer and same-line
                // steps.
                var blobjDoc = PartLibHelper.Connector(conn);
                if (blobjDoc == null)
                {
                    continue;
                }
                var tap025 = ConnectorGetter.Tap025Connector(blobjDoc);
                if (!String.IsNullOrEmpty(tap025)) SubDrawingData["SUB_MH_083"]++;

                // Retainer
                var retainerIds = ConnectorGetter.RetainerIds(blobjDoc);
                // compChk stays 0 only when the connector lists no retainer ids. Each retainer
                // found resets it to 1, or to 2 when the etc part's material type contains
                // DIFFICULT. Example: a connector with one normal and one difficult retainer in
                // this group adds 1 to SUB_MH_077 and 1 to SUB_MH_078.
                var compChk = 0;
                foreach (BsonValue retainerId in retainerIds)
                {
                    compChk = 1;
                    var etcM = HarnessAppSettings.PartDB.FindPart<EtcPart>(retainerId.ToString());
                    if (etcM.MaterialType.Contains("DIFFICULT")) compChk = 2;
                    switch (compChk)
                    {
                        case 0: //Lock이 필요 없는 커넥터
                            break;
                        case 1: //일반 Lock 조립
                            if (connInSeg) SubDrawingData["SUB_MH_077"]++;//완성
                            if (!connInSeg) SubDrawingData["ASS_MH_027"]++;
                            break;
                        case 2: //어려운 Lock 조립
                            if (connInSeg) SubDrawingData["SUB_MH_078"]++;//완성
                            if (!connInSeg) SubDrawingData["ASS_MH_028"]++;
                            break;
                    }
                }

                if (compChk == 0) // Lock부착이 필요 없는 커넥터
                {
                    //3Class에서 부직포 사용이 가능/불가능 나뉘게 되므로at이하는 0.5
                    if (itemClass < 3) //3Class는 별도 관리
                    {
                        // Example: two lock-free connectors at item class 2 add 1.0 to both
                        // SUB_MH_076 and ASS_MH_026. At class 3 or above they add 2 to SUB_MH_076
                        // only.
                        SubDrawingData["SUB_MH_076"] += 0.5;
                        SubDrawingData["ASS_MH_026"] += 0.5;
                    }
                    else SubDrawingData["SUB_MH_076"]++;
                }

                //sub가 아니라고 가정하고, connecter를 포함하는 segmnet를 모두 찾는다
                var sameline = GetSameLineSegmentListByConnectorId(design, conn.Id);
                // finSegment keeps each same-line segment id only once across all connectors.
                foreach (var id in sameline) 
                {
                    if (!finSegment.Contains(id)) finSegment.Add(id); 
                }
            }

            foreach (var grommet in grommets)
            {
                //Label Tape
                var segments = FindHelper.GetNodeIdListBySegmentIdList(design, grommet.ReferenceSegments);
                // The label tapes on the nodes of the grommet's reference segments are removed
                // from _allMTape before the material check. So even a grommet skipped below claims
                // its tapes.
                var mtapeMap = FindHelper.GetMtapeMapByNodeModelMap(design, segments);
                foreach (var mtape in mtapeMap)
                {
                    var mtapeM = _allMTape.FirstOrDefault(m => m.Id.Equals(mtape.Key));
                    if (mtapeM != null) _allMTape.Remove(mtapeM);
                }

                var currMatType = getMattypeByInternalNumber(grommet.PartNumber);
                if (!currMatType.Contains("A_GROMMET")) continue;
                //Tube 갯수도 추가
                var tubeNum = 0;
                // The tube number is read only from a four-part material type. For example,
                // A_GROMMET_NORMAL_2T splits into A, GROMMET, NORMAL and 2T, and dropping T gives
                // 2. Any other part count, or a suffix that is not a number, leaves tubeNum at 0.
                string[] arrcurMatType = currMatType.Split('_');
                if (arrcurMatType.Count() == 4)
                {
                    string chkNum = arrcurMatType[3].Replace("T", "");
                    try { tubeNum = Convert.ToInt32(chkNum); }
                    catch { tubeNum = 0; }
                }
                // Small, normal and door grommets add their tube number to ASS_MH_110. A door
                // grommet adds 1 to both SUB_MH_058 and SUB_MH_059, while the others add 1 to
                // SUB_MH_057.
                if (currMatType.Contains("A_GROMMET_SMALL") || currMatType.Contains("A_GROMMET_NORMAL") || currMatType.Contains("A_GROMMET_DOOR"))
                {
                    SubDrawingData["ASS_MH_110"] += tubeNum;
                    if (currMatType.Contains("A_GROMMET_DOOR"))
                    {
                        SubDrawingData["SUB_MH_058"]++;
                        SubDrawingData["SUB_MH_059"]++;
                    }
                    else
                    {
                        SubDrawingData["SUB_MH_057"]++;
                    }
                }
                else
                {
                    // Every other A_GROMMET type raises the ASS_MH_157 and ASS_MH_167 flags and is
                    // counted in ASS_MH_159. Its tube number goes to ASS_MH_162 if the type
                    // contains A_GROMMET_DIFFICULT_, and to ASS_MH_161 if not.
                    SubDrawingData["ASS_MH_157"] = 1;
                    SubDrawingData["ASS_MH_159"]++;
                    SubDrawingData["ASS_MH_167"] = 1;
                    if (currMatType.Contains("A_GROMMET_DIFFICULT_"))
                    {
                        SubDrawingData["ASS_MH_162"] += tubeNum;
                    }
                    else
                    {
                        SubDrawingData["ASS_MH_161"] += tubeNum;
                    }
                }
                // OIL_GROMMET counts grommets whose OilDic has at least one entry, once per
                // grommet.
                if (grommet.OilDic.Count > 0)
                    SubDrawingData["OIL_GROMMET"]++;
            }

            //Clip
            var clips = design.Document.PartAssignments.GetItems<ClipAssignment>();
            // The Contains checks run in order, and a clip matches the first one only. A clamp
            // whose type also contains A_CLIP_CLAMP_COMPLEX adds 2 to ASS_MH_121. Types matching
            // none of the names fall into the last branch.
            foreach (var clip in clips)
            {
                var currMat = getMattypeByInternalNumber(clip.PartNumber);
                if (currMat.Contains("A_CLIP_SINGLE")) SubDrawingData["ASS_MH_119"]++;
                else if (currMat.Contains("A_CLIP_DOUBLE")) SubDrawingData["ASS_MH_120"]++;
                else if (currMat.Contains("A_CLIP_CLAMP"))
                {
                    SubDrawingData["ASS_MH_121"]++;
                    if (currMat.Contains("A_CLIP_CLAMP_COMPLEX")) SubDrawingData["ASS_MH_121"]++;
                }
                else if (currMat.Contains("A_CLIP_BAND_NORMAL"))
                {
                    SubDrawingData["ASS_MH_1172"]++;
                }
                else
                {
                    SubDrawingData["ASS_MH_118"]++;
                    SubDrawingData["ASS_MH_122"] = 1;
                    SubDrawingData["ASS_MH_123"]++;
                }

                // The clip's node is read with the dictionary indexer, without the ContainsKey
                // guard used for connectors.
                var nodeRela = designContainer.OneToOneRelations[clip.Id];
                var segIds = new List<string> { nodeRela.ParentRelationId };
                var mtapeMap = FindHelper.GetMtapeMapByNodeModelMap(design, segIds);

                foreach (var mtape in mtapeMap)
                {
                    if (!_allMTape.Any(m => m.Id.Equals(mtape.Key))) continue;
                    var mtapeM = _allMTape.First(m => m.Id.Equals(mtape.Key));
                    if (mtapeM != null) _allMTape.Remove(mtapeM);
                }
                // ASS_MH_124 adds every label tape on the clip's node. This includes tapes already
                // removed from _allMTape by a cover or grommet above, since only the removal is
                // guarded.
                SubDrawingData["ASS_MH_124"] += mtapeMap.Count();
            }
            // ALL_SUB_MAT is the plain sum of the listed codes as they stand after all passes. The
            // half-step SUB_MH_076, the ASS_ codes and the flags are not part of it.
            SubDrawingData["ALL_SUB_MAT"] = SubDrawingData["CONN_ECU"] + SubDrawingData["CONN_BOX"] + SubDrawingData["CONN_NORMAL"] + SubDrawingData["SUB_MH_057"] + SubDrawingData["SUB_MH_058"] + SubDrawingData["SUB_MH_061"] + SubDrawingData["SUB_MH_063"] + SubDrawingData["SUB_MH_064"] + SubDrawingData["SUB_MH_066"] + SubDrawingData["SUB_MH_068"] + SubDrawingData["SUB_MH_070"] + SubDrawingData["SUB_MH_072"] + SubDrawingData["SUB_MH_074"] + SubDrawingData["SUB_MH_077"] + SubDrawingData["SUB_MH_078"] + SubDrawingData["SUB_MH_079"] + SubDrawingData["SUB_MH_080"] + SubDrawingData["SUB_MH_082"] + SubDrawingData["SUB_MH_083"];

            // The map is returned even when some codes are still 0. Only an unregistered connector
            // yields null.
            return SubDrawingData;
        }

        /// <summary>
        /// Rebuilds design.CircuitPairList from scratch on every call, replacing whatever list it
        /// held before.
        /// </summary>
        private void SetCircuirPairList(IHarnessDesign design)
        {
            // The circuit references are first reduced to distinct circuit names, so each name is
            // routed only once.
            var cirs = design.Document.Connectivities.GetItems<CircuitReference>();
            var circuitNameList = new List<string>();
            foreach (var cir in cirs)
            {
                if (!circuitNameList.Contains(cir.CircuitName)) circuitNameList.Add(cir.CircuitName);
            }
            List<CircuitPair> circuitPairList = new List<CircuitPair>();
            foreach (var circuitName in circuitNameList)
            {
                var CircuitPairching = FindHelper.GetRouteCircuitListByCircuitName(design, circuitName); //FindHelper에서 Long Circuit확인
                // Names with no route circuits, whether the result is null or empty, add nothing.
                // The other names' pairs are appended in name order.
                if (CircuitPairching == null || CircuitPairching.Count == 0) continue;
                else
                {
                    foreach (var circuitPair in CircuitPairching)
                    {
                        circuitPairList.Add(circuitPair);
                    }
                }
            }
            design.CircuitPairList = circuitPairList;
        }

        /// <summary>
        /// Returns the cavity's waterproof part number and waterproof type code joined by a comma,
        /// part number first. When PartLibHelper.Cavity finds no cavity, both parts stay empty and
        /// the result is just ",".
        /// </summary>
        private string GetBlankTalrimexCode(ConnectorAssignment connM, CavityAssignment cavityM)
        {
            // The local variable named GetBlankTalrimexCode holds the waterproof type code.
            // BlankTalrimexCode holds the waterproof part number.
            string GetBlankTalrimexCode="";
            string BlankTalrimexCode = "";
            var blCavity = PartLibHelper.Cavity(connM.InternalNumber, cavityM.PartId, cavityM.Name);
            if (blCavity != null)
            {
                GetBlankTalrimexCode = CavityGetter.WaterproofTypeCode(blCavity);
                BlankTalrimexCode = CavityGetter.WaterproofPartNumber(blCavity);
            }
            return BlankTalrimexCode +  "," + GetBlankTalrimexCode;
        }
    }
}
