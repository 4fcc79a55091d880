using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Lemonade.Core;
// using Lemonade.Geometry.Extensions; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.ModelInterface; (no file declares this namespace)
// using Lemonade.SerializationInterface; (no file declares this namespace)
// using Lemonade.UtilityInterface; (no file declares this namespace)
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.DocIO; (no file declares this namespace)
// using WiringSystem.Presentor.DrawHarness; (no file declares this namespace)
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.PartAssignments; (no file declares this namespace)
// using WiringSystem.Presentor.WHManeger; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
using System.Security.AccessControl;
// using WiringSystem.Presentor.ASAP; (no file declares this namespace)

namespace WiringSystem.Presentor.ManHour
{
    public partial class AssyMHCreationTool
    {
        /// <summary>
        /// Counts hook-up, banded and UHB connectors and sums wire lengths per group. All five keys
        /// start at 0, so they are returned even for an empty design.
        /// </summary>
        private Dictionary<string, double> getHookWireConn(IHarnessDesign design, List<SubBindingList> subBindList)
        {
            var rstDict = new Dictionary<string, double>();
            rstDict.Add("ASS_MH_001", 0); //Hook-up Wire 개수
            rstDict.Add("ASS_MH_002", 0); //Banded Connector 개수
            rstDict.Add("ASS_MH_003", 0); //UHB 개수
            rstDict.Add("ASS_MH_008", 0); //Hook-up Wire 길이(1mm단위 올림)
            rstDict.Add("ASS_MH_0081", 0);  //Virtual Wire 길이(1mm단위 올림)

            var partAss = design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            foreach(var connasg in partAss)
            {
                // isVirtual이 true인 경우는 메뉴얼 건수에서 생성된 connectorAssignment 이므로 작업전에 계산을 한다.
                if (connasg.IsVirtual) continue;

                // The UHB material check comes first, so a UHB connector is never counted as
                // banded or hook-up even if it is in bandedConnList.
                if (getMattypeByInternalNumber(connasg.InternalNumber).Equals(this.UHBOX_MAT)) rstDict["ASS_MH_003"]++;
                else
                {
                    if (bandedConnList.Contains(connasg.Id))
                    {
                        rstDict["ASS_MH_002"]++;
                        continue;
                    }
                    else rstDict["ASS_MH_001"]++;
                }
                
            }

            var circuits = design.Document.Connectivities.GetItems<CircuitReference>();

            var virtualWireLength = 0.0;
            var hookupWireLength = 0.0;

            foreach(var grp in _GrpList)
            {
                var nodeMap = new Dictionary<string, Node>();
                // Circuits whose group is not in _GrpList add no length.
                var cirList = circuits.Where(cm => cm.GroupNo.Equals(grp));
                foreach(var cir in cirList)
                {
                    var nodeModel = FindHelper.GetNodeModelByCircuitModel(design, cir);
                    // Nodes are deduplicated by id within one group, but a segment reached from
                    // two groups is added once for each group.
                    if (!nodeMap.ContainsKey(nodeModel.Id)) nodeMap.Add(nodeModel.Id, nodeModel);
                }
                var segMap = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(design, nodeMap);
                foreach(var sgm in segMap)
                {
                    // Group 9999 is summed as virtual wire length; every other group is summed as
                    // hook-up wire length.
                    if (grp == "9999")
                        virtualWireLength += sgm.Value.Properties[0].VirtualLength.Value.Component;
                    else
                        hookupWireLength += sgm.Value.Properties[0].VirtualLength.Value.Component;
                }
            }

            rstDict["ASS_MH_008"] = hookupWireLength;
            rstDict["ASS_MH_0081"] = virtualWireLength;

            return rstDict;
        }

