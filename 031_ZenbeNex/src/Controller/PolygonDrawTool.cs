/*
 * Builds a closed polygon from left clicks. Each click appends a point that is snapped and, when
 * orthogonal mode is on, squared to the previous vertex. MakeFigure rebuilds a preview polyline
 * from those points plus the current mouse point, and closes it once three points are involved. A
 * right click or the Return key calls EndDraw, which, given at least three vertices, creates an
 * outline or filled figure through CreateFigureAction and returns the view to selection mode. The
 * O key toggles the orthogonal constraint that GetRefinementPoint applies.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.MultiTouch;
using ZenbeNex.Action;
using ZenbeNex.Operator;

namespace ZenbeNex.Controller
{
    public class PolygonDrawTool : BaseDrawTool, IController
    {
        #region field
        /// <summary>
        /// 폴리곤 변수
        /// </summary>
        private PolylineFigure m_poly;

        /// <summary>
        /// 폴리곤을 형성하는 Segment points
        /// </summary>
        private readonly List<PointD> m_points;

        /// <summary>
        /// 폴리곤을 그리기 위해 필요한 최소 점 개수
        /// </summary>
        private const int MIN_DRAW_POINT = 2;

        /// <summary>
        /// 폴리곤을 만들기 위해 필요한 최소 점 개수
        /// </summary>
        private const int MIN_CREATE_POINT = 3;

        /// <summary>
        /// 오쏘 모드
        /// </summary>
        private bool m_canOrthogonalMode = true;
        #endregion

        #region constructor
        public PolygonDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            // Confirmed vertices in click order. The preview adds the mouse point to a copy, so
            // mouse movement never changes this list.
            m_points = new List<PointD>();
            // By default the result is an outline. FillColor matters only when DrawType is
            // something other than None at the moment EndDraw runs.
            FillColor = Color.SkyBlue;
            DrawType = DrawType.None;
            SetCursor("PolygonDrawTool", Resource.PolygonTool);
        }

        public PolygonDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view)
            : this(selSvc, ctner, view, DrawUtil.ReverseColor(view)) { }

        public PolygonDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        { }

        public PolygonDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
        { }
        #endregion

        #region public member
        /// <summary>
        /// 폴리곤 채우기
        /// </summary>
        public Color FillColor { get; set; }

        /// <summary>
        /// 유형 설정
        /// </summary>
        public DrawType DrawType { get; set; }

        /// <summary>
        /// MouseDown 메소드로 점을 추가한다.
        /// </summary>
        /// <param name="e">마우스이벤트</param>
        public void OnMouseDown(MouseEventArgs e)
        {
            //무브에서 만들어진 점을 임시 점리스트에 넣어줌
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();

                // The first vertex is only snapped, and later ones may be squared to the previous
                // vertex. Passing true marks the snap as a final pick rather than a hover.
                var snappedPoint = GetRefinementPoint(e.Location, true);
                m_points.Add(new PointD(snappedPoint));
            }
            if (e.Button == MouseButtons.Right)
            {
                // A right click finishes the polygon. With fewer than three vertices, EndDraw
                // creates nothing.
                EndDraw();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { ; }

        public void OnMouseMove(MouseEventArgs e)
        {
            var loc = e.Location;
            this.ProcessMove(loc);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Toggling affects only vertices placed after the key press; existing vertices keep
            // their positions.
            if (e.KeyCode == Keys.O)
            {
                this.m_canOrthogonalMode = !m_canOrthogonalMode;
            }
            if (e.KeyCode == Keys.Return)
            {
                EndDraw();
            }
        }

        public void Update()
        { ; }

        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                if (m_poly != null)
                {
                    m_poly.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
                }
            }
        }

        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            var lastPoint = GetRefinementPoint(mouseLocation, decision);

            // A copy is used so the moving point is never stored. For example, two confirmed
            // vertices plus the mouse point give three points, so the preview is drawn closed as a
            // triangle.
            var tmpPoints = m_points.ToList();
            tmpPoints.Add(new PointD(lastPoint));
            // With no confirmed vertices the copy holds one point, which is below MIN_DRAW_POINT,
            // so m_poly becomes null and nothing is previewed.
            m_poly = CanMakeMovingPolyline(tmpPoints.Count) ? new PolylineFigure(tmpPoints.ToArray()) : null;
            if (m_poly != null)
            {
                if (tmpPoints.Count >= MIN_CREATE_POINT)
                    m_poly.IsClosed = true;
            }
        }

        protected PointD GetRefinementPoint(Point mouseLocation, bool decision = false)
        {
            var tempPt = new PointD(0, 0);
            SnapUtil.SetPoint(m_view, mouseLocation, ref tempPt, decision);

            // The first vertex has no predecessor to align with, so the snapped point is returned
            // unchanged.
            if (m_points.Count == 0) return tempPt;

            //스냅점존재시에는 직교모드 불허
            var snapCompo = GetSnapController();
            // A snap hit takes priority over orthogonal mode, so the vertex lands exactly on the
            // snapped point.
            if (snapCompo != null)
                if (snapCompo.ExistSnapPoint)
                    return tempPt;

            if (!m_canOrthogonalMode) return tempPt;

            //직교점 계산
            var index = m_points.Count - 1;
            var prevPt = m_points[index];
            // The previous vertex is converted to pixels so it can be compared with the mouse
            // location, which is in pixels. prevPt still supplies the CAD coordinates for the
            // adjusted result.
            var prevPixel = new Point(0, 0)
            {
                X = (int)(m_view.ViewHandler.XPositionToPixel(prevPt.X)),
                Y = (int)(m_view.ViewHandler.YPositionToPixel(prevPt.Y))
            };
            GeometryUtil.SetOrthogonalEndPoint(prevPixel, mouseLocation, prevPt, ref tempPt);

            return tempPt;
        }

        protected override void Initialize()
        {
            // Drops the preview and all confirmed vertices.
            m_poly = null;
            m_points.Clear();
        }
        #endregion

        #region private member
        /// <summary>
        /// 도형을 만들 수 있는가?
        /// 적어도 매우 작은 선은 추가되어야한다.
        /// </summary>
        public override bool CanDraw { get { return m_points.Count >= 1; } }

        /// <summary>
        /// 그릴수 있는 폴리라인인가?
        /// </summary>
        protected bool CanMakeMovingPolyline(int numOfPoint)
        {
            if (numOfPoint < MIN_DRAW_POINT) return false;
            return true;
        }

        /// <summary>
        /// 도형을 그린다.
        /// </summary>
        private void EndDraw()
        {
            //폴리곤 클릭횟수 초기화
            InitClickCounter();

            //선으로 폴리라인 그림
            if (m_points.Count >= MIN_CREATE_POINT)
            {
                // At least three vertices are required. Whether the figure is plain or filled
                // depends only on whether DrawType equals None.
                IFigure fig = null;

                //선 채움에 따라 각각의 도형을 생성함
                if (this.DrawType == DrawType.None)
                {
                    fig = new PolylineFigure(GeometryUtil.CopyPoints(m_points));
                }
                else
                {
                    fig = new FillPolylineFigure(GeometryUtil.CopyPoints(m_points), this.FillColor);
                }
                (fig as PolylineFigure).IsClosed = true;

                //액션생성후 입력, viewUpdate
                CreateFigureAction(fig);

                //마지막 초기화
                m_view.RestoreSelectionMode();
            }
        }

        /// <summary>
        /// 그릴 수 있는 폴리곤인가?
        /// </summary>
        private bool CanMakeDrawPolygon()
        {
            // True only when a preview exists with at least three points, counting the moving
            // point.
            if (m_poly == null) return false;
            if (m_poly.NumOfPoints >= MIN_CREATE_POINT) return true;
            return false;
        }
        #endregion
    }
}
