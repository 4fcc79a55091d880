/*
 * Builds an aligned dimension for the harness drawing from three left clicks. The first two clicks
 * fix the start and end points, snapping each to a node centre when one is hit. Once the second
 * click has set m_drawCheck, every mouse move rebuilds a preview in m_compoundFigure and m_txtF.
 * The preview holds an offset dimension line, connector lines, two arrows and the length text, and
 * the cursor's perpendicular distance from the start–end line sets its offset. The third click
 * tags the preview with the id of a segment linked to the snapped nodes, runs DimAlignedCreation
 * with it, redraws the view and returns it to selection mode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Catalog; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Collision;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace WiringSystem.Presentor.CreationTool
{
    public class AddFBDDimAlignedTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Set on the second click; from then on OnMouseMove rebuilds the dimension preview on
        /// every move.
        /// </summary>
        bool m_drawCheck = false;

        PointD m_movePoint;
        PointD m_clickPoint;
        Font m_font;

        /// <summary>
        /// Pixel position of the length text, converted from m_txtF's world position in
        /// MakeDimAlignedFigure and used by Redraw's DrawString.
        /// </summary>
        float m_WorldPointX = 0;
        float m_WorldPointY = 0;

        /// <summary>
        /// Stays null until the first mouse move after the second click, and the third click does
        /// nothing while it is null.
        /// </summary>
        CompoundFigure m_compoundFigure = null;
        TextFigure m_txtF = null;
        SegmentFigure m_guideSegmentF = null;

        /// <summary>
        /// Marker strings shown in the on-screen status lines; each is filled in as its click stage
        /// is reached.
        /// </summary>
        string m_note = "";
        string m_note2 = "";
        string m_note3 = "";

        /// <summary>
        /// Topology nodes hit by the first and second clicks; on the third click they decide which
        /// segment id goes into the dimension's tag.
        /// </summary>
        Node m_fromNodeM = null;
        Node m_toNodeM = null;

        readonly double m_checkNodeRadius;
        readonly Pen m_hilightPen;

        public AddFBDDimAlignedTool(IHarnessDesign design)
            : base(design)
        {
            m_movePoint = new PointD(0, 0);
            m_clickPoint = new PointD(0, 0);
            m_font = new Font("Arial", 15, FontStyle.Regular);

            // The hit radius is 1.2 times the node radius, so clicks slightly outside a node still
            // snap to it.
            m_checkNodeRadius = AppHelper.GetNodeRadius(design) * 1.2f;
            m_hilightPen = PenSettingHelper.HilightPen_200Red10Round();
        }

        #region [event handler]
        public void OnMouseDown(MouseEventArgs e)
        {
            // 왼쪽 마우스로 클릭했을때 클릭 이벤트
            if (e.Button == MouseButtons.Left)
            {
                // m_clickPoint에 클릭 위치 저장
                SetPoint(e.Location, ref m_clickPoint);

                // The counter is advanced before the stage checks, so the branches below test its
                // value after this click.
                IncreaseClickCounter();

                // 처음 왼쪽 마우스 클릭했을때
                if (CanSetOneClick)
                {
                    // m_clickPoint가 노드 위치라면, startPoint에 m_clickPoint.X, m_clickPoint.Y를 넣어줌
                    SetNodeFigureAndSegmentPoint(e.Location);
                    // SetNodeFigureAndSegmentPoint also tests CanSetOneClick and CanSetTwoClick,
                    // so it must run while the counter still holds this click's value.
                    m_note = "1";
                }
                // 한번 클릭한 후 다시 왼쪽 마우스 클릭했을때
                else if (CanSetTwoClick)
                {
                    // m_clickPoint가 노드 위치라면 endPoint에 m_clickPoint.X, m_clickPoint.Y를 넣어줌
                    SetNodeFigureAndSegmentPoint(e.Location);
                    m_drawCheck = true;
                    m_note2 = "2";
                }
                // 세번째로 왼쪽 마우스 클릭했을때
                else if (CanSetThreeClick)
                {
                    // 치수선 실제 그려지는 Create함수 호출
                    if (m_compoundFigure != null)
                    {
                        // With both ends on nodes, the dimension is linked to a segment that both
                        // nodes share.
                        if(m_fromNodeM != null && m_toNodeM != null)
                        {
                            // break leaves only the inner loop, so each segment id of the
                            // from-node that matches appends one "/id" to the tag.
                            foreach(var segment in m_fromNodeM.ConnectedSegments)
                            {
                                foreach(var segment2 in m_toNodeM.ConnectedSegments)
                                {
                                    if(segment.SegmentId == segment2.SegmentId)
                                    {
                                        Segment equalSegment = Design.Document.Topologies.FindItem<Segment>(segment.SegmentId);
                                        if (equalSegment != null)
                                        {
                                            // The tag starts as "DimAligned", so a shared segment
                                            // "S1" gives "DimAligned/S1".
                                            m_compoundFigure.Tag = m_compoundFigure.Tag + "/" + equalSegment.Id;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if(m_fromNodeM != null || m_toNodeM != null)
                        {
                            // With only one end on a node, its first connected segment is used,
                            // provided the node has any.
                            Node node = null;
                            if (m_fromNodeM != null)
                                node = m_fromNodeM;
                            else if (m_toNodeM != null)
                                node = m_toNodeM;

                            if(node != null)
                            {
                                if (node.ConnectedSegments.Count > 0)
                                {
                                    Segment equalSegment = Design.Document.Topologies.FindItem<Segment>(node.ConnectedSegments[0].SegmentId);
                                    if (equalSegment != null)
                                        m_compoundFigure.Tag = m_compoundFigure.Tag + "/" + equalSegment.Id;
                                }
                            }
                        }
                        m_note3 = "3";
                        // The creation receives the compound figure and the text built by the
                        // latest mouse move, so the stored dimension matches the last preview.
                        DimAlignedCreation creation = new DimAlignedCreation(Design, m_compoundFigure, m_txtF, null);

                        creation.Execute();
                        Design.Presentor.View.RenderAll(true);
                        Design.Presentor.View.RestoreSelectionMode();
                    }
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Hover and snap helpers from the base tool are fed the raw pixel position on every
            // move.
            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);

            // 마우스로 이동한 현재 위치를 m_movePoint에 저장
            SetPoint(e.Location, ref m_movePoint);

            // 첫번째 가이드 선을 그림
            if (CanSetOneClick)
                m_guideSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_movePoint.X, m_movePoint.Y));
            // MakeDimAlignedFigure replaces the guide line with the fixed start–end line, which
            // overrides the cursor-following guide above.
            if (m_drawCheck)
                MakeDimAlignedFigure(e);
            // Refreshes only the dynamic overlay, which calls Redraw to paint the preview.
            Design.Presentor.View.UpdateDynamicView();
            m_toolSnapController.Init(e.X, e.Y);
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {

        }

        public void Update()
        {

        }
        #endregion

        #region [draw]
        public void Redraw(Graphics graphics)
        {
            // 마우스 이동한 위치에 처음 가이드 선을 그림
            if(m_guideSegmentF != null)
            {
                // Drawn in the view's coordinate mapping, while the text below is drawn directly
                // at the stored pixel coordinates.
                m_guideSegmentF.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_hilightPen, null);
            }

            if(m_txtF != null)
            {
                graphics.DrawString(m_txtF.Text, m_font, Brushes.White, m_WorldPointX, m_WorldPointY);
            }

            if(m_compoundFigure != null)
            {
                m_compoundFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_hilightPen, null);
            }

            string note1 = "[" + m_note + "] : ESC";
            string note2 = "[" + m_note2 + "] : ESC";
            string note3 = "[" + m_note3 + "] : ESC";

            // Status lines are drawn under a 15× scale, so y offsets of 1.2 and 2.4 put them 18
            // and 36 pixels down the screen.
            Font font = GraphicsFactory.GetFont("Arial");

            // 월드 좌표계(cm단위의 스크린)
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(note1, font, Brushes.White, 0, 0);
            graphics.DrawString(note2, font, Brushes.White, 0, 1.2f);
            // ResetTransform must follow, or later drawing on this Graphics would stay scaled by
            // 15.
            graphics.DrawString(note3, font, Brushes.White, 0, 2.4f);
            // 스크린 좌표계 (픽셀단위의 스크린)
            graphics.ResetTransform();
        }
        #endregion

        #region [initialize method]
        protected override void Initialize()
        {

        }
        #endregion

        #region [aligned field]
        bool CanSetOneClick
        {
            get
            {
                // 첫번째 클릭했을때 출발점 설정
                return m_clickCounter == 0;
            }
        }

        bool CanSetTwoClick
        {
            get
            {
                // 두번째 클릭했을때 끝점 설정
                return m_clickCounter == 1;
            }
        }

        bool CanSetThreeClick
        {
            get
            {
                // 세번째 클릭했을때 치수선 생성
                return m_clickCounter == 2;
            }
        }
        #endregion

        #region [make dimaligned]
        /// <summary>
        /// Rebuilds the whole dimension from m_startPoint, m_endPoint and the cursor. The dimension
        /// line is the start–end line offset by the cursor's perpendicular distance, to the upper
        /// or lower side by its sign. It is drawn blue, with aqua connectors from each measured
        /// point to the line's ends. The length is rounded to one decimal and becomes the text.
        /// Arrows are built along the x axis and then rotated by the start–end angle about each
        /// end.
        /// </summary>
        private void MakeDimAlignedFigure(MouseEventArgs e)
        {
            // 마우스로 이동한 현재 위치를 m_movePoint에 저장
            SetPoint(e.Location, ref m_movePoint);

            // dimaligned 만들기
            List<IFigure> compoundList = new List<IFigure>();

            // 첫번째로 마우스 클릭한 점(출발점)
            PointD startPoint = new PointD(m_startPoint.X, m_startPoint.Y);
            // 두번째로 마우스 클릭한 점(끝점)
            PointD endPoint = new PointD(m_endPoint.X, m_endPoint.Y);
            // 출발점과 끝점의 방향(각도)
            double angle = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_endPoint.X, m_endPoint.Y);
            // 마우스로 이동한 현재 위치
            PointD movePoint = new PointD(m_movePoint.X, m_movePoint.Y);
            // 출발점에서 끝점의 거리
            double distance = Math.Round(GeometryUtil.GetDistance(m_startPoint, m_endPoint) , 1);
            // 출발점과 끝점이 만든 세그먼트에서 마우스로 이동한 현재 위치의 수직 거리
            double perpendicular = GeometryUtil.GetPerpendicularDistance(new LineSegment(startPoint, endPoint), movePoint);
            // 출발점과 끝점을 이은 implied 세그먼트
            SegmentFigure impSegF = new SegmentFigure(startPoint, endPoint);
            // implied 세그먼트에서 수직 거리만큼 떨어진 dim 세그먼트
            SegmentFigure dimSegF = new SegmentFigure();
            // 치수선 왼쪽 연결점
            SegmentFigure dimLeftConnectorF = new SegmentFigure();
            // 치수선 오른쪽 연결점
            SegmentFigure dimRightConnectorF = new SegmentFigure();
            // 치수선 가운데 text 위치점
            PointD dimSegmentMiddlePoint = new PointD();

            m_guideSegmentF = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_endPoint.X, m_endPoint.Y));

            // The sign of the perpendicular distance picks the side: a non-negative value offsets
            // the line to the upper side, a negative one to the lower side by its absolute value.
            if (perpendicular >= 0)
            {
                ILineSegment dim = GeometryUtil.GetOffsetLineSegmentOnUpper(impSegF, perpendicular);
                dimSegF = new SegmentFigure(new PointD(dim.X1, dim.Y1), new PointD(dim.X2, dim.Y2));
                dimSegmentMiddlePoint = GeometryUtil.GetCenterPoint(dimSegF.X1, dimSegF.Y1, dimSegF.X2, dimSegF.Y2);
            }
            else if (perpendicular < 0)
            {
                ILineSegment dim = GeometryUtil.GetOffsetLineSegmentOnLower(impSegF, Math.Abs(perpendicular));
                dimSegF = new SegmentFigure(new PointD(dim.X1, dim.Y1), new PointD(dim.X2, dim.Y2));
                dimSegmentMiddlePoint = GeometryUtil.GetCenterPoint(dimSegF.X1, dimSegF.Y1, dimSegF.X2, dimSegF.Y2);
            }

            dimSegF.StrokeColor = Color.Blue;

            // The rounded length is used both as the label and, converted back, to choose the
            // arrow style; for example 7.5 takes the short branch and 20 the normal one.
            string measuredLength = distance.ToString();

            // 치수선 text 만들기
            SegmentOnTextCreator txtCreator = new SegmentOnTextCreator(Design, dimSegF, measuredLength, "", new PointD(0, 0));

            m_txtF = txtCreator.Create("Dimaligned");
            m_txtF.Category = (int)AnnotationCategory.DimAligned;
            m_txtF.FillColor = Color.Lime;
            m_txtF.StrokeColor = Color.Lime;
            // The text position is turned into pixels here, because Redraw draws it without the
            // view transform.
            m_WorldPointX = (float)Design.Presentor.View.ViewHandler.XPositionToPixel(m_txtF.X);
            m_WorldPointY = (float)Design.Presentor.View.ViewHandler.YPositionToPixel(m_txtF.Y);

            m_txtF.SetBoundBoxes();

            // 치수선 연결선
            dimLeftConnectorF = new SegmentFigure(startPoint, new PointD(dimSegF.X1, dimSegF.Y1));
            dimLeftConnectorF.StrokeColor = Color.Aqua;
            dimLeftConnectorF.Tag = "DimAlignedLeftSegF";

            dimRightConnectorF = new SegmentFigure(endPoint, new PointD(dimSegF.X2, dimSegF.Y2));
            dimRightConnectorF.StrokeColor = Color.Aqua;
            dimRightConnectorF.Tag = "DimAlignedRightSegF";

            FillPolylineFigure leftArrow = new FillPolylineFigure();
            FillPolylineFigure rightArrow = new FillPolylineFigure();

            // 치수선에 거리 공간이 작을때 화살표 만들기
            if (Convert.ToDouble(measuredLength) < 10)
            {
                // 치수선 왼쪽 화살표
                List<PointD> arrowPointListL = new List<PointD>();
                arrowPointListL.Add(new PointD(dimSegF.X1, dimSegF.Y1));
                arrowPointListL.Add(new PointD(dimSegF.X1 - 4, dimSegF.Y1 + 1));
                arrowPointListL.Add(new PointD(dimSegF.X1 - 4, dimSegF.Y1 - 1));

                leftArrow = new FillPolylineFigure(arrowPointListL.ToArray(), Color.Blue);
                leftArrow.StrokeColor = Color.Blue;

                leftArrow = leftArrow.RotateAt(angle, new PointD(dimSegF.X1, dimSegF.Y1)) as FillPolylineFigure;
                leftArrow.SetBoundBoxes();

                // 치수선 왼쪽 바깥 연장선
                SegmentFigure arrowSegmentFigure = new SegmentFigure(new PointD(dimSegF.X1 - 4, dimSegF.Y1), new PointD(dimSegF.X1 - 9, dimSegF.Y1));
                arrowSegmentFigure = arrowSegmentFigure.RotateAt(angle, new PointD(dimSegF.X1, dimSegF.Y1)) as SegmentFigure;
                arrowSegmentFigure.StrokeColor = Color.Aqua;
                arrowSegmentFigure.SetBoundBoxes();

                compoundList.Add(arrowSegmentFigure);

                List<PointD> arrowPointListR = new List<PointD>();
                arrowPointListR.Add(new PointD(dimSegF.X2, dimSegF.Y2));
                arrowPointListR.Add(new PointD(dimSegF.X2 - 4, dimSegF.Y2 + 1));
                arrowPointListR.Add(new PointD(dimSegF.X2 - 4, dimSegF.Y2 - 1));

                rightArrow = new FillPolylineFigure(arrowPointListR.ToArray(), Color.Blue);
                rightArrow.StrokeColor = Color.Blue;
                // The right arrow turns a further 180 so it mirrors the left one and points back
                // toward the line's end.
                rightArrow = rightArrow.RotateAt(angle + 180, new PointD(dimSegF.X2, dimSegF.Y2)) as FillPolylineFigure;
                rightArrow.SetBoundBoxes();

                arrowSegmentFigure = new SegmentFigure(new PointD(dimSegF.X2 + 4, dimSegF.Y2), new PointD(dimSegF.X2 + 9, dimSegF.Y2));
                arrowSegmentFigure = arrowSegmentFigure.RotateAt(angle, new PointD(dimSegF.X2, dimSegF.Y2)) as SegmentFigure;
                arrowSegmentFigure.StrokeColor = Color.Aqua;
                arrowSegmentFigure.SetBoundBoxes();

                compoundList.Add(arrowSegmentFigure);
            }
            else
            {
                // For 10 units or more, each triangle's base lies 4 units inside the line, so the
                // arrows point outward at the ends.
                List<PointD> arrowPointListL = new List<PointD>();
                arrowPointListL.Add(new PointD(dimSegF.X1, dimSegF.Y1));
                arrowPointListL.Add(new PointD(dimSegF.X1 + 4, dimSegF.Y1 + 1));
                arrowPointListL.Add(new PointD(dimSegF.X1 + 4, dimSegF.Y1 - 1));

                leftArrow = new FillPolylineFigure(arrowPointListL.ToArray(), Color.Blue);
                leftArrow.StrokeColor = Color.Blue;
                leftArrow = leftArrow.RotateAt(angle, new PointD(dimSegF.X1, dimSegF.Y1)) as FillPolylineFigure;
                leftArrow.SetBoundBoxes();

                List<PointD> arrowPointListR = new List<PointD>();
                arrowPointListR.Add(new PointD(dimSegF.X2, dimSegF.Y2));
                arrowPointListR.Add(new PointD(dimSegF.X2 + 4, dimSegF.Y2 + 1));
                arrowPointListR.Add(new PointD(dimSegF.X2 + 4, dimSegF.Y2 - 1));

                rightArrow = new FillPolylineFigure(arrowPointListR.ToArray(), Color.Blue);
                rightArrow.StrokeColor = Color.Blue;
                rightArrow = rightArrow.RotateAt(angle + 180, new PointD(dimSegF.X2, dimSegF.Y2)) as FillPolylineFigure;
                rightArrow.SetBoundBoxes();
            }

            compoundList.Add(leftArrow);
            compoundList.Add(rightArrow);
            // No arrows or extensions are kept from the previous preview, since the list and
            // compound are rebuilt on each move.
            compoundList.Add(dimSegF);
            compoundList.Add(dimLeftConnectorF);
            compoundList.Add(dimRightConnectorF);

            // 치수선 묶기
            m_compoundFigure = new CompoundFigure(compoundList);

            m_compoundFigure.Tag = "DimAligned";
            m_compoundFigure.Category = (int)FigureCategory.DimAligned;
            // The compound gets its base tag and category here; the third click appends the
            // segment id to this tag.
            m_compoundFigure.SetBoundBoxes();

            // text compound에 넣기
            m_txtF.Tag = "DimAligned/" + m_compoundFigure.UniqueName;
        }
        #endregion

        #region [using]
        /// <summary>
        /// Finds the node under a click within m_checkNodeRadius. On a hit it stores the node model
        /// and uses the node's centre; on a miss it uses the raw click point. The current click
        /// stage decides whether the result becomes the start point or the end point.
        /// </summary>
        private void SetNodeFigureAndSegmentPoint(Point clickPoint)
        {
            // 노드 위에 클릭했는지 판단
            NodeCollisionChecker collisionChecker = new NodeCollisionChecker(Design, m_checkNodeRadius);
            PointD point = new PointD(0, 0);
            SetPoint(clickPoint, ref point);
            collisionChecker.Execute(point);

            if (collisionChecker.Success)
            {
                IFigure collisionFigure = collisionChecker.CollisionFigure;
                ICircle node = collisionFigure as ICircle;
                // The collision checker is expected to return node circles only; the ICircle cast
                // supplies the exact centre.
                Debug.Assert(node != null);

                if (CanSetOneClick)
                {
                    // The model node is looked up by the figure's UniqueName, so figure and
                    // topology node share that name.
                    m_fromNodeM = Design.Document.Topologies.FindItem<Node>(collisionFigure.UniqueName);
                    m_startPoint.X = node.CenterX;
                    m_startPoint.Y = node.CenterY;
                }

                if (CanSetTwoClick)
                {
                    m_toNodeM = Design.Document.Topologies.FindItem<Node>(collisionFigure.UniqueName);
                    m_endPoint.X = node.CenterX;
                    m_endPoint.Y = node.CenterY;
                }
            }
            else
            {
                if (CanSetOneClick)
                {
                    m_startPoint = point;
                }

                if (CanSetTwoClick)
                {
                    m_endPoint = point;
                }
            }
        }
        #endregion
    }
}
