/*
 * Builds the drawing figures that label a harness sheet. These are text captions placed relative
 * to connector, cavity, circuit and clip figures, a bind-terminal outline, a circuit-number badge,
 * and symbols loaded from the symbol databases. Every text helper follows the same sequence:
 * create the TextFigure at the origin with a height scaled from the sheet's GridStepX, measure it
 * with SetTextBoundBoxes through the view handler so FitBox is valid, compute a delta vector from
 * the reference figure's FitBox, then Move and colour it. Symbol loaders resolve a symbol-manager
 * record to a symbol record and deserialize its JSON Content into figures. GetLocationList instead
 * reads a stored Revision and reduces its wire list to a sorted set of connector ids.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using MongoRepository;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WiringSystem.Model;
using WiringSystem.Presentor;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Controller.CompositeAction;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Linq;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Rack; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// FBD툴에서 사용하는 Helper 함수
    /// </summary>
    public partial class FBDHelper
    {
        /// <summary>
        /// 바인드 단자 심볼 도형 생성
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="fillColor"></param>
        /// <param name="outlineColor"></param>
        /// <returns></returns>
        private static FillPolylineFigure GetBindTerminalSymbol(PointD center, double radius, Color fillColor, Color outlineColor)
        {
            // The outline is two 0-to-180 degree arcs of the given radius, centred one radius to
            // each side of center and closed by three straight segments, so the result is a single
            // closed shape.
            PointD bindtopleft = new PointD(center.X - radius, center.Y);
            PointD bindtopright = new PointD(center.X + radius, center.Y);
            ArcFigure lefttopArc = new ArcFigure(bindtopleft.X, bindtopleft.Y, radius, 0, 180);
            ArcFigure righttopArc = new ArcFigure(bindtopright.X, bindtopright.Y, radius, 0, 180);

            // The two lower corners sit radius below the inner arc end points (lefttopArc.EndPoint
            // and righttopArc.StartPoint), giving the straight edge that runs between them.
            PointD lefttopArc_rightBottomPoint = new PointD(lefttopArc.EndPoint.X, lefttopArc.EndPoint.Y - radius);
            PointD righttopArc_leftBottomPoint = new PointD(righttopArc.StartPoint.X, righttopArc.StartPoint.Y - radius);

            SegmentFigure lefttopArc_rightbottomseg = new SegmentFigure(lefttopArc.EndPoint, lefttopArc_rightBottomPoint);
            SegmentFigure rightrightseg = new SegmentFigure(lefttopArc_rightBottomPoint, righttopArc_leftBottomPoint);
            SegmentFigure rightleftseg = new SegmentFigure(righttopArc_leftBottomPoint, righttopArc.StartPoint);

            // Array order is traversal order: left arc, down, across, up, right arc.
            // GetPathPolygon walks this chain into one point list, so the entries must stay in
            // this end-to-end order for the path to connect.
            IFigure[] bindf = new IFigure[] { lefttopArc, lefttopArc_rightbottomseg, rightrightseg, rightleftseg, righttopArc };
            List<PointD> polyPointLst = FigureItemUtil.GetPathPolygon(bindf);

            // The points become a filled polyline in fillColor, and the outline colour is applied
            // separately through StrokeColor.
            var bindF = new FillPolylineFigure(polyPointLst.ToArray(), fillColor,true);
            bindF.StrokeColor = outlineColor;
            return bindF;
        }

        /// <summary>
        /// 커넥터 위치 리스트
        /// </summary>
        /// <param name="design"></param>
        /// <returns></returns>
        public static List<MainLinq> GetLocationList(IHarnessDesign design)
        {
            // This list is returned empty when the revision has no wire list.
            var fullList = new List<MainLinq>();

            // The connector list comes from the stored parent Revision in the project repository,
            // not from the figures in the open design.
            var currentreivsion = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(design.ParentRevisionId);
            var wireList = currentreivsion.WireList;
            if (wireList != null)
            {
                // Only wire ends not attached to a joint count. A From end is taken when
                // FromJointId is null or empty, and grouping makes each (connector, manufacturer)
                // pair appear once.
                var fromConnGroup = from wList in wireList
                                    where string.IsNullOrEmpty(wList.FromJointId)
                                    group wList by new { wList.FromConnectorId, wList.FromConn_Manufacturer_ID } into grouping
                                    select new { ConnectorId = grouping.Key.FromConnectorId, ManufacturerId = grouping.Key.FromConn_Manufacturer_ID };

                // To ends are filtered the same way, on ToJointId.
                var toConnGroup = from wList in wireList
                                  where string.IsNullOrEmpty(wList.ToJointId)
                                  group wList by new { wList.ToConnectorId, wList.ToConn_Manufacturer_ID } into grouping
                                  select new { ConnectorId = grouping.Key.ToConnectorId, ManufacturerId = grouping.Key.ToConn_Manufacturer_ID };

                // Union drops pairs found on both ends, because anonymous types compare by value.
                var allList = fromConnGroup.Union(toConnGroup);

                // Regrouping by ConnectorId alone merges a connector that appears with several
                // manufacturer ids. For example, From pairs (C1,M1) and (C1,M3) plus To pair
                // (C2,M2) give three pairs but only two entries, C1 and C2.
                var allGroup = from allConn in allList group allConn by new { allConn.ConnectorId } into allGrouping select new MainLinq() { ConnectorId = allGrouping.Key.ConnectorId };

                // Entries are sorted by ConnectorId with the default culture-aware string
                // comparison.
                fullList = allGroup.OrderBy(m => m.ConnectorId).ToList();
            }

            return fullList;
        }

        /// <summary>
        ///  파일에 저장되어 있는 symbolid로 FigureContainer을 검색
        /// </summary>
        /// <param name="symbolid"></param>
        /// <returns></returns>
        public static IFigureContainer GetFigureContainer(string symbolid)
        {
            // Null is returned whenever either record is missing or the JSON yields nothing.
            IFigureContainer iFigureContainer = null;
            // symbolid is the key of a HarnessDesignSymbolManager record, and that record's
            // SymbolId points at the HarnessSymbol holding the figure JSON.
            var symbolManager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(symbolid);
            if (symbolManager != null)
            {
                var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolManager.SymbolId);
                if (symbol != null)
                {
                    // TypeNameHandling.Objects lets the stored $type names restore the concrete
                    // figure classes behind the IFigureContainer interface, which Json.NET cannot
                    // create from an interface alone.
                    var figurecontainer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
                    if (figurecontainer != null) iFigureContainer = figurecontainer;
                }
            }
            return iFigureContainer;
        }

        /// <summary>
        ///  커넥터 심볼의 상단에 커넥터 번호 TextFigure 추가
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connCompF"></param>
        /// <param name="Tagsting"></param>
        /// <returns></returns>
        public static TextFigure CreateTextFigure(IHarnessDesign design, IFigure connCompF, string Tagsting, string txtName, Color color, double txtHeight,double txtHeight2)
        {
            // Every text helper in this class uses this same fixed font family.
            string fontfamily = "굴림체";
            // Text heights are multiples of the sheet grid step so labels scale with the sheet:
            // GridStepX 10 with txtHeight 0.5 gives a height of 5.
            double gridstepX = design.SheetInformation.GridStepX;
            // 커넥터 심볼 상단에 커넥터 번호 추가
            var connCompText = new TextFigure(txtName, fontfamily, new PointD(0, 0), gridstepX * txtHeight);
            connCompText.Category = HarnessFigureCategory.ConnectorSheetText;
            connCompText.Tag = Tagsting;
            // Bound boxes must be measured with the view's text metrics before FitBox is read
            // below. The text still sits at the origin, so only the box size matters at this
            // point.
            FigureItemUtil.SetTextBoundBoxes(connCompText, design.Presentor.View.ViewHandler);
            // The label is centred horizontally on the connector and its bottom edge is lifted
            // txtHeight2 grid steps above the connector's top. With top 100, GridStepX 10 and
            // txtHeight2 0.2, the text bottom lands at 102.
            Vector2D connCompDeltaVec = new Vector2D(connCompF.FitBox.CenterX - connCompText.FitBox.CenterX,
                                                                    connCompF.FitBox.Top - connCompText.FitBox.Bottom + gridstepX * txtHeight2);
            connCompText.Move(connCompDeltaVec);
            connCompText.FillColor = color;
            return connCompText;
        }

        /// <summary>
        ///  공유 마킹테이프 색상에 맞도록 테이프 내용 변경
        /// </summary>
        /// <param name="design"></param>
        /// <param name="txtName"></param>
        /// <param name="txtHeight"></param>
        /// <returns></returns>
        public static TextFigure CreateMarkingTapeTextFigure(IHarnessDesign design, string txtName, double txtHeight)
        {
            string fontfamily = "굴림체";
            double gridstepX = design.SheetInformation.GridStepX;
            // The colour stays the default Color when no tape keyword matches, and in that case
            // txtName is also kept unchanged.
            var color = new Color();
            // Branches are tested in order with Contains, so the first matching keyword decides
            // both the caption and the colour.
            if (txtName.Contains("BMarkingTape"))
            {
                color = Color.White;
                txtName = "BLOCK TAP'G";
            }
            else if (txtName.Contains("WMarkingTape"))
            {
                color = Color.White;
                txtName = "WHITE TAP'G";
            }
            else if (txtName.Contains("YMarkingTape"))
            {
                // Yellow tape text is drawn white on FBD designs and yellow in every other design
                // category.
                if (design.Category.Equals(DesignCategory.FBD.ToString())) color = Color.White;
                else color = Color.Yellow;
                txtName = "YELLOW TAP'G";
            }
            else if (txtName.Contains("LMarkingTape"))
            {
                color = Color.Blue;
                txtName = "BLUE TAP'G";
            }
            else if (txtName.Contains("GMarkingTape"))
            {
                color = Color.Gray;
                txtName = "GRAY TAP'G";
            }
            else if (txtName.Contains("RMarkingTape"))
            {
                color = Color.Red;
                txtName = "RED TAP'G";
            }

            // Unlike the other helpers, txtHeight is used as the absolute height without GridStepX
            // scaling. The text is left at the origin for the caller to place.
            var Text = new TextFigure(txtName, fontfamily, new PointD(0, 0), txtHeight);
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            Text.FillColor = color;
            Text.FontStyle = FontStyle.Bold;
            return Text;
        }

        /// <summary>
        ///  Cavity " W Cavity 2)" 텍스트 추가
        /// </summary>
        /// <param name="design"></param>
        /// <param name="cavityF"></param>
        /// <returns></returns>
        public static TextFigure CreateCircuitTextFigure(IHarnessDesign design, IFigure cavityF,string txtName,bool toleranceChk, Vector2D vc)
        {
            string fontfamily = "굴림체";
            // The height is 0.25 grid steps. toleranceChk widens the horizontal offset of the
            // default placement by 0.7.
            double txtHeight = 0.25;
            var gridstepX = design.SheetInformation.GridStepX;
            Color color = Color.White;
            double toleranceVal = 0;
            Vector2D connCompDeltaVec = new Vector2D();

            if (toleranceChk) toleranceVal = 0.7;
            var Text = new TextFigure(txtName, fontfamily, new PointD(0, 0), gridstepX * txtHeight) { Category = (int)ItemCategory.CircuitReference };
            Text.Category = -9981;
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
           // The explicit offset vc is used only when both its components are non-zero. A vector
           // with one zero component, such as (3, 0), falls back to the default placement.
           if(vc.X != 0 && vc.Y != 0)
            {
                // The text centre is placed at the cavity centre plus vc, so cavity centre (50,
                // 20) with vc (3, -2) puts the text centre at (53, 18).
                var ncvc = new PointD(vc.X + cavityF.FitBox.CenterX, vc.Y + cavityF.FitBox.CenterY);
                 connCompDeltaVec = new Vector2D(ncvc.X - Text.FitBox.CenterX,
                                                                   ncvc.Y - Text.FitBox.CenterY);// 회로 번호 간격 조정
            }
            else
            {
                 // The default placement puts the text's right edge 0.7 units (1.4 with
                 // toleranceChk) to the right of the cavity's left edge, and its top edge 4.5
                 // units beyond the cavity's bottom edge.
                 connCompDeltaVec = new Vector2D(cavityF.FitBox.Left - Text.FitBox.Right + 0.7 +
                                                                       toleranceVal,
                                                                   cavityF.FitBox.Bottom - Text.FitBox.Top + 4.5);// 회로 번호 간격 조정
            }          
                        
            // The offset chosen above is applied here. The colour is always white, whatever the
            // caller passes.
            Text.Move(connCompDeltaVec);
            Text.FillColor = color;
            return Text;
        }

        /// <summary>
        ///  회로정보의 넘버값에  "숫자 + 점 "이 있는 컬러원 및 텍스트 추가 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitF"></param>
        /// <returns></returns>
        public static IFigure CreateCircuitNumberTextFigure(IHarnessDesign design, IFigure circuitF, string circuitNumber)
        {
            string fontfamily = "굴림체";
            double txtHeight = 0.15;
            var gridstepX = design.SheetInformation.GridStepX;

            var Text = new TextFigure(circuitNumber, fontfamily, new PointD(0, 0), gridstepX * txtHeight) { Category = HarnessFigureCategory.ConnectorSheetText };
            Text.FontStyle = FontStyle.Bold;
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            // The number starts 1 unit right of the circuit figure's right edge, with its top
            // aligned to the circuit's top.
            Vector2D connCompDeltaVec = new Vector2D(circuitF.FitBox.Right - Text.FitBox.Left + 1, circuitF.FitBox.Top - Text.FitBox.Top);
            Text.Move(connCompDeltaVec);
            Text.FillColor = Color.Red;

            // The circle is built after the move so its centre comes from the text's final
            // position. Its radius of 1.2 is in model units and does not follow the grid step.
            var circle = new CircleFigure(new PointD(Text.FitBox.CenterX, Text.FitBox.CenterY), 1.2);
            circle.StrokeColor = Color.Red;
            circle.SetBoundBoxes();

            List<IFigure> figures = new List<IFigure>();
            figures.Add(Text);
            figures.Add(circle);

            // Text and circle are returned as one tagged CompoundFigure so the pair moves and is
            // identified together.
            var numberF = new CompoundFigure(figures);
            numberF.SetBoundBoxes();
            numberF.Tag = "CircuitNumberTextFigure";

            return numberF;
        }

        /// <summary>
        ///  회로 마지막 Cavity "● W Cavity 3)" 텍스트 추가
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitF"></param>
        /// <returns></returns>
        public static TextFigure CreateCircuitOptionTextFigure(IHarnessDesign design, IFigure circuitF, string txtName)
        {
            string fontfamily = "굴림체";
            double txtHeight = 0.12;
            var gridstepX = design.SheetInformation.GridStepX;
            Color color = Color.Yellow;

            var Text = new TextFigure(txtName, fontfamily, new PointD(0, 0), gridstepX * txtHeight) { Category = HarnessFigureCategory.ConnectorSheetText };
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            // The label is centred horizontally on the circuit figure's right edge, with its
            // bottom resting on the circuit's top edge.
            Vector2D connCompDeltaVec = new Vector2D(circuitF.FitBox.Right - Text.FitBox.CenterX, circuitF.FitBox.Top - Text.FitBox.Bottom);
            Text.Move(connCompDeltaVec);
            Text.FillColor = color;
            return Text;
        }

        /// <summary>
        ///  커넥터 정보 텍스트 추가
        /// "(BLKCSGR2G70S0827150)LEAD" 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connCompF"></param>
        /// <returns></returns>
        public static TextFigure CreateConnectorOptionTextFigure(IHarnessDesign design, IFigure connCompF, string txtName, Color color)
        {
            string fontfamily = "굴림체";
            double txtHeight = 0.45;
            var gridstepX = design.SheetInformation.GridStepX;

            var Text = new TextFigure(txtName, fontfamily, new PointD(0, 0), gridstepX * txtHeight) { Category = HarnessFigureCategory.ConnectorSheetText };
            Text.Tag = HarnessTags.ConnectorOption;
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            // The left edge goes 2.8 units right of the connector's right edge, and the bottom
            // sits on the connector's top edge.
            Vector2D connCompDeltaVec = new Vector2D(connCompF.FitBox.Right - Text.FitBox.Left + 2.8, connCompF.FitBox.Top - Text.FitBox.Bottom);
            Text.Move(connCompDeltaVec);
            Text.FillColor = color;
            return Text;
        }


        /// <summary>
        ///  전선 텍스트 정보  "FLRY0.22BKX31" 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="subTxtF"></param>
        /// <returns></returns>
        public static TextFigure CreateSubMatOptionTextFigure(IHarnessDesign design, IFigure subTxtF, string txtName, Color color)
        {
            string fontfamily = "굴림체";
            double txtHeight = 0.144;
            var gridstepX = design.SheetInformation.GridStepX;

            var Text = new TextFigure(txtName, fontfamily, new PointD(0, 0), gridstepX * txtHeight) { Category = HarnessFigureCategory.ConnectorSheetText };
            Text.Tag = HarnessTags.SubMaterialOption;
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            // Left edges are aligned, and the text's top edge is put at the reference figure's
            // bottom edge, stacking it directly against that figure.
            Vector2D connCompDeltaVec = new Vector2D(subTxtF.FitBox.Left - Text.FitBox.Left,
                                                    subTxtF.FitBox.Bottom - Text.FitBox.Top);
            Text.Move(connCompDeltaVec);
            Text.FillColor = color;
            return Text;
        }
        /// <summary>
        ///  전선 번호(mat) 텍스트 추가 [TYPE : 품번]
        ///  InsertSubMaterialHeight 전선별 텍스트 라인 간격
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connCompF"></param>
        /// <returns></returns>
        public static TextFigure CreateConnectorSubMatTextFigure(IHarnessDesign design, IFigure connCompF, LibFBDConnSubmaterialGird SubInfo, double insertHeight)
        {
            string fontfamily = "굴림체";
            double txtHeight = 0.45;
            var gridstepX = design.SheetInformation.GridStepX;

            // The label is built from the upper-cased type and the manufacturer number, so Type
            // "tube" with number "X1" gives "[TUBE : X1]".
            string matStr = "[" + SubInfo.Type.ToUpper() + " : " + SubInfo.ManufacturerNumber + "]";
            var Text = new TextFigure(matStr, fontfamily, new PointD(0, 0), gridstepX * txtHeight) { Category = HarnessFigureCategory.ConnectorSheetText };
            Text.Tag = HarnessTags.SubMaterial;
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            // The left edge goes 3 units right of the connector and the tops are aligned, then
            // shifted by insertHeight. The caller varies insertHeight to put several sub-material
            // lines one under another.
            Vector2D connCompDeltaVec = new Vector2D(connCompF.FitBox.Right - Text.FitBox.Left + 3d,
                                                    connCompF.FitBox.Top - Text.FitBox.Top + insertHeight);
            Text.Move(connCompDeltaVec);
            // The colour comes from the sub-material row, not from a parameter.
            Text.FillColor = SubInfo.Color;
            return Text;
        }

        /// <summary>
        ///  단자 색상 표시
        /// </summary>
        /// <param name="design"></param>
        /// <param name="circuitTxtF"></param>
        /// <returns></returns>
        public static TextFigure CreateTerminalColorBlock(IHarnessDesign design, IFigure circuitTxtF, string plateMaterial)
        {
            string fontfamily = "굴림체";
            double txtHeight = 0.3;
            var gridstepX = design.SheetInformation.GridStepX;
            // Red applies to any plateMaterial other than "V", including "G", null and unknown
            // codes.
            Color color = Color.Red;

            if (plateMaterial == "G") color = Color.Red;
            if (plateMaterial == "V") color = Color.Blue;

            var Text = new TextFigure("★", fontfamily, new PointD(0, 0), gridstepX * txtHeight) { Category = HarnessFigureCategory.ConnectorSheetText };
            Text.Tag = HarnessTags.TerminalColorBlock;
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            // The star's right edge goes 3 units right of the circuit text's left edge, and its
            // top 3 units below the circuit text's top.
            Vector2D connCompDeltaVec = new Vector2D(circuitTxtF.FitBox.Left - Text.FitBox.Right + 3,
                                                                    circuitTxtF.FitBox.Top - Text.FitBox.Top - 3);
            Text.Move(connCompDeltaVec);
            Text.FillColor = color;
            return Text;
        }

        /// <summary>
        /// 클립 심볼 상단 또는 하단에 텍스트 추가
        /// </summary>
        /// <param name="design"></param>
        /// <param name="clipF"></param>
        /// <returns></returns>
        public static TextFigure CreateClipTextFigure(IHarnessDesign design, IFigure clipF, string txtName,Color color, double textgap ,string tag)
        {
            string fontfamily = "굴림체";
            // The height is fixed at 0.3 grid steps. textgap is the distance from the clip's top
            // edge to the text's bottom edge.
            double txtHeight = design.SheetInformation.GridStepX * 0.3;
            var Text = new TextFigure(txtName, fontfamily, new PointD(0, 0), txtHeight) { Category = HarnessFigureCategory.ConnectorSheetText };
            Text.Tag = tag;
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);
            Vector2D connCompDeltaVec = new Vector2D(clipF.FitBox.CenterX - Text.FitBox.CenterX,
                                                                    clipF.FitBox.Top - Text.FitBox.Bottom + textgap);
            Text.Move(connCompDeltaVec);
            Text.FillColor = color;
            return Text;
        }

        /// <summary>
        /// 레이아웃에서 Tapping을 위한 CompoundFigure
        /// </summary>
        /// <param name="design"></param>
        /// <param name="sci"></param>
        /// <param name="layoutuiInfo"></param>
        /// <param name="ftc"></param>
        /// <returns></returns>
        public static IFigure CreateLayoutTappingMetFigure(IHarnessDesign design,SegmentCreationInfo sci, LayoutUIInfo layoutuiInfo , FBDTubeCreationInfo ftc)
        {
            List<IFigure> tempfigureList = new List<IFigure>();
            List<IFigure> fig_list = new List<IFigure>();
            // Length, midpoint and angle all come from the segment's FPoint and TPoint.
            var lineLength = GeometryUtil.GetDistance(sci.FPoint, sci.TPoint);
            var lineMidpoint = GeometryUtil.GetCenterPoint(sci.FPoint.X, sci.FPoint.Y, sci.TPoint.X, sci.TPoint.Y);
            var lineAngle = GeometryUtil.GetAngle(sci.FPoint.X,sci.FPoint.Y,sci.TPoint.X,sci.TPoint.Y);
            
            double interval = 12.0;
            double Index_Num = lineLength / interval;
            double Index_Sequence = Math.Truncate(Index_Num);
     
            // The compound is centred on the segment midpoint, shifted a further 0.3 in negative
            // Y.
            var componentFigure = new CompoundFigure(fig_list);
            double deltaX = lineMidpoint.X - componentFigure.FitBox.CenterX;
            double deltaY = lineMidpoint.Y - componentFigure.FitBox.CenterY - 0.3;

            Vector2D vec = new Vector2D(deltaX, deltaY);

            componentFigure.Move(vec);

            IFigure movedcompound = componentFigure;
            // The rotated figure is the one RotateAt returns, turned by the segment angle about
            // the midpoint so the group lies along the segment.
            movedcompound = movedcompound.RotateAt(lineAngle,lineMidpoint);

            movedcompound.SetBoundBoxes();

            if (componentFigure != null)
            {
                tempfigureList.Add(movedcompound);
            }

            // The rotated group is wrapped once more, so callers always receive a CompoundFigure
            // with fresh bound boxes.
            var connGroup = new CompoundFigure(tempfigureList);
            connGroup.SetBoundBoxes();

            return connGroup;
        }

        /// <summary>
        /// 실체결에 로고 추가하고자 커넥터심볼 상단 또는 하단에 텍스트 추가 
        /// TextFigure 높이 : txtHeight 커넥터 위치로부터 상단 또는 하단 : textgap 폰트스타일 : fonttype 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connCompF"></param>
        /// <returns></returns>
        public static TextFigure ConnectorAnnotationTextFigure(IHarnessDesign design, IFigure connCompF, string txtName,
                                                                Color color, double txtHeight, double txtHeight2)
        {
            // The vector keeps its default value when txtName matches none of the three cases, so
            // such text is only measured and coloured.
            Vector2D connCompDeltaVec = new Vector2D();
            string fontfamily = "굴림체";
            double gridstepX = design.SheetInformation.GridStepX;
            // 커넥터 심볼 상단에 커넥터 번호 추가            
            var Text = new TextFigure(txtName, fontfamily, new PointD(0, 0), gridstepX * txtHeight);
            FigureItemUtil.SetTextBoundBoxes(Text, design.Presentor.View.ViewHandler);

            // Placement depends on keywords in txtName. This first case puts the text's right edge
            // 3 units before the connector's left edge, aligns its bottom with the connector's
            // top, and is the only case that sets a Category.
            if (txtName.Contains("성형"))
            {
                connCompDeltaVec = new Vector2D(connCompF.FitBox.Left - Text.FitBox.Right - 3d,
                                               connCompF.FitBox.Top - Text.FitBox.Bottom); Text.Category = HarnessFigureCategory.ConnectorSheetText;
            }
            else if (txtName.Contains("WIRE인출방향"))
            {
                // The text goes 5 units right of the connector, with its bottom 4 units above the
                // connector's top.
                connCompDeltaVec = new Vector2D(connCompF.FitBox.Right - Text.FitBox.Left + 5d,
                                  connCompF.FitBox.Top - Text.FitBox.Bottom + 4d);
            }
            else if (txtName == "025TAP단자상대매칭커넥터적용")
            {
                // This case needs an exact match. The text is centred under the connector, with
                // its top 5 units below the connector's bottom.
                connCompDeltaVec = new Vector2D(connCompF.FitBox.CenterX - Text.FitBox.CenterX,
                                         connCompF.FitBox.Bottom - Text.FitBox.Top - 5);
            }
            Text.Move(connCompDeltaVec);
            Text.FillColor = color;
            return Text;
        }

        /// <summary>
        /// FaultyAssemblyPreventionSymbol 심볼
        /// </summary>
        /// <returns></returns>
        public static IFigure GetFaultyAssemblyPreventionFigure()
        {
            // Null is returned if the symbol-manager record, the symbol or its JSON is missing.
            IFigure iFigure = null;
            // One fixed symbol-manager id is looked up, then the same manager-to-symbol-to-JSON
            // chain as GetFigureContainer is followed.
            var symbolManager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>("565542fef525bc197c48aa38");
            if (symbolManager != null)
            {
                var symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolManager.SymbolId);
                if (symbol != null)
                {
                    var figurecontainer = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

                    if (figurecontainer != null)
                    {
                        // All figures of the container are merged into one CompoundFigure, tagged
                        // so it can be recognised later on the sheet.
                        iFigure = new CompoundFigure(figurecontainer.AllFigures);
                        iFigure.Tag = "FaultyAssemblyPreventionSymbol";
                        iFigure.SetBoundBoxes();
                    }
                }
            }
            return iFigure;
        }
    }
}