        /// <summary>
        /// Builds every tape, crossing, option tape and tube man-hour key with a starting value of
        /// 0, so callers always find all keys even when nothing matches.
        /// </summary>
        private Dictionary<string, double> getTapeTubeMap(IHarnessDesign design)
        {
            var rstDict = new Dictionary<string, double>();

            rstDict.Add("ASS_MH_029", 0); //튜디 고뽁 건수
            rstDict.Add("ASS_MH_030", 0); //튜디 고뽁 <= 5 길이
            rstDict.Add("ASS_MH_031", 0); //튜디 고뽁 <= 20 길이
            rstDict.Add("ASS_MH_032", 0); //튜디 고뽁 > 20 길이
            rstDict.Add("ASS_MH_033", 0); //벅지 타디(헤링본) 건수
            rstDict.Add("ASS_MH_034", 0); //벅지 타디(헤링본) 길이
            rstDict.Add("ASS_MH_035", 0); //벅지 타디(헤링본) 길이
            rstDict.Add("ASS_MH_036", 0); //벅지 타디(헤링본) 길이
            rstDict.Add("ASS_MH_037", 0); //벅지 스파이럴 타디 건수
            rstDict.Add("ASS_MH_038", 0); //벅지 스파이럴 타디 길이
            rstDict.Add("ASS_MH_039", 0); //벅지 스파이럴 타디 길이
            rstDict.Add("ASS_MH_040", 0); //벅지 스파이럴 타디 길이
            rstDict.Add("ASS_MH_041", 0); //피복 타디(헤링본) 건수
            rstDict.Add("ASS_MH_042", 0); //피복 타디(헤링본) 길이
            rstDict.Add("ASS_MH_043", 0); //피복 타디(헤링본) 길이
            rstDict.Add("ASS_MH_044", 0); //피복 타디(헤링본) 길이
            rstDict.Add("ASS_MH_045", 0); //EVA 타디(헤링본)건수
            rstDict.Add("ASS_MH_046", 0);  //EVA 타디(헤링본)길이
            rstDict.Add("ASS_MH_047", 0);  //EVA 타디(헤링본)길이
            rstDict.Add("ASS_MH_048", 0);  //EVA타디 건수
            rstDict.Add("ASS_MH_049", 0); //BUTTON CROSS , Bundle Count
            rstDict.Add("ASS_MH_050", 0); //BUTTON CROSS , Crossed Wire Count
            rstDict.Add("ASS_MH_051", 0);  // P Cross , Bundle Count
            rstDict.Add("ASS_MH_052", 0);   // P Cross , Crossed Wire Count
            rstDict.Add("ASS_MH_053", 0);   // All Wrap , Bundle Count
            rstDict.Add("ASS_MH_054", 0); // All Wrap , Crossed Wire Count
            rstDict.Add("ASS_MH_055", 0); // P Wrap , Bundle Count
            rstDict.Add("ASS_MH_056", 0); // P Wrap , Crossed Wire Count
            rstDict.Add("ASS_MH_057", 0);  //절연테이프 사이즈 <= 15인 테이프 건수
            rstDict.Add("ASS_MH_058", 0); //절연테이프 사이즈 > 15인 테이프 건수
            rstDict.Add("ASS_MH_059", 0); //절연테이프 건수
            rstDict.Add("ASS_MH_060", 0); //UPET 사이즈 > 40  cond 튜브 건수
            rstDict.Add("ASS_MH_061", 0);  //UPET 사이즈 > 40  cond 피복 도체수
            rstDict.Add("ASS_MH_062", 0); //UPET 사이즈 > 40  cond 인서팅 건수
            rstDict.Add("ASS_MH_063", 0); //UVD, VTD 건수
            rstDict.Add("ASS_MH_064", 0); //UVD, VTD 폭 <= 70인 길이
            rstDict.Add("ASS_MH_065", 0);  //UVD, VTD 폭 > 70인 길이
            rstDict.Add("ASS_MH_066", 0);  //UVD, VTD 개수
            rstDict.Add("ASS_MH_067", 0);  //UVD, VTD 2m 미만
            rstDict.Add("ASS_MH_068", 0); //N03, N04 건수
            rstDict.Add("ASS_MH_069", 0); //N03, N04 폭 <= 70인 길이
            rstDict.Add("ASS_MH_070", 0); //N03, N04  폭 > 70인 길이
            rstDict.Add("ASS_MH_071", 0);  //N03, N04 개수
            rstDict.Add("ASS_MH_072", 0);  //N03, N04 2m 미만
            rstDict.Add("ASS_MH_074", 0); //UCCOT 옵션튜브 건수
            rstDict.Add("ASS_MH_075",0);  // UCCOT 길이(옵션튜브 사용 제외)
            rstDict.Add("ASS_MH_076", 0); //UNCOT
            rstDict.Add("ASS_MH_077", 0);  //UNCOT 길이
            rstDict.Add("ASS_MH_078", 0); //ZHPVC 건수
            rstDict.Add("ASS_MH_079", 0); //ZHPVC 길이
            rstDict.Add("ASS_MH_084", 0); //튜브 양단 몰드 고무 타입 , 인서팅 홀 방식 개수
            rstDict.Add("ASS_MH_085", 0);  //튜브 양단 몰드 고무 타입 , 인서팅 홀 방식의 폭 <= 5 의 길이
            rstDict.Add("ASS_MH_086", 0); //튜브 양단 몰드 고무 타입 , 인서팅 홀 방식의 폭 5에서 20의 길이
            rstDict.Add("ASS_MH_087", 0);  //튜브 양단 몰드 고무 타입 , 인서팅 홀 방식의 폭 > 20 의 길이
            rstDict.Add("ASS_MH_088", 0); //튜브 양단 몰드 고무 타입 , 인서팅 발 방식 개수
            rstDict.Add("ASS_MH_089", 0);  //튜브 양단 몰드 고무 타입 , 인서팅 발 방식의 폭 <= 5 의 길이
            rstDict.Add("ASS_MH_090", 0); //5mm에서 20mm 사이의 인서팅 발 타입의 튜브 길이
            rstDict.Add("ASS_MH_091", 0);  //20mm 보다 큰 인서팅 발 타입의 튜브 길이
            rstDict.Add("ASS_MH_092", 0); //튜브 페룰 타입의 관련 ? 몰드 고무 개수
            rstDict.Add("ASS_MH_093", 0);  //페룰,몰드 고무 튜브 폭 <= 5 의 길이
            rstDict.Add("ASS_MH_094", 0); //페룰,몰드 고무 튜브 폭 5 ~ 20인 길이
            rstDict.Add("ASS_MH_095", 0);  //페룰,몰드 고무 튜브 폭 > 20 의 길이
            rstDict.Add("ASS_MH_096", 0); //튜브 양단 몰드 고무 타입 - 인서팅 홀, 타입 UCPVC 개수
            rstDict.Add("ASS_MH_097", 0);  //튜브 양단 몰드 고무 타입 - 인서팅 홀, 폭 <= 5 의 길이(UCPVC)
            rstDict.Add("ASS_MH_098", 0); //튜브 양단 몰드 고무 타입 - 인서팅 홀, 폭 5 ~ 20 의 길이(UCPVC)
            rstDict.Add("ASS_MH_099", 0);  //튜브 양단 몰드 고무 타입 - 인서팅 홀 폭 > 20 의 길이(UCPVC)
            rstDict.Add("ASS_MH_100", 0); //튜브 양단 몰드 타입 - 인서팅 발 , 타입 UCPVC  개수
            rstDict.Add("ASS_MH_101", 0);  //튜브 양단 몰드 타입 - 인서팅 발 , 폭 <= 5 의 길이(UCPVC)
            rstDict.Add("ASS_MH_102", 0); //튜브 양단 몰드 타입- 인서팅 발 , 폭 5 ~ 20 의 길이(UCPVC)
            rstDict.Add("ASS_MH_103", 0);  //튜브 양단 몰드 타입- 인서팅 발 , 폭 > 20 의 길이(UCPVC)
            rstDict.Add("ASS_MH_104", 0);  //UNCOT 튜브에서 길이가 30mm 이하인 길이
            rstDict.Add("ASS_MH_105", 0); //UNCOT 튜브에서 길이가 30mm 초과인 길이

            rstDict.Add("ASS_MH_106", 0); //N02-, Heat Protect Tube 길이
            rstDict.Add("ASS_MH_107", 0); //N02-, Heat Protect Tube 건수
            
            rstDict.Add("OPT_TAPE_CNT",0);
            rstDict.Add("OPT_TAPE_CNT_C", 0);

            rstDict.Add("SLIT_TAPE_CNT", 0);


            var OneToOneMap = design.RelationContainer.OneToOneRelations;
            
            // 옵션 테이프 Segment에서,properties에서 Virtuallength로 원수 산출
            var segList = design.Document.Topologies.GetItems<Segment>();

            // Every property of every segment is counted on its own, so a segment with several
            // properties can add to several buckets.
            foreach (var segment in segList)
            {
                foreach(var SegmentProperty in segment.Properties)
                {
                    var tapingLength = SegmentProperty.VirtualLength.Value.Component;
                    // 2020.09.18 T/I에서도 HTL과 HTP가 체크되는 것이 발견됨에 업무 기준 날짜에 관계없이 H일때만 적용.
                    if (SegmentProperty.TappingMaterial.Name == "H")
                    {
                        rstDict["ASS_MH_033"]++;
                        // Thickness bands are <= 5, <= 20 and above 20, and the same split is used
                        // for the length buckets of each tape kind below.
                        if (segment.Thickness <= 5) rstDict["ASS_MH_034"] += tapingLength;
                        else if (segment.Thickness <= 20) rstDict["ASS_MH_035"] += tapingLength;
                        else rstDict["ASS_MH_036"] += tapingLength;
                        continue;
                    }

                    if (SegmentProperty.TappingMaterial.Name == "P")
                    {
                        rstDict["ASS_MH_041"]++;
                        if (segment.Thickness <= 5) rstDict["ASS_MH_042"] += tapingLength;
                        else if (segment.Thickness <= 20) rstDict["ASS_MH_043"] += tapingLength;
                        else rstDict["ASS_MH_044"] += tapingLength;
                        continue;
                    }
                    if (SegmentProperty.TappingMaterial.Name == "E")
                    {
                        // E counts twice, under ASS_MH_045 and ASS_MH_048, and its length is split
                        // only at thickness 5.
                        rstDict["ASS_MH_045"]++;
                        rstDict["ASS_MH_048"]++;
                        if (segment.Thickness <= 5) rstDict["ASS_MH_046"] += tapingLength;
                        else rstDict["ASS_MH_047"] += tapingLength;
                        continue;
                    }
                    else if (SegmentProperty.TappingMethod.Name == "A")
                    {
                        // Method A uses the same buckets as material H, so both add to ASS_MH_033
                        // to ASS_MH_036.
                        rstDict["ASS_MH_033"]++;
                        if (segment.Thickness <= 5) rstDict["ASS_MH_034"] += tapingLength;
                        else if (segment.Thickness <= 20) rstDict["ASS_MH_035"] += tapingLength;
                        else rstDict["ASS_MH_036"] += tapingLength;
                        continue;
                    }
                    else if (SegmentProperty.TappingMethod.Name == "C")
                    {
                        rstDict["ASS_MH_037"]++;
                        if (segment.Thickness <= 5) rstDict["ASS_MH_038"] += tapingLength;
                        else if (segment.Thickness <= 20) rstDict["ASS_MH_039"] += tapingLength;
                        else rstDict["ASS_MH_040"] += tapingLength;
                        continue;
                    }
                    // 테이핑 방법이 지정되어 있지 않을 경우
                    else if (SegmentProperty.TappingMethod.Name == "")
                    {
                        // A property with no tapping method and none of the materials above adds
                        // to no bucket.
                        continue;
                    }
                    else
                    {
                        // Any method other than A, C or empty falls here.
                        rstDict["ASS_MH_029"]++;
                        if (segment.Thickness <= 5) rstDict["ASS_MH_030"] += tapingLength;
                        else if (segment.Thickness <= 20) rstDict["ASS_MH_031"] += tapingLength;
                        else rstDict["ASS_MH_032"] += tapingLength;
                    }
                }
                
            }

            var nodeList = design.Document.Topologies.GetItems<Node>();
            var txList = design.Document.PartAssignments.GetItems<CrossTapeAssignment>();
            var relationIdList = new List<string>();
            // Collects the parent relation id of every cross tape assignment so nodes can be
            // matched against them below.
            foreach(var tx in txList)
            {
                var relparentId = OneToOneMap[tx.Id].ParentRelationId;
                relationIdList.Add(relparentId);
            }

            // Only nodes joining more than two segments count as crossings. A node with 5
            // connected segments gives crossNum 3.
            foreach(var node in nodeList)
            {
                if(node.ConnectedSegments.Count > 2)
                {
                    // The node counts as wrapped when it is the parent relation of some cross tape
                    // assignment; otherwise it counts as a button or P cross.
                    var hasUmhCtp = relationIdList.Contains(node.Id);
                    var segMatType = "B";
                    foreach(var segAt in node.ConnectedSegments)
                    {
                        var anySeg = design.Document.Topologies.FindItem<Segment>(segAt.SegmentId);
                        var tappingMat = anySeg.Properties[0].TappingMaterial.Name;
                        // One connected segment whose first property uses material P is enough to
                        // class the whole node as P; otherwise it stays B.
                        if (tappingMat.Equals("P")) segMatType = "P";
                    }
                    
                    var crossNum = node.ConnectedSegments.Count - 2; // 2 is counted as none crossed wire.
                    if (hasUmhCtp)
                    {
                        if (segMatType.Equals("B"))
                        {
                            rstDict["ASS_MH_053"]++;
                            rstDict["ASS_MH_054"] += crossNum;
                        }
                        else
                        {
                            rstDict["ASS_MH_055"]++;
                            rstDict["ASS_MH_056"] += crossNum;
                        }
                    }
                    else
                    {
                        if (segMatType.Equals("B"))
                        {
                            rstDict["ASS_MH_049"]++;
                            rstDict["ASS_MH_050"] += crossNum;
                        }
                        else
                        {
                            rstDict["ASS_MH_051"]++;
                            rstDict["ASS_MH_052"] += crossNum;
                        }
                    }
                }
            }

            var optTapes = design.Document.PartAssignments.GetItems<OptionTapeAssignment>();
            // The option tape count goes to only one of the two keys; the other stays 0.
            if (clipChecker && StrChkType == 2)
                rstDict["OPT_TAPE_CNT_C"] = optTapes.Count;
            else
                rstDict["OPT_TAPE_CNT"] = optTapes.Count;

            var tubes = design.Document.PartAssignments.GetItems<TubeAssignment>();
            var tubeRelIds = new List<string>();

            foreach (var tube in tubes)
            {
                // Only tubes without a group number are counted; tubes with one add to nothing in
                // this method.
                if (string.IsNullOrEmpty(tube.GroupNo))
                {
                    var tubeSpec = tube.Alias;
                    var tubeLength = tube.Length;
                    var tubeWidth = tube.Width;
                    // 튜브 스펙에 따라 구분해서 카운트를 올린다.
                    if (tubeSpec.Length > 4 && tubeSpec.Substring(0, 4).Equals("UPET"))
                    {
                        rstDict["ASS_MH_060"]++;
                        // Adds 2 per UPET tube, not a value read from the tube.
                        rstDict["ASS_MH_061"] += 2;
                        rstDict["ASS_MH_062"]++;
                    }

                    // VD and VS must match the alias exactly, unlike the Contains checks used for
                    // the later tube types.
                    if (tubeSpec.Equals("VD") || tubeSpec.Equals("VS"))
                    {
                        rstDict["ASS_MH_063"]++;
                        // Widths of 70 or less and above 70 go to separate buckets, so each tube's
                        // length lands in exactly one of them.
                        if (tubeWidth <= 70) rstDict["ASS_MH_064"] += tubeLength;
                        if (tubeWidth > 70) rstDict["ASS_MH_065"] += tubeLength;
                        rstDict["ASS_MH_066"]++;
                        // Whole 200-length pieces only; e.g. a length of 450 adds 2 and a length
                        // of 150 adds 0.
                        rstDict["ASS_MH_067"] += Math.Truncate(tubeLength / 200);
                    }
                    if (tubeSpec.Equals("N03-") || tubeSpec.Equals("N04-") || tubeSpec.Equals("N05-"))
                    {
                        rstDict["ASS_MH_068"]++;
                        if (tubeWidth <= 70) rstDict["ASS_MH_069"] += tubeLength;
                        if (tubeWidth > 70) rstDict["ASS_MH_070"] += tubeLength;
                        rstDict["ASS_MH_071"]++;
                        rstDict["ASS_MH_072"] += Math.Truncate(tubeLength / 200);
                    }

                    if (tubeSpec.Contains("UCCOT"))
                    {
                        // UCCOT tubes listed in InSubTubeList are left out of both the count and
                        // the length.
                        if (!InSubTubeList.Contains(tube.Id))
                        {
                            rstDict["ASS_MH_074"]++;
                            rstDict["ASS_MH_075"] += tubeLength;
                        }
                    }
                    if (tubeSpec.Contains("UNCOT"))
                    {
                        rstDict["ASS_MH_076"]++;
                        rstDict["ASS_MH_077"] += tubeLength;
                    }
                    if (tubeSpec.Contains("ZHPVC"))
                    {
                        rstDict["ASS_MH_078"]++;
                        rstDict["ASS_MH_079"] += tubeLength;
                    }

                    // The tapping-code buckets apply only when a tapping type code is set; the
                    // spec counts above have already been added either way.
                    if (!string.IsNullOrEmpty(tube.TappingTypeCode))
                    {
                        var typeST = tube.TappingTypeCode;
                        var methodST = tube.TappingMethodCode;
                        // For UCCOT and ZHPVC, type P counts only method A, while other types
                        // count method B and method A into separate buckets.
                        if (tubeSpec.Contains("UCCOT") || tubeSpec.Contains("ZHPVC"))
                        {
                            if (typeST.Equals("P"))
                            {
                                if (methodST.Equals("A"))
                                {
                                    rstDict["ASS_MH_092"]++;
                                    if (tubeWidth <= 5)
                                        rstDict["ASS_MH_093"] += tubeLength;
                                    else if (tubeWidth <= 20)
                                        rstDict["ASS_MH_094"] += tubeLength;
                                    else
                                        rstDict["ASS_MH_095"] += tubeLength;
                                }
                            }
                            else
                            {
                                if (methodST.Equals("B"))
                                {
                                    rstDict["ASS_MH_084"]++;
                                    if (tubeWidth <= 5)
                                        rstDict["ASS_MH_085"] += tubeLength;
                                    else if (tubeWidth <= 20)
                                        rstDict["ASS_MH_086"] += tubeLength;
                                    else
                                        rstDict["ASS_MH_087"] += tubeLength;
                                }
                                if (methodST.Equals("A"))
                                {
                                    rstDict["ASS_MH_088"]++;
                                    if (tubeWidth <= 5)
                                        rstDict["ASS_MH_089"] += tubeLength;
                                    else if (tubeWidth <= 20)
                                        rstDict["ASS_MH_090"] += tubeLength;
                                    else
                                        rstDict["ASS_MH_091"] += tubeLength;
                                }
                            }
                        }

                        // A spec containing both UCCOT and UCPVC text would be counted in both
                        // blocks, since these checks are not exclusive.
                        if (tubeSpec.Contains("UCPVC"))
                        {
                            if (methodST.Equals("B"))
                            {
                                rstDict["ASS_MH_096"]++;
                                if (tubeWidth <= 5)
                                    rstDict["ASS_MH_097"] += tubeLength;
                                else if (tubeWidth <= 20)
                                    rstDict["ASS_MH_098"] += tubeLength;
                                else
                                    rstDict["ASS_MH_099"] += tubeLength;
                            }
                            if (methodST.Equals("A"))
                            {
                                rstDict["ASS_MH_100"]++;
                                if (tubeWidth <= 5)
                                    rstDict["ASS_MH_101"] += tubeLength;
                                else if (tubeWidth <= 20)
                                    rstDict["ASS_MH_102"] += tubeLength;
                                else
                                    rstDict["ASS_MH_103"] += tubeLength;
                            }
                        }
                        if (tubeSpec.Contains("UNCOT"))
                        {
                            // UNCOT is split by tube length at 30, not by width like the other
                            // tube types.
                            if (tubeLength <= 30)
                            {
                                rstDict["ASS_MH_104"] += tubeLength;
                            }
                            else
                            {
                                rstDict["ASS_MH_105"] += tubeLength;
                            }
                        }
                    }

                    // N02- adds 1 per tube to ASS_MH_106 and the tube length to ASS_MH_107.
                    if (tubeSpec.Contains("N02-"))
                    {
                        rstDict["ASS_MH_106"]++;
                        rstDict["ASS_MH_107"] += tubeLength;

                    }
                }
            }

            return rstDict;
        }
        
