/*
 * Turns drawing blocks into harness parts for tubes, clips and other items. The tube path reads
 * the block's attributes, finds the two end nodes, and gets the tube from its alias and its symbol
 * from the symbol databases. It then parses the spec text into width, length and tapping codes and
 * adds one tube assignment on each nearby segment inside a composite action that runs once at the
 * end. Clips are snapped to a node found near the scaled block centre, then scaled and turned by
 * the block name. Other blocks become an etc assignment whose figure drops the attribute texts,
 * linked to a nearby item when one is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model;
// using WiringSystem.Model.Electrics; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Model.Parts;
using ZenbeNex;
using Newtonsoft.Json;
using ZenbeNex.Kernel;
using WiringSystem.Model.PartAssignments;
using Lemonade.Mathmatics;
// using ZenbeNex.Primitive; (no file declares this namespace)
// using ZenbeNex.Serialize; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.SingleAction;
using MongoDB.Bson;
using Lemonade.Core.Action;
using Lemonade.Core;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        /// <summary>
        /// Reads the block attributes TB_SPEC, TB_OPT, TB_L, TB_R and T_GROUPNO by tag, and returns
        /// quietly if either end node is not in the topology.
        /// </summary>
        static void convertTubeModel(List<string> blkAtt, string tbName)
        {
            string B_SPEC = getBlockEntity(blkAtt, "TB_SPEC");
            string TB_OPT = getBlockEntity(blkAtt, "TB_OPT");
            string TB_RIGHT_NODE = getBlockEntity(blkAtt, "TB_L");
            string TB_LEFT_NODE = getBlockEntity(blkAtt, "TB_R");
            string T_GROUPNO = getBlockEntity(blkAtt, "T_GROUPNO");

            Node nodeRight = m_Design.Document.Topologies.FindItem<Node>(TB_RIGHT_NODE);
            Node nodeLeft = m_Design.Document.Topologies.FindItem<Node>(TB_LEFT_NODE);
            if (nodeRight == null || nodeLeft == null) return;
            //튜브의 양쪽 끝부분 노드를 구한다. 
            Dictionary<string, Node> ends = new Dictionary<string, Node>();
            // The two node ids are dictionary keys, so they must differ or the second Add throws.
            ends.Add(TB_RIGHT_NODE, nodeRight);
            ends.Add(TB_LEFT_NODE, nodeLeft);

            //별칭을 이용해 튜브의 정보를 데이터베이스에서 구한다.
            string Alias = getAlias(tbName);
            if (string.IsNullOrEmpty(Alias))
            {
                XtraMessageBox.Show("튜브정보를 찾을 수 없습니다. \n TBCODE : " + tbName);
                return;
            }
            Tube selTube = getSelectTube(Alias);
            if (selTube == null)
            {
                XtraMessageBox.Show("튜브정보를 찾을 수 없습니다. \n TBCODE : " + tbName);
                return;
            }
            int selTubeLinetype = selTube.LineType;
            // The symbol manager is matched on the tube's SymbolId, and the symbol on the
            // manager's SymbolId; if no symbol is found the method returns without a message.
            HarnessDesignSymbolManager bsymbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Id.Equals(selTube.SymbolId));
            HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(bsymbolmanager.SymbolId));
            string tbId = Guid.NewGuid().ToString();
            if (symbol == null) return;
            // TypeNameHandling.Objects lets the serializer restore the concrete figure types
            // written in the stored JSON behind the IFigureContainer interface.
            IFigureContainer continaer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
            List<IFigure> copyFigures = new List<IFigure>(continaer.DefaultFigures);

            //튜브 심볼의 별칭을 표시하는 문자의 크기를 적절하게 다시 구해줌
            ZenbeNex.Helper.FigureLoaderHelper.InitFigure(m_Design.Presentor as CadControl, copyFigures);
            CompoundFigure clipFigure = new CompoundFigure(copyFigures);

            // Slots filled by the loop below: 0 width digits, 1 the "*" or "%" mark, 2 length
            // digits, 3 the "-" mark, 4 tapping letters, 5 the "$" mark.
            string[] info = new string[] { "", "", "", "", "", "" };
            string NumberString = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string CharString = "0123456789";
            int i = B_SPEC.Length;

            // Scans the spec one character at a time, and each check below runs on every
            // character. For "12*300-TB$" the result is info[0]="12", info[1]="*", info[2]="300",
            // info[3]="-", info[4]="TB" and info[5]="$". Digits count as width only until a mark
            // is seen. Letters count only after "-", so letters before it are dropped.
            for (int j = 0; j < i; j++)
            {
                // Once a "*" or "%" has been seen, info[1] is no longer empty and later digits go
                // to info[2] instead.
                if (info[1].Length==0&&CharString.Contains(B_SPEC.Substring(j, 1)))
                {
                    info[0] = info[0] + B_SPEC.Substring(j, 1);
                }

                if (B_SPEC.Substring(j, 1) == "*" || B_SPEC.Substring(j, 1) == "%")
                {
                    info[1] = B_SPEC.Substring(j, 1);
                }

                if (info[1].Length == 1 && CharString.Contains(B_SPEC.Substring(j, 1)))
                {
                    info[2] = info[2] + B_SPEC.Substring(j, 1);
                }

                if (string.IsNullOrEmpty(info[3]) && B_SPEC.Substring(j, 1) =="-")
                {
                    info[3] = "-";
                }

                if (info[3].Length == 1 && NumberString.Contains(B_SPEC.Substring(j, 1)))
                {
                    info[4] = info[4] + B_SPEC.Substring(j, 1);
                }

                if (B_SPEC.Substring(j, 1) == "$")
                {
                    info[5] = "$";
                }
            }

            // An empty width or length part becomes "0", so Convert.ToInt32 gets a number; for
            // "*300" the width is 0 and the length is 300.
            if (info[0] == "") info[0] ="0";
            if (info[2] == "") info[2] = "0";
            double width = Convert.ToInt32(info[0]);
            double length = Convert.ToInt32(info[2]);
            // A "%" mark sets IsBeforeClampping, and a "*" or no mark leaves it false; a "$" mark
            // sets notRoundDown.
            bool IsBeforeClampping = info[1].Equals("%");
            bool notRoundDown = info[5].Equals("$");

            string tappingTypeCode= "";
            string tappingMethodCode = "";

            // Two letters give the tapping type and method in order, so "TB" gives type "T" and
            // method "B".
            if (info[4].Length == 2)
            {
                tappingTypeCode = info[4].Substring(0, 1);
                tappingMethodCode = info[4].Substring(1, 1);
            }

            // A single letter is only the method, and the type comes from defaultTape, so
            // "8%150-B" gives defaultTape and "B".
            if (info[4].Length == 1)
            {
                tappingTypeCode = defaultTape;
                tappingMethodCode = info[4];
            }

            // A block name containing "_OP" with no tapping letters still gets defaultTape with
            // method "B".
            if(tbName.Contains("_OP")&&tappingTypeCode=="")
            {
                tappingTypeCode = defaultTape;
                tappingMethodCode = "B";
            }

            // Maps each segment id near the two end nodes to its figure; the loop gives each of
            // them at most one assignment.
            Dictionary<string, IFigure> targetFigurePair = FindHelper.GetNearSegmentFigureMapByNodeModelMap(m_Design, ends);
            CollectedCompositeAction ca = new CollectedCompositeAction( m_Design);
            // countq counts down the segments still to receive a piece of the spec length; it only
            // drops for segments that are not skipped.
            int countq =targetFigurePair.Count;
            foreach (KeyValuePair<string, IFigure> item in targetFigurePair)
            {
                // Skips a segment that already holds a tube with the same alias, option and width,
                // so converting the same block again adds no duplicate.
                if (sameTubeOnSegment(item.Key, Alias, TB_OPT, width))
                    continue;
                
                double rotAngle = 0.0;
                // When only one segment remains, it takes all the length that is left.
                if (countq == 1)
                {
                    rotAngle = length;
                }
                else
                {
                    // Otherwise the segment takes up to its own virtual length. With length 300
                    // over two segments and a first virtual length of 120, the first gets 120 and
                    // leaves 180, which the last segment then takes.
                    if (length > 0)
                    {
                        int branchTubeL = 0;
                        var segment = m_Design.Document.Topologies.FindItem<Segment>(item.Key);
                        // With no option, the first segment property's virtual length is used.
                        // With an option, the first property whose option is empty or equal to
                        // TB_OPT is used. If none matches, branchTubeL stays 0.
                        if (string.IsNullOrEmpty(TB_OPT))
                        {
                            branchTubeL = Convert.ToInt32(segment.Properties.First().VirtualLength.Value.Component);
                        }
                        else
                        {
                            foreach (SegmentProperty sp in segment.Properties)
                            {
                                if (string.IsNullOrEmpty(sp.OptionExpression.Content) || TB_OPT.Equals(sp.OptionExpression.Content))
                                {
                                    branchTubeL = Convert.ToInt32(sp.VirtualLength.Value.Component);
                                    break;
                                }
                            }
                        }

                        // Only this branch reduces the remaining length; when the remainder fits
                        // the segment, the segment takes all of it but length keeps its value.
                        if (length > branchTubeL)
                        {
                            rotAngle = branchTubeL;
                            length = length - branchTubeL;
                        }
                        else
                        {
                            rotAngle = length;
                        }
                    }

                    // A negative remaining length zooms the view onto the segment figure and warns
                    // that branch and sheath lengths disagree; the assignment is still added
                    // afterwards.
                    if (length < 0)
                    {
                        ZoomFigureCommand zoomCommand = new ZoomFigureCommand(m_Design.Presentor.View, item.Value, 5.0d);
                        zoomCommand.Run();
                        m_Design.Presentor.View.RenderAll(true);
                        XtraMessageBox.Show("분기 길이와 외장재 길이가 맞지 않습니다.", "fenviVo 도면변환");
                    }
                }
                countq--;
                // rotAngle holds the length given to this segment, and it is stored as the
                // assignment's Length.
                TubeAssignment tbAssignment = new TubeAssignment { Alias = Alias, PartId = selTube.Id, Description = selTube.Description, OptionExpression = { Content = TB_OPT }, Width = width, Length = rotAngle, TappingTypeCode = tappingTypeCode, TappingMethodCode = tappingMethodCode, IsBeforeClampping = IsBeforeClampping, NotCombine = false, notRoundDown=notRoundDown };
                // Display parts handed to the tube action, e.g. width 12, "x", 120, the option
                // text and "-TB"; "x" stands in for a plain "*" mark.
                var info2 = new List<string> { width.ToString(), IsBeforeClampping ? "%" : "x", rotAngle.ToString(), TB_OPT, tappingTypeCode == "" ? "" : "-" + tappingTypeCode + tappingMethodCode, "" };
                IList<TubeAssignment> tubeAssignments = m_Design.Document.PartAssignments.GetItems<TubeAssignment>();
                // The name number comes from the tube assignments already in the document plus
                // one.
                int count = tubeAssignments.Count + 1;
                TubeAssignment assignment = new TubeAssignment(tbAssignment) { Id = ObjectId.GenerateNewId().ToString(), Name = "Tube_" + count };
                
                // Each segment gets its own clipFigure.Copy() rather than the shared compound
                // figure.
                PartAdditionInfo pai = new PartAdditionInfo { OwnerId = item.Key, AssignmentItem = assignment, AssignmentFigure = clipFigure.Copy() };
                var nodeSeg = AppHelper.GetLineSegment(item.Value);
                // The tube symbol is placed at the rotation angle of the segment's line, worked
                // out from the segment figure.
                var degree = AppHelper.GetRotationAngleOnSegment(nodeSeg);
                PartAdditionOnTube<Segment> action = new PartAdditionOnTube<Segment>(m_Design, pai, info2, item.Value, degree, selTubeLinetype, new PointD());
                ca.AddCompositeAction(action);
                // Only blocks with a group number are recorded in groupTubMap, as
                // "TUBE,<group>,<assignment id>" under the new assignment id.
                if (string.IsNullOrEmpty(T_GROUPNO)) continue;
                groupTubMap.Add(assignment.Id, "TUBE," + T_GROUPNO + "," + assignment.Id);
            }
            // All collected tube additions run together here, after every segment has been
            // handled.
            ca.Execute();
        }

        /// <summary>
        /// Looks at every one-to-one relation whose parent is the segment and finds its figure in
        /// the Others layer. For figures with category -9973 it reads the tube assignment named by
        /// the figure's UniqueName. It returns true on the first one whose alias, option text and
        /// width all equal the given values; width is compared exactly as a double.
        /// </summary>
        private static bool sameTubeOnSegment(string segmentId, string tbAlias, string tb_opt, double tbWidth)
        {
            IDictionary<string, IOneToOneRelation> relations = m_Design.RelationContainer.OneToOneRelations;
            IFigure parentFigure = AppHelper.GetLayer(m_Design, HarnessLayerType.Segment).FindFigure(segmentId);
            var relDic = relations.Where(o => o.Value.ParentRelationId.Equals(segmentId));
            IFigure opFigure;
            TubeAssignment opAssignment;
            foreach (KeyValuePair<string, IOneToOneRelation> rel in relDic)
            {
                opFigure = AppHelper.GetLayer(m_Design, HarnessLayerType.Others).FindFigure(rel.Key);
                if (opFigure != null)
                {
                    if (opFigure.Category == -9973)
                    {
                        opAssignment = m_Design.Document.PartAssignments.FindItem<TubeAssignment>(opFigure.UniqueName);
                        if (!opAssignment.Alias.Equals(tbAlias))
                            continue;
                        if (!opAssignment.OptionExpression.Content.Equals(tb_opt))
                            continue;
                        if (!opAssignment.Width.Equals(tbWidth))
                            continue;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps each known tube block name to a fixed alias by exact match. TBVD and TBVS share one
        /// alias, and an unknown name gives "", which convertTubeModel reports as missing tube
        /// data.
        /// </summary>
        private static string getAlias(string tbName)
        {
            if (tbName.Equals("TBC_CL"))
                return "UCOT0B";
            else if (tbName.Equals("TBC_OP"))
                return "UCCOTB";
            else if (tbName.Equals("TBCO_CL"))
                return "UCOT0OFL";
            else if (tbName.Equals("TBCO_OP"))
                return "UCCOTO";
            else if (tbName.Equals("TBCOLC_OP"))
                return "UNCOTB";
            else if (tbName.Equals("TBCOTRN_CL"))
                return "UCOTOT";
            else if (tbName.Equals("TBCOTRN_OP"))
                return "UCCOTT";
            else if (tbName.Equals("TBCR_OP"))
                return "UCOT0R";
            else if (tbName.Equals("TBCY_CL"))
                return "UCOT0Y";
            else if (tbName.Equals("TBCY_OP"))
                return "UCCOTY";
            else if (tbName.Equals("TBH"))
                return "UVOX00";
            else if (tbName.Equals("TBHC_CL"))
                return "UHOT0G";
            else if (tbName.Equals("TBHC_OP"))
                return "UCHOTG";
            else if (tbName.Equals("TBHEV"))
                return "UPJWS0";
            else if (tbName.Equals("TBHTS"))
                return "N02-";
            else if (tbName.Equals("TBRFX_N"))
                return "UPET0B";
            else if (tbName.Equals("TBRFX_X"))
                return "UPETMB";
            else if (tbName.Equals("TBS"))
                return "N03-";
            else if (tbName.Equals("TBS_GT"))
                return "USILIB";
            else if (tbName.Equals("TBSPG"))
                return "N05-";
            else if (tbName.Equals("TBV_CL"))
                return "UPVC0B";
            else if (tbName.Equals("TBV_OP"))
                return "UCPVCB";
            else if (tbName.Equals("TBVD"))
                return "VS";
            else if (tbName.Equals("TBVS"))
                return "VS";
            else if (tbName.Equals("TBVY_CL"))
                return "UPVC0Y";
            else if (tbName.Equals("TBVY_OP"))
                return "UCPVCY";
            else
                return "";
        }

        /// <summary>
        /// Returns the first tube in tubeDB whose alias equals the given alias, or null when there
        /// is none.
        /// </summary>
        private static Tube getSelectTube(string alias)
        {
            var ret = tubeDB.FirstOrDefault(tube => tube.Alias.Equals(alias));

            return ret;
        }

        /// <summary>
        /// Snaps a clip block onto a node, or another figure found by GetFigureInDesignByNodePt,
        /// near its centre, and adds a clip assignment there. The block name decides both its angle
        /// and its razor type.
        /// </summary>
        static void convertClipModel(List<String> blkAtt, string bName, IFigure figure)
        {
            string ETC_OPT = getBlockEntity(blkAtt, "ETC_OPT");
            string CLIP_CODE = getBlockEntity(blkAtt, "CLIP_CODE");
            string ETC_ID = getBlockEntity(blkAtt, "ETC_ID");
            string ETC_QTY = getBlockEntity(blkAtt, "ETC_QTY");
            string ETC_SEC = getBlockEntity(blkAtt, "ETC_SEC");

            PointD clipPt = GetClipCenterPoint(figure);
            // The block centre is multiplied by dRat to reach design coordinates before the
            // search, which uses a gap of 0.2.
            PointD newPt = new PointD(clipPt.X * dRat, clipPt.Y * dRat);
            double gap = 0.2;
            IFigure targetFigure = GetFigureInDesignByNodePt(m_Design, newPt, gap, true);
            if (targetFigure == null)
            {
                ZoomFigureCommand zoomCommand = new ZoomFigureCommand(m_Design.Presentor.View, figure, 5.0d);
                zoomCommand.Run();
                m_Design.Presentor.View.RenderAll(true);
                // The message shows the unscaled block coordinates rounded to two decimals, so
                // they can be found in the source drawing.
                XtraMessageBox.Show("클립을 연결할 노드점을 찾지 못했습니다.\n 도면위치 : X=" + Math.Round(clipPt.X, 2) + " Y=" + Math.Round(clipPt.Y, 2) + "\n AutoCAD 도면에서 확인 바랍니다.");
                return;
            }
            double orgAngle = getOrgAngle(bName);
            string clipType = getRazor(bName);

            // The symbol manager is matched by Name against the razor type, so each razor type
            // needs a manager of that name.
            HarnessDesignSymbolManager bsymbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals(clipType));
            HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(bsymbolmanager.SymbolId));
            
            IFigureContainer continaer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
            
            List<IFigure> copyFigures = new List<IFigure>(continaer.DefaultFigures);

            CompoundFigure clipFigure = new CompoundFigure(copyFigures);
            // The new clip figure takes the source block's UniqueName.
            clipFigure.UniqueName = figure.UniqueName;

            ClipAssignment CAssignment = new ClipAssignment { Category = -9997, ClipCode = CLIP_CODE, PartNumber = ETC_ID, InternalNumber=ETC_ID, RazorType = clipType, OptionExpression = { Content = ETC_OPT }, Section = ETC_SEC };
            PartAdditionInfo pai = new PartAdditionInfo { OwnerId = targetFigure.UniqueName, AssignmentItem = CAssignment, AssignmentFigure = clipFigure };

            // The symbol's clip centre is moved onto the owner's placement point first. Scaling by
            // 3 and rotating are then both done about that point, so the clip centre stays on the
            // node.
            PointD ptO = GetClipCenterPoint(pai.AssignmentFigure);
            PointD ptN = GetPlacementPoint(m_Design, pai);
            Vector2D vector = new Vector2D(ptN.X - ptO.X, ptN.Y - ptO.Y);


            pai.AssignmentFigure.Move(vector);

            IFigure mFigure=    pai.AssignmentFigure.ScaleAt(3, ptN);
            // For example, SW_CLIP23 is turned 90 degrees and uses the SECTION_CLIP symbol.
            IFigure nFigure= mFigure.RotateAt(orgAngle, ptN);

            pai.AssignmentFigure = nFigure;

            PartAdditionOnClip<Node> action = new PartAdditionOnClip<Node>(m_Design, pai, targetFigure, orgAngle, new PointD());
            action.Execute();
        }

        /// <summary>
        /// Names in each listed group give 0, 90, 180 or 270 degrees; any other name gives 0.
        /// </summary>
        private static double getOrgAngle(string bName)
        {
            if (bName.Equals("SW_CLIP00") || bName.Equals("SW_CLIP40") || bName.Equals("SW_CLIP02") || bName.Equals("SW_CLIP41") || bName.Equals("SW_CLIP42"))
            {
                return 0;
            }
            else if (bName.Equals("SW_CLIP20") || bName.Equals("SW_CLIP04") || bName.Equals("SW_CLIP24") || bName.Equals("SW_CLIP23"))
            {
                return 90;
            }
            else if (bName.Equals("SW_CLIP30") || bName.Equals("SW_CLIP01") || bName.Equals("SW_CLIP32") || bName.Equals("SW_CLIP31"))
            {
                return 180;
            }
            else if (bName.Equals("SW_CLIP10") || bName.Equals("SW_CLIP05") || bName.Equals("SW_CLIP13") || bName.Equals("SW_CLIP14"))
            {
                return 270;
            }
            else
                return 0;
        }

        /// <summary>
        /// Each listed group of four names gives one razor type, and any other name falls back to
        /// "B_CABLE".
        /// </summary>
        private static string getRazor(string bName)
        {
            if (bName.Equals("SW_CLIP02") || bName.Equals("SW_CLIP05") || bName.Equals("SW_CLIP01") || bName.Equals("SW_CLIP04"))
            {
                return "B_CABLE_SECTION";
            }
            else if (bName.Equals("SW_CLIP10") || bName.Equals("SW_CLIP20") || bName.Equals("SW_CLIP30") || bName.Equals("SW_CLIP40"))
            {
                return "CLIP";
            }
            else if (bName.Equals("SW_CLIP42") || bName.Equals("SW_CLIP23") || bName.Equals("SW_CLIP31") || bName.Equals("SW_CLIP14"))
            {
                return "SECTION_CLIP";
            }
            else if (bName.Equals("SW_CLIP41") || bName.Equals("SW_CLIP24") || bName.Equals("SW_CLIP32") || bName.Equals("SW_CLIP13"))
            {
                return "SECTION_CLIP_B";
            }
            else
                return "B_CABLE";
        }

        /// <summary>
        /// For a compound figure, the centre of its first direct ICircle child is used. If there is
        /// none, or the figure is not compound, the fit box centre is used.
        /// </summary>
        private static PointD GetClipCenterPoint(IFigure clipFigure)
        {
            CompoundFigure compoundFigure = clipFigure as CompoundFigure;
            if (compoundFigure == null)
                return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);

            foreach (ICircle circle in compoundFigure.Figures.OfType<ICircle>())
            {
                return new PointD(circle.CenterX, circle.CenterY);
            }

            return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);
        }

        /// <summary>
        /// Finds the owner in the Node layer and uses the circle centre when it is a circle,
        /// otherwise its fit box centre.
        /// </summary>
        private static PointD GetPlacementPoint(IHarnessDesign design, PartAdditionInfo pai)
        {
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            IFigure foundFigure = layer.FindFigure(pai.OwnerId);
            ICircle circle = foundFigure as ICircle;
            return circle != null ? new PointD(circle.CenterX, circle.CenterY) : new PointD(foundFigure.FitBox.CenterX, foundFigure.FitBox.CenterY);
        }

        /// <summary>
        /// Creates an etc assignment from a block. The owner is found near the block point in
        /// blockPointMap, when that map has the block, and the relation and fixing steps run only
        /// when an owner was found.
        /// </summary>
        static void convertETCModel(List<string> blkAtt, string bName, IFigure figure)
        {
            string ETC_OPT = getBlockEntity(blkAtt, "ETC_OPT");
            string ETC_ID = getBlockEntity(blkAtt, "ETC_ID");
            string ETC_QTY = getBlockEntity(blkAtt, "ETC_QTY");
            EtcAssignment etcAssignment = new EtcAssignment
            {
                Category = -9974,
                PartNumber = ETC_ID,
                InternalNumber = ETC_ID,
                Unit = string.IsNullOrEmpty(ETC_ID) ? "" : "EA",
                Qty = ETC_QTY == "" ? 1d : Convert.ToDouble(ETC_QTY),
                Process = string.IsNullOrEmpty(ETC_ID) ? "" : "A",
                OptionExpression = { Content = ETC_OPT }
            };

            // Stores the block's original fit box in the shared orgFitBox field before the figure
            // is flattened and scaled.
            orgFitBox = figure.FitBox;

            var convertFigures = ConvCompoundFigureToFigureList(figure);
            // The flattened figures are scaled by dRat about the origin, the same design scale
            // used for clip positions.
            IFigure etcFigure = new CompoundFigure(convertFigures).ScaleAt(dRat,new PointD(0,0));
            // The figure's UniqueName is the assignment id, which ties the drawn figure to its
            // assignment.
            etcFigure.UniqueName = etcAssignment.Id;
            etcFigure.Category = -9974;
  
            string id = "";
            if (blockPointMap.ContainsKey(figure.UniqueName))
            {
                PointD ptO = blockPointMap[figure.UniqueName];
                double gap = 0.5;
                // This search uses a wider gap, 0.5, and passes false where the clip search passes
                // true.
                IFigure targetFigure = GetFigureInDesignByNodePt(m_Design, ptO, gap, false);
                if (targetFigure != null)
                {
                    id= targetFigure.UniqueName;
                }
            }
            
            // With no owner found, OwnerId is "" and the item is still created, just without the
            // relation and fixing below.
            PartAdditionInfo pai = new PartAdditionInfo { OwnerId = id, AssignmentItem = etcAssignment, AssignmentFigure = etcFigure };
            EtcCreation action = new EtcCreation(m_Design, pai);
            action.Execute();

            if (!string.IsNullOrEmpty(id))
            {
                var rels = m_Design.RelationContainer;
                // The relation is keyed by the assignment id with the owner as parent, the same
                // shape sameTubeOnSegment reads for tubes.
                var rel = new OneToOneRelation(pai.AssignmentItem.Id) { ParentRelationId = id };
                var ass = new CreateOneToOneRelation(rels, rel);
                ass.Execute();

                BaseItem item = m_Design.Document.Topologies.FindItem(id, 1027);

                AddFixingOnTopologyAction action2 = new AddFixingOnTopologyAction(item as TopologyItem, new AssignmentInfo(pai.AssignmentItem.Id, pai.AssignmentItem.Category, pai.AssignmentItem));
                action2.Execute();
            }
        }

        #region 블록 -> iFigure 변경에 따른 추가 기능
        /// <summary>
        /// Flattens a block into a list of figure copies without the ETC_ID, ETC_OPT and ETC_QTY
        /// attribute texts. A single untagged or non-attribute figure is kept as one copy, and each
        /// child of a compound is passed on with the tag check still on.
        /// </summary>
        private static List<IFigure> ConvCompoundFigureToFigureList(IFigure figure)
        {
            List<IFigure> ret = new List<IFigure>();
            CompoundFigure mc = figure as CompoundFigure;

            if (mc == null)//Compound(BSYMBLOK)가 아니면 한개의 Block
            {
                if (figure.Tag == null || exeptTag(figure.Tag.ToString()))
                {
                    IFigure ss = figure.Copy();
                    ret.Add(ss);
                }
                return ret;
            }

            foreach (IFigure fig in mc.Figures)
            {
                ret.AddRange(FigureListWithOutTag(fig, false));
            }

            return ret;
        }

        /// <summary>
        /// ex says whether the tag check is off. Direct children of the block are checked, while
        /// anything inside a nested compound is called with ex true and is kept whatever its tag.
        /// So an ETC_QTY text at the top level is dropped, but one inside a nested compound stays.
        /// </summary>
        private static List<IFigure> FigureListWithOutTag(IFigure figure, bool ex)
        {
            List<IFigure> ret = new List<IFigure>();
            CompoundFigure mc = figure as CompoundFigure;
            if (mc == null)
            {
                IFigure copy = figure.Copy();
                if (ex || (!ex && (figure.Tag==null || exeptTag(figure.Tag.ToString()))))
                {
                    ret.Add(copy);
                }
                return ret;
            }

            foreach (IFigure fig in mc.Figures)
            {
                ret.AddRange(FigureListWithOutTag(fig, true));
            }
            return ret;
        }

        /// <summary>
        /// Returns false for the three attribute tags and true for any other tag, so true means the
        /// figure is kept.
        /// </summary>
        private static bool exeptTag(string TagString)
        {
            if (TagString.Equals("ETC_ID")) return false;
            if (TagString.Equals("ETC_OPT")) return false;
            if (TagString.Equals("ETC_QTY")) return false;

            return true;
        }
        #endregion
    }
}
