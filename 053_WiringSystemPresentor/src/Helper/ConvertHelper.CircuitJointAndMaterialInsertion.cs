/*
 * Turns converted drawing data into harness design items: circuit references drawn as text above
 * cavity figures, strip split joints placed on segments between two linked nodes, extra parts with
 * their figures, and one saved grouping record per design. The methods share the class's static
 * fields rather than passing data: circuitMap, cavityAddLengthMap, jointMap, wireList,
 * blockPointMap, ptnMaterialList, the group maps, orgFitBox, dRat, m_user and the design m_Design.
 * createJointMap must fill jointMap for a block handle before jointInsertion can place that joint.
 * GetConnAddLength builds a connector-to-pin-to-length map from two DBF tables; this map has the
 * same nested shape that circuitInsertion reads from cavityAddLengthMap.
 */
using WiringSystem.Model;
using DevExpress.XtraEditors;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.IO;

using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;

using Microsoft.WindowsAPICodePack.Dialogs;

using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.SingleAction;
// using WiringSystem.Presentor.Task; (no file declares this namespace)
using WiringSystem.Presentor.Symbol;
using WiringSystem.Presentor.Util;
// using WiringSystem.Presentor.View; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        #region Common

        /// <summary>
        /// Returns "" for a null or empty list. With exactly one cavity, idx is ignored and that
        /// cavity's Id is returned, so every index maps to it. With two or more cavities, idx
        /// indexes the list directly.
        /// </summary>
        private static string GetCavityPartId(int idx ,IList<Cavity> cavities)
        {
            if (cavities == null) return "";
            if (cavities.Count == 0) return "";
            if (cavities.Count == 1) return cavities[0].Id;
            return cavities[idx].Id;
        }

        
        /// <summary>
        /// Scans every cavity without stopping early, so when several cavities hold an info with
        /// this name, the index of the last one wins. For example, matches at indexes 0 and 2
        /// return 2. When nothing matches it returns 9999, not -1, so callers must test for that
        /// value.
        /// </summary>
        private static int FindIndexCavityName(string cavityName, IList<Cavity> cavities)
        {
            int cavityConvertIndex = 0;
            bool isExistance = false;
            for (int i = 0; i < cavities.Count; i++)
            {
                List<CavityInfo> cavityInfos = cavities[i].CavityInfos;
                // Equals here is an ordinal, case-sensitive comparison, so "a1" and "A1" are
                // different cavity names.
                if (!cavityInfos.Any<CavityInfo>(cavityInfo => cavityInfo.Name.Equals(cavityName))) continue;
                cavityConvertIndex = i;
                isExistance = true;
            }
            if (isExistance) return cavityConvertIndex;
            return 9999;
        }

        /// <summary>
        /// Picks one stroke color by priority and applies it to every figure in the list. isVir
        /// wins and gives red. Otherwise bCrimp gives RGB(0,176,80). Otherwise an IntNumber
        /// containing '[' gives RGB(155,194,230), and anything else gives blue. IntNumber is only
        /// read when both flags are false.
        /// </summary>
        private static void changeFigureColor(List<IFigure> _Figures, bool isVir, bool bCrimp, string IntNumber)
        {
            var figColor = isVir ? System.Drawing.Color.Red : (bCrimp ? System.Drawing.Color.FromArgb(0, 176, 80) : (IntNumber.Contains("[") ? System.Drawing.Color.FromArgb(155, 194, 230) : System.Drawing.Color.Blue));
            foreach (IFigure fig in _Figures)
            {
                fig.StrokeColor = figColor;
            }
        }
        #endregion Common

        #region Connection

        /// <summary>
        /// For each connector assignment whose Numbering text is a key in circuitMap, and for each
        /// of its cavities named under that key, a new CircuitReference is built for every mapped
        /// circuit and queued as a CircuitAddition keyed by the new Id. All additions then run
        /// together as one collected composite action, and the view is redrawn once at the end.
        /// </summary>
        private static void circuitInsertion()
        {
            IList<ConnectorAssignment> connAssignmentModels = m_Design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            Dictionary<string, CircuitAddition> addCircuitRefActions = new Dictionary<string, CircuitAddition>();
            ILayer annotationLayer = AppHelper.GetLayer(m_Design, HarnessLayerType.Annotation);
            CollectedCompositeAction collectedAction = new CollectedCompositeAction(m_Design);

            foreach (ConnectorAssignment connAssignmentModel in connAssignmentModels)
            {
                //Numbering 
                string SysCh = (connAssignmentModel.Numbering).ToString();
                // circuitMap is keyed first by connector Numbering and then by cavity name;
                // connectors missing from it get no circuits.
                if (!circuitMap.ContainsKey(SysCh)) continue;

                Dictionary<string, CavityAssignment> cavityAssignments = FindHelper.GetCavityModelMapByConnectorModel(m_Design, connAssignmentModel);
                foreach (CavityAssignment cavityModel in cavityAssignments.Values)
                {
                    string cavityName = cavityModel.Name;
                    if (!circuitMap[SysCh].ContainsKey(cavityName)) continue;

                    // A cavity with no figure on the annotation layer is skipped, because
                    // CreateCircuitFigure positions the text from that figure's FitBox.
                    IFigure cavityFigure = annotationLayer.FindFigure(cavityModel.Id);
                    if (cavityFigure == null)
                    {
                        //?? Cavity Figure는 Designer에서 작성된 도면이어야 정상적으로 figure 추출이 가능해 보임
                        continue;   
                    }
                    // The extra length is looked up by the connector's InternalNumber and then by
                    // cavity name, and defaults to 0. It is added to each circuit's
                    // AdjustmentLength; for example, 20 plus 5 gives 25.
                    int addLength = 0;
                    if (cavityAddLengthMap.ContainsKey(connAssignmentModel.InternalNumber))
                        if (cavityAddLengthMap[connAssignmentModel.InternalNumber].ContainsKey(cavityName))
                            addLength = cavityAddLengthMap[connAssignmentModel.InternalNumber][cavityName];

                    //반복해서 회로명 만들기!!
                    List<CircuitReference> circuitList = circuitMap[SysCh][cavityName];

                    // addCnt runs 1..n over the cavity's circuits and total is n, so
                    // CreateCircuitFigure can give each circuit its own row.
                    int addCnt = 0;
                    foreach (CircuitReference cro in circuitList)
                    {
                        // A new reference is built rather than reusing cro, so each placement gets
                        // its own Id. GroupNo is cleared, and the other values are taken from the
                        // mapped circuit.
                        CircuitReference cirM = new CircuitReference()
                        {
                            Category = (int)ItemCategory.CircuitReference,
                            CircuitName = cro.CircuitName,  
                            OptionExpression = { Content = cro.OptionExpression.Content },
                            Materials = cro.Materials,
                            AdjustmentLength = cro.AdjustmentLength + addLength,  //외경치수 추가
                            StripLength = cro.StripLength,
                            PlateMaterial = cro.PlateMaterial,
                            PlateMaterialByConnector = cro.PlateMaterialByConnector,
                            GroupNo = ""
                        };
                        addCnt += 1;
                        createCircuitModel(addCircuitRefActions, cirM, cavityModel, addCnt, circuitList.Count);
                    }
                }
            }

            //add circuit action to composite
            collectedAction.AddCompositeActions(addCircuitRefActions.Values);

            //execute
            collectedAction.Execute();
            // Rendering happens after Execute so the newly added circuit figures appear.
            m_Design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Creates the circuit text figure, ties it to the reference by setting UniqueName to
        /// cirM.Id, and queues a CircuitAddition owned by the cavity. The action is only queued
        /// here; it runs later in circuitInsertion. Dictionary.Add throws if the same Id is queued
        /// twice.
        /// </summary>
        private static void createCircuitModel(Dictionary<string, CircuitAddition> addCircuitRefActions, CircuitReference cirM,
            CavityAssignment cavityModel, int addCnt, int total) 
        {
            // 캐비티 Figure를 찾음
            TextFigure figCircuit = CreateCircuitFigure(cirM.CircuitName, m_Design, cavityModel, total, addCnt);
            figCircuit.UniqueName = cirM.Id;
            PartAdditionInfo addInfo = new PartAdditionInfo
            {
                OwnerId = cavityModel.Id,   
                AssignmentItem = cirM,
                AssignmentFigure = figCircuit
            };
            addCircuitRefActions.Add(cirM.Id, new CircuitAddition(m_Design, addInfo, cavityModel));
        }

        /// <summary>
        /// The first row's y-value depends on how many circuits share the cavity. With minTerm 6.5
        /// it is Top−13 for one circuit, Top−9.75 for two, and Top−6.5 for three or more. Each
        /// later row is another 6.5 lower, plus 1. For example, Top 100 with two circuits gives y
        /// 91.25 for the first and 84.75 for the second.
        /// </summary>
        private static TextFigure CreateCircuitFigure(string circuitName, IHarnessDesign design, CavityAssignment cavityModel, int total, int cirCnt)
        {

            ILayer annotationLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            // This expects the cavity figure to exist; circuitInsertion skips cavities without one
            // before calling here.
            IFigure cavityFigure = annotationLayer.FindFigure(cavityModel.Id);
            double cirTopPlus;
            var minTerm = 6.5;
            switch (total)
            {
                case 1:
                    cirTopPlus = cavityFigure.FitBox.Top - minTerm - minTerm;
                    break;
                case 2:
                    cirTopPlus = cavityFigure.FitBox.Top - minTerm - (minTerm / 2);
                    break;
                default :
                    cirTopPlus = cavityFigure.FitBox.Top - minTerm;
                    break;
            }

            PointD textPoint = new PointD(cavityFigure.FitBox.Left, cirTopPlus - minTerm * (cirCnt - 1) + 1);
            TextFigure outTextFigure = AnnoTextCreator.CircuitName(design, textPoint, circuitName);

            // 캐비티상단에 붙을 수 있게 Move
            // 가로 중앙 정렬
            Vector2D move = new Vector2D(cavityFigure.FitBox.Left - outTextFigure.FitBox.CenterX + 7, outTextFigure.FitBox.Bottom - outTextFigure.FitBox.Bottom);
            outTextFigure.Move(move);

            return outTextFigure;
        }
        #endregion Connection

        #region Joint

        /// <summary>
        /// Reads a joint block's attributes by tag name through getBlockEntity. It turns the
        /// '/'-separated J_OTH options into one shrink tube code plus extra materials, collects up
        /// to twelve left and twelve right circuit names, and stores the result in jointMap under
        /// the block handle. A repeated handle makes Add throw.
        /// </summary>
        private static void createJointMap(List<string> blkAtt, string handle)
        {
            string stJntNo = getBlockEntity(blkAtt, "J_NO");
            string stOptionText = getBlockEntity(blkAtt, "J_OPT");
            string[] jntOptions = getBlockEntity(blkAtt, "J_OTH").Split('/');
            string lenLJnt = getBlockEntity(blkAtt, "J_L_LEN");
            string lenRJnt = getBlockEntity(blkAtt, "J_R_LEN");
            // Only the exact CLS value "USM" marks the joint as ultrasonic melting.
            bool bMelt = getBlockEntity(blkAtt, "CLS").Equals("USM");
            string stMNW = getBlockEntity(blkAtt, "M_1");
            string stLNK = getBlockEntity(blkAtt, "J_LINK");
            string stLNK2 = getBlockEntity(blkAtt, "J_LINK2");

            string stSTS = "";
            List<string> lstMats = new List<string>();

            // Each token is processed in order. Known tokens always overwrite stSTS, and an empty
            // token sets it to NONE. An unknown token becomes stSTS only if stSTS is still empty;
            // otherwise it is added to the material list. So "TUBE/ABC" gives HMT plus material
            // ABC, while "ABC/TUBE" ends as HMT with no materials.
            foreach (string jntOption in jntOptions)
            {
                // '%' characters are removed before matching, so "%TUBE%" is treated like "TUBE".
                string stOpt = jntOption.Replace("%", "");
                switch (stOpt)
                {
                    case "":
                        stSTS = "NONE";
                        break;
                    case "TUBE":
                        stSTS = "HMT";
                        break;
                    case "TUB1":
                        stSTS = "HMTH";
                        break;
                    case "TUB2":
                        stSTS = "HMT(W)";
                        break;
                    case "TUB3":
                        stSTS = "HSC";
                        break;
                    case "TUB4":
                        stSTS = "HMT(R)";
                        break;
                    case "TUBS":
                        stSTS = "SHMT";
                        break;
                    default:
                        if (string.IsNullOrEmpty(stSTS))
                        {
                            stSTS = stOpt;
                        }
                        //스플릿조인트옵션에 추가
                        else
                        {
                            lstMats.Add(stOpt);
                        }
                        break;
                }
            }

            // Convert.ToInt32 throws a FormatException when J_L_LEN or J_R_LEN is not integer
            // text, and that includes the empty string.
            StripSplitJointAssignment jointInfo = new StripSplitJointAssignment()
            {
                IsUltraSonicMelting = bMelt,
                Name = stJntNo,
                MainCircuit = stMNW,
                LeftJointInfo =
                {
                    Length = new NumericalValue(Convert.ToInt32(lenLJnt)),
                    HeadNodeId = stLNK 
                },
                RightJointInfo =
                {
                    Length = new NumericalValue(Convert.ToInt32(lenRJnt)),
                    HeadNodeId = stLNK2
                },

                OptionExpression = new OptionExpression()
                {
                    Content = stOptionText
                },
                ShrinkTubeCode = stSTS,
                MaterialList = lstMats
            };
            // Tags L_1 to L_12 are read (i < 13), and empty values are skipped; the loop below
            // does the same for R_1 to R_12.
            for (int i = 1; i < 13; i++)
            {
                string stLCir = getBlockEntity(blkAtt, "L_" + i.ToString());
                if (string.IsNullOrEmpty(stLCir)) continue;
                jointInfo.LeftJointInfo.CircuitNames.Add(stLCir);
            }
            for (int i = 1; i < 13; i++)
            {
                string stRCir = getBlockEntity(blkAtt, "R_" + i.ToString());
                if (string.IsNullOrEmpty(stRCir)) continue;
                jointInfo.RightJointInfo.CircuitNames.Add(stRCir);
            }
            jointMap.Add(handle, jointInfo);

        }

        /// <summary>
        /// For each parsed joint, the left and right circuit names are turned into circuit
        /// references. The joint is placed only if some segment has both its start and end node
        /// among the two head nodes. A CenterStripJointSymbol is then built at the block point, or
        /// at the center of a nearby segment figure, and CenterStripJointCreator executes on the
        /// nearest line segment. Joints that fail the link check show a message and are skipped,
        /// and the loop continues with the rest.
        /// </summary>
        private static void jointInsertion()
        {
            // joint 를 우선적으로 삽입한다.
            foreach (KeyValuePair<string, StripSplitJointAssignment> jointInfo in jointMap)
            {
                string handle = jointInfo.Key;
                StripSplitJointAssignment jointModel = jointInfo.Value;

                // joint con't to node
                // 좌 우 CircuitName 합치자.
                List<string> allCircuitName = new List<string>();
                allCircuitName.AddRange( jointModel.LeftJointInfo.CircuitNames);
                allCircuitName.AddRange(jointModel.RightJointInfo.CircuitNames);
                List<CircuitReference> jointCirReferences = new List<CircuitReference>();

                foreach (string circuitName in allCircuitName)
                {
                    if (string.IsNullOrEmpty(circuitName)) continue;
                    
                    string option = "";
                    // Only the first wireList entry with a matching WireName gives the option
                    // text; with no match the option stays "".
                    foreach (WireList cirData in wireList.Where(cirData => cirData.WireName.Equals(circuitName)))
                    {
                        option = cirData.OptionExpression;
                        break;
                    }
                    //조인트연결 시에 회로명이 있는 회로는 리스트 추가
                    CircuitReference cirRef = new CircuitReference(circuitName, new OptionExpression())
                    {
                        OptionExpression = { Content = option}
                    };
                    jointCirReferences.Add(cirRef);
                }


                Node leftNode = m_Design.Document.Topologies.FindItem<Node>(jointModel.LeftJointInfo.HeadNodeId);
                Node rightNode = m_Design.Document.Topologies.FindItem<Node>(jointModel.RightJointInfo.HeadNodeId);
                Dictionary<string, Node> nodeModelMap = new Dictionary<string, Node>
                {
                    {jointModel.LeftJointInfo.HeadNodeId,leftNode},
                    {jointModel.RightJointInfo.HeadNodeId,rightNode}
                };

                IEnumerable<Segment> segments = m_Design.Document.Topologies.GetItems<Segment>();
                // Passes when at least one segment has both its start and end node ids among the
                // two head node ids.
                if (!segments.Any(s => nodeModelMap.ContainsKey(s.StartNodeId) && nodeModelMap.ContainsKey(s.EndNodeId)))
                {
                    // The message names the joint number; this joint is not converted, and the
                    // loop moves on to the next one.
                    XtraMessageBox.Show("조인트 링크연결이 잘못되었습니다. - 자동변환 불가 - \n조인트 재연결 후 변환하거나 수동입력 하세요. \n\n조인트번호 : " + jointModel.Name);
                    continue;
                }
                // The new model takes over the parsed joint's left and right info objects and its
                // option expression as they are.
                StripSplitJointAssignment newModel = new StripSplitJointAssignment()
                {
                    MainCircuit = jointModel.MainCircuit, 
                    IsUltraSonicMelting = jointModel.IsUltraSonicMelting,
                    Name = jointModel.Name,
                    OptionExpression = jointModel.OptionExpression, 
                    ShrinkTubeCode = jointModel.ShrinkTubeCode,   
                    MaterialList = jointModel.MaterialList,
                    LeftJointInfo = jointModel.LeftJointInfo,
                    RightJointInfo = jointModel.RightJointInfo
                };
                // First() takes whichever entry the map yields first, and that segment figure
                // becomes the joint's owner and placement target.
                Dictionary<string, IFigure> segmentFigureMap = FindHelper.GetNearSegmentFigureMapByNodeModelMap(m_Design, nodeModelMap); //Other인것 Select
                IFigure targetSegment = segmentFigureMap.First().Value;
                // The joint uses the block's insert point when blockPointMap has this handle;
                // otherwise it uses the center of the chosen segment figure's FitBox.
                PointD nearPoint = blockPointMap.ContainsKey(handle) ? blockPointMap[handle] : new PointD(targetSegment.FitBox.CenterX, targetSegment.FitBox.CenterY);
                 ILineSegment lineSegment = AppHelper.GetLineSegmentNearPoint(targetSegment, nearPoint);
                PointD gridStep = new PointD(m_Design.SheetInformation.GridStepX, m_Design.SheetInformation.GridStepY);

                //joint 심볼의 크기정보는 제일 앞쪽의 CenterStripJointSymbol를 참고하기 바람.
                CenterStripJointSymbol symbol = new CenterStripJointSymbol(new SymbolCreationInfo(nearPoint, gridStep, Direction.Down));
                PartAdditionInfo addInfo = new PartAdditionInfo(targetSegment.UniqueName, newModel, null);
                CenterStripJointCreator<Segment> csJointCreator = new CenterStripJointCreator<Segment>(m_Design, addInfo, symbol, jointCirReferences, lineSegment, nearPoint);
                csJointCreator.Execute();
                
            }
        }
        #endregion Joint

        #region Etc
        //가변표준기호   B:70.00
        private static void ptnMaterialInsertion()
        {
            IFigure figure = m_Design.Presentor.FigureContainer.FindFigure("TemplateFigure");
            if (figure == null) return;
            PointD movePnt = new PointD(figure.FitBox.Left, figure.FitBox.Bottom);
            double height = figure.FitBox.Height;
            double moveHeight = 3;
            // ptnMaterialList -> MY20AL|0.01MY0925|0.2|MY0515HB|0.52 
            foreach (string materialTxt in ptnMaterialList)
            {
                string[] tempArr = materialTxt.Split('|');
                string optStr = tempArr[0];   //"27462-SEA 62~~34433"; 
                string mat_i = "";  //insulator partno
                double mat_q = 0;   //insulator qty
                string mat_h = "";  //hook part no
                double mat_p = 0;   //hook qty

                for (int i = 0; i < tempArr.Count(); i++)
                {
                    if (i == 0) optStr = tempArr[i];
                    if (i == 1) mat_i = tempArr[i];
                    if (i == 2) mat_q = Convert.ToDouble(tempArr[i]);
                    if (i == 3) mat_h = tempArr[i];
                    if (i == 4) mat_p = Convert.ToDouble(tempArr[i]);
                }
                var tempHeight = addPtnMat(mat_i, mat_q, optStr, movePnt, moveHeight);
                moveHeight += tempHeight + 10;
                var tempHeight2 = addPtnMat(mat_h, mat_p, optStr, movePnt, moveHeight);
                moveHeight += tempHeight2 + 10;
                
            }
        }

        /// <summary>
        /// Returns 0 and creates nothing when the part number is empty or the quantity is 0.
        /// Otherwise it builds an EA-unit EtcAssignment and wraps a size-10 text of the part number
        /// in a CompoundFigure named by the assignment Id. It then moves the figure so its left
        /// edge is at movePnt.X and its top is at movePnt.Y − moveHeight, and executes an
        /// EtcCreation with no owner. The return value is the placed figure's height, which the
        /// caller uses to stack the next figure.
        /// </summary>
        private static double addPtnMat(string mat_i, double mat_q, string optStr, PointD movePnt,double moveHeight)
        {

            if (string.IsNullOrEmpty(mat_i) || mat_q == 0.0)
                return 0f;
            var outHeight = 0d;
            EtcAssignment etcModelMat = new EtcAssignment()
            {
                Category = (int)ItemCategory.EtcAssignment,
                PartNumber = mat_i,
                InternalNumber = mat_i,
                Unit = "EA",
                Name = "",
                Qty = mat_q,
                OptionExpression = { Content = optStr }
            };

            PointD pt = new PointD(0, 0);
            TextFigure basetext = new TextFigure(mat_i, pt, 10);

            basetext.FillColor = System.Drawing.Color.White;
            // Text bounds are measured through the view handler before the compound is built, so
            // the FitBox used for the move has real size.
            FigureItemUtil.SetTextBoundBoxes(basetext, m_Design.Presentor.View.ViewHandler);
            var figList = new List<IFigure>();
            figList.Add(basetext);
            CompoundFigure compoundTextFigure = new CompoundFigure(new List<IFigure>(figList))
            {
                UniqueName = etcModelMat.Id,
                Category = etcModelMat.Category
            };

            IFigure resultFigure = compoundTextFigure;
            // The y part works out to new Top = movePnt.Y − moveHeight, whatever the text's
            // starting position was.
            Vector2D dnFromPoint = new Vector2D(movePnt.X - resultFigure.FitBox.Left, movePnt.Y - (resultFigure.FitBox.Top + moveHeight));
            resultFigure.Move(dnFromPoint);
            resultFigure.SetBoundBoxes();
            outHeight = resultFigure.FitBox.Height;

            PartAdditionInfo addInfo = new PartAdditionInfo()
            {
                OwnerId = "",
                AssignmentItem = etcModelMat,
                AssignmentFigure = resultFigure
            };

            EtcCreation etcCreationAction1 = new EtcCreation(m_Design, addInfo);
            etcCreationAction1.Execute();
            return outHeight;
        }

        /// <summary>
        /// Builds two EtcAssignments, from ETC_ID1 and ETC_ID2, sharing one option text and one
        /// link. The base quantity ETC_QTY defaults to 1. Each item's quantity is that base when
        /// its own factor is empty, or else base × factor rounded to 2 places; for example, 2 ×
        /// 0.375 gives 0.75. Both items get the block figure scaled by dRat about the origin. If
        /// ETC_LNK names a node or segment, each item is also given a one-to-one relation and fixed
        /// on that topology item.
        /// </summary>
        private static void convertSOil(List<string> blkAtt, IFigure figure)
        {
            //insulator 
            string stoPt = getBlockEntity(blkAtt, "ETC_OPT");
            string stQty = getBlockEntity(blkAtt, "ETC_QTY");
            double qty = stQty == "" ? 1 : Convert.ToDouble(stQty);

            string stLnk = getBlockEntity(blkAtt, "ETC_LNK");

            string stId1 = getBlockEntity(blkAtt, "ETC_ID1");
            string stQty1 = getBlockEntity(blkAtt, "ETC_QTY1");
            double qty1 = stQty1 == "" ? qty : Math.Round(qty * Convert.ToDouble(stQty1),2);

            string stId2 = getBlockEntity(blkAtt, "ETC_ID2");
            string stQty2 = getBlockEntity(blkAtt, "ETC_QTY2");
            double qty2 = stQty2 == "" ? qty : Math.Round(qty * Convert.ToDouble(stQty2), 2);

            // An empty ID1 still creates an item, but with empty Unit and Process.
            EtcAssignment etcModel1 = new EtcAssignment
            {
                Category = (int)ItemCategory.EtcAssignment,
                PartNumber = stId1,
                InternalNumber = stId1,
                Unit = string.IsNullOrEmpty(stId1) ? "" : "EA",
                Qty = qty1,
                Process = string.IsNullOrEmpty(stId1) ? "" : "A",
                OptionExpression = { Content = stoPt }
            };
            // The static orgFitBox is overwritten with this block figure's box before each
            // conversion of the figure.
            orgFitBox = figure.FitBox;
            List<IFigure> figList = ConvCompoundFigureToFigureList(figure);
            IFigure newComFigure = new CompoundFigure(new List<IFigure>(figList)).ScaleAt(dRat, new PointD(0, 0));
            newComFigure.UniqueName = etcModel1.Id;
            newComFigure.Category = (int)ItemCategory.EtcAssignment;

            //링크 연결
            IRelationContainer relationContainer = m_Design.RelationContainer;
            // The link id is looked up as a Node first and then as a Segment. If neither is found,
            // stLnk is cleared, so the items get no owner and the relation steps are skipped.
            BaseItem fixedOnItem = (BaseItem)m_Design.Document.Topologies.FindItem<Node>(stLnk) ?? m_Design.Document.Topologies.FindItem<Segment>(stLnk);
            if (fixedOnItem == null) stLnk = "";
            PartAdditionInfo addInfo1 = new PartAdditionInfo()
            {
                OwnerId = stLnk,
                AssignmentItem = etcModel1,
                AssignmentFigure = newComFigure
            };

            EtcCreation etcCreationAction1 = new EtcCreation(m_Design, addInfo1);

            etcCreationAction1.Execute();

            // The relation and the topology fixing run only after EtcCreation has executed for
            // this item.
            if (!string.IsNullOrEmpty(stLnk))
            {
                OneToOneRelation r = new OneToOneRelation(addInfo1.AssignmentItem.Id);
                r.ParentRelationId = stLnk;
                CreateOneToOneRelation createActionRelation = new CreateOneToOneRelation(relationContainer, r);
                createActionRelation.Execute();

                AddFixingOnTopologyAction actionAddFixingOnTopology = new AddFixingOnTopologyAction
                (
                    fixedOnItem as TopologyItem,
                    new AssignmentInfo(addInfo1.AssignmentItem.Id, addInfo1.AssignmentItem.Category, addInfo1.AssignmentItem)
                );
                actionAddFixingOnTopology.Execute();
            }

            // The second item repeats the same steps with ID2, its own quantity and the same link.
            EtcAssignment etcModel2 = new EtcAssignment
            {
                Category = (int)ItemCategory.EtcAssignment,
                PartNumber = stId2,
                InternalNumber = stId2,
                Unit = string.IsNullOrEmpty(stId2) ? "" : "EA",
                Qty = qty2,
                Process = string.IsNullOrEmpty(stId2) ? "" : "A",
                OptionExpression = { Content = stoPt }
            };
            orgFitBox = figure.FitBox;
            List<IFigure> figList2 = ConvCompoundFigureToFigureList(figure);
            IFigure newComFigure2 = new CompoundFigure(new List<IFigure>(figList2)).ScaleAt(dRat, new PointD(0, 0));
            newComFigure2.UniqueName = etcModel2.Id;
            newComFigure2.Category = (int)ItemCategory.EtcAssignment;

            PartAdditionInfo addInfo2 = new PartAdditionInfo()
            {
                OwnerId = stLnk,
                AssignmentItem = etcModel2,
                AssignmentFigure = newComFigure2
            };

            EtcCreation etcCreationAction2 = new EtcCreation(m_Design, addInfo2);

            etcCreationAction2.Execute();

            if (!string.IsNullOrEmpty(stLnk))
            {
                OneToOneRelation r = new OneToOneRelation(addInfo2.AssignmentItem.Id);
                r.ParentRelationId = stLnk;
                CreateOneToOneRelation createActionRelation = new CreateOneToOneRelation(relationContainer, r);
                createActionRelation.Execute();

                AddFixingOnTopologyAction actionAddFixingOnTopology = new AddFixingOnTopologyAction
                (
                    fixedOnItem as TopologyItem,
                    new AssignmentInfo(addInfo2.AssignmentItem.Id, addInfo2.AssignmentItem.Category, addInfo2.AssignmentItem)
                );
                actionAddFixingOnTopology.Execute();
            }
        }


        #endregion Etc

        #region Common

        /// <summary>
        /// Merges the values of groupCirMap, groupConMap and groupTubMap in that order. Every
        /// existing SubGroupingDB record for this design Id is deleted first, and then one new
        /// record is created with the merged list, the current user name and the current time. Each
        /// call therefore replaces the design's grouping record instead of adding another one.
        /// </summary>
        private static void saveGroupData()
        {
            
            //psgroupnumber optstring
            List<string> results = new List<string>();
            results.AddRange(groupCirMap.Values);
            results.AddRange(groupConMap.Values);
            results.AddRange(groupTubMap.Values);

            IList<SubGroupingDbModel> ItemsS = HarnessAppSettings.SubGroupingDB
                .Items<SubGroupingDbModel>(gp => gp.DesignID.Equals(
                    m_Design.Id
                    ));
            foreach (SubGroupingDbModel item in ItemsS)
            {
                HarnessAppSettings.SubGroupingDB.Delete<SubGroupingDbModel>(item.Id);
            }
            SubGroupingDbModel SubGroupingItems = new SubGroupingDbModel()
            {
                DesignID = m_Design.Id,
                SavedDate = DateTime.Now,
                Name = "TalrimexCAD 도면변환",
                Description = "TalrimexCAD 도면변환",
                Info = HarnessProjectHelper.GetDesignInfoByDsnID(m_Design.Id, "/"),
                User = m_user.UserNm,
                Data = results
                
            };
            HarnessAppSettings.SubGroupingDB.Create(SubGroupingItems);
        }

        //IDNO PIN  CAV_NO MIN_DIA MAX_DIA CORE  W_IN  CAV_COL  ID_COL  FUNC  DATE
        private static Dictionary<string, Dictionary<string, int>> GetConnAddLength()
        {

            // The user picks a folder, and cancelling returns null. The result maps connector IDNO
            // to pin text to W_IN, built from dbbox.dbf (per pin) and dbhsg.dbf (per housing).
            var folderDialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                Title = "Select TalrimexCAD MST Folder"
            };

            if (folderDialog.ShowDialog() != CommonFileDialogResult.Ok) return null;
            var retMap = new Dictionary<string, Dictionary<string, int>>();
            DataTable dtHsg = GetDBFData(folderDialog.FileName, "dbhsg.dbf");
            DataTable dtCav = GetDBFData(folderDialog.FileName, "dbbox.dbf");
            var dictCavInfo = new Dictionary<string, Dictionary<string, int>>();
            // IDNO values are trimmed, and rows whose IDNO is "ZZZZZZZZZZ" are skipped. The
            // connector entry is created before the PIN "0" check, so such a connector can end up
            // with an empty pin map. For a repeated pin, the first W_IN is kept.
            foreach (DataRow dr in dtCav.Rows)
            {
                if (dr == null) continue;
                string stCon = dr["IDNO"].ToString().Trim();
                if (stCon == "ZZZZZZZZZZ") continue;

                if (!dictCavInfo.ContainsKey(stCon)) dictCavInfo.Add(stCon, new Dictionary<string, int>());

                string stPin = dr["PIN"].ToString().Trim();
                if (stPin == "0") continue;
                int wSize = Convert.ToInt32(dr["W_IN"].ToString());
                if (!dictCavInfo[stCon].ContainsKey(stPin)) dictCavInfo[stCon].Add(stPin, wSize);
            }
            foreach (DataRow dr in dtHsg.Rows)
            {
                if (dr == null) continue;
                string stCon = dr["IDNO"].ToString().Trim();
                if (stCon == "ZZZZZZZZZZ") continue;

                if (!retMap.ContainsKey(stCon)) retMap.Add(stCon, new Dictionary<string, int>());

                int maxPin = Convert.ToInt32(dr["POLE"].ToString().Trim());


                int wSize = Convert.ToInt32(dr["W_IN"].ToString().Trim());

                // When the housing W_IN is at least 700, pins and values are copied from the dbbox
                // data; a connector missing there keeps an empty map. Otherwise pins 1..POLE all
                // get the housing W_IN. For example, POLE 3 and W_IN 120 give
                // {"1":120,"2":120,"3":120}.
                if (wSize >= 700)
                {
                    if (!dictCavInfo.ContainsKey(stCon)) continue;
                    foreach (KeyValuePair<string, int> danPin in dictCavInfo[stCon])
                    {
                        // When a connector has more than one housing row, pins already present
                        // keep their first value.
                        if (!retMap[stCon].ContainsKey(danPin.Key)) retMap[stCon].Add(danPin.Key, danPin.Value);
                    }
                }
                else
                {
                    for (int i = 1; i <= maxPin; i++)
                    {
                        if (!retMap[stCon].ContainsKey(i.ToString())) retMap[stCon].Add(i.ToString(), wSize);
                    }
                }
                
            }

            return retMap;
        }

        /// <summary>
        /// An empty dataSource returns an empty DataTable, and a missing file returns null.
        /// Otherwise the file is read through DBFHelper, which is disposed afterwards. The path is
        /// joined with a backslash.
        /// </summary>
        private static DataTable GetDBFData(string dataSource, string fileName)
        {

            if (string.IsNullOrEmpty(dataSource)) return new DataTable();
            var fullFileName = dataSource + @"\" + fileName;
            if (!File.Exists(fullFileName)) return null;
            DBFHelper dbfHelper = new DBFHelper(fullFileName);
            DataTable dt = dbfHelper.ReadToDataTable();
            dbfHelper.Dispose();
            
            return dt;




        }
        

        #endregion
    }
}