        /// <summary>
        /// Groups earth terminal locations by name stem and counts earth points and multi-hole
        /// earths from the left and right locations of every sub.
        /// </summary>
        private Dictionary<string, double> getEarthMap(MFGSubDataPool ptnSubData)
        {
            var rstMap = new Dictionary<string, double>();
            rstMap.Add("ASS_MH_023", 0);    // 2Hole 어스
            rstMap.Add("ASS_MH_024", 0);    // 3Hole 어스
            rstMap.Add("ASS_MH_025", 0);    // 4Hole 이상 어스
            rstMap.Add("EARTH_POINT", 0);   // Earth 포인트 건수

            var earthMap = new Dictionary<string, List<string>>();


            foreach(var sub in ptnSubData.SubList)
            {
                if (sub.l_c_loc.Contains("EARTH_"))
                {
                    var earthLocation = sub.l_c_loc;
                    var eLocLength = earthLocation.Length;
                    // Dropping the last character makes locations that differ only in their final
                    // character share one key; e.g. EARTH_A1 and EARTH_A2 both go under EARTH_A.
                    // The Contains check above means the string is at least six characters long,
                    // so the Substring cannot go negative.
                    var preKeyLoc = earthLocation.Substring(0, eLocLength - 1); // 숫자 제외
                    if (earthMap.ContainsKey(preKeyLoc))
                    {
                        // A location seen again, from either end or from another sub, is not added
                        // twice, so list size is the number of distinct locations under that stem.
                        if (!earthMap[preKeyLoc].Contains(earthLocation)) earthMap[preKeyLoc].Add(earthLocation);
                    }
                    else
                    {
                        var locList = new List<string>();
                        locList.Add(earthLocation);
                        earthMap.Add(preKeyLoc, locList);
                    }
                }

                if (sub.r_c_loc.Contains("EARTH_"))
                {
                    var earthLocation = sub.r_c_loc;
                    var eLocLength = earthLocation.Length;
                    var preKeyLoc = earthLocation.Substring(0, eLocLength - 1); // 숫자 제외
                    if (earthMap.ContainsKey(preKeyLoc))
                    {
                        if (!earthMap[preKeyLoc].Contains(earthLocation)) earthMap[preKeyLoc].Add(earthLocation);
                    }
                    else
                    {
                        var locList = new List<string>();
                        locList.Add(earthLocation);
                        earthMap.Add(preKeyLoc, locList);
                    }
                }
            }

            // Example: a stem with 2 locations adds 1 to ASS_MH_023; with 4 locations it adds 1 to
            // ASS_MH_024 and 3 to ASS_MH_025; with 1 location it adds nothing here.
            foreach(var eEach in earthMap)
            {
                switch (eEach.Value.Count)
                {
                    case 1: break;
                    case 2:
                        rstMap["ASS_MH_023"]++;
                        break;
                    default:
                        rstMap["ASS_MH_024"]++;
                        rstMap["ASS_MH_025"]+=(eEach.Value.Count-1);
                        break;
                }
            }
            // Every stem counts as one earth point, including single-location stems that the
            // switch skips.
            rstMap["EARTH_POINT"] = earthMap.Count();
            return rstMap;
        }

        /// <summary>
        /// Loads the part library into the Lib fields while a wait form is shown, and closes the
        /// form when the load finishes.
        /// </summary>
        private void getLibrary()
        {
            // Closes any wait form already open before opening this one, so only one is shown at a
            // time.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm),true,true);
            SplashScreenManager.Default.SetWaitFormCaption("서브/조립 원수산출");
            SplashScreenManager.Default.SetWaitFormDescription("라이브러리 읽는 중...");

            LibAllMaterial = SearchInternalNumberHelper.GetBasePartByAllLibrary();
            LibConnList = HarnessAppSettings.PartDB.Parts<ConnectorHousing>();
            LibCavity = HarnessAppSettings.PartDB.Parts<Cavity>();
            LibEarthList = new List<ConnectorHousing>();
            // Earth connectors are picked by an exact, case-sensitive match of SubType to "Earth".
            foreach (var lc in LibConnList.Where(lc => lc.SubType.Equals("Earth"))) LibEarthList.Add(lc);
            LibCavitySeal = HarnessAppSettings.PartDB.Parts<CavitySeal>();
            
            SplashScreenManager.CloseForm();
        }
    }
}
