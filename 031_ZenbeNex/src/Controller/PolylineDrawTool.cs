/*
 * Draws an open or filled polyline point by point and shows the length of the segment being drawn.
 * The first click snaps the start point and creates a small text box for typing a length. Each
 * later click, or Return inside that box, goes through CreateFigure, which adds a vertex either at
 * a given length along the direction from the previous vertex toward the clicked point, or exactly
 * at a snapped point. MakeFigure keeps a preview polyline and a distance label in step with the
 * mouse through UpdateTwoPoints and UpdateShowDistText. EndDraw turns the collected vertices into
 * a PolylineFigure or FillPolylineFigure, and Escape, Return and a right click dispose the text
 * box and restore selection mode.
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
// using ZenbeNex.MultiTouch; (no file declares this namespace)
using ZenbeNex.Action;
// using ZenbeNex.Operator; (no file declares this namespace)

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Polyline(폴리라인)을 형성하기 위한 컴포넌트
    /// </summary>
    public class PolylineDrawTool : BaseDrawTool, IController
    {
        #region field
        /// <summary>
        /// 폴리라인 변수
        /// </summary>
        private PolylineFigure m_poly;

        /// <summary>
        /// 폴리라인을 형성하는 Segment points
        /// </summary>
        private readonly List<PointD> m_points;

        /// <summary>
        /// 폴리라인을 그리기 위해 필요한 최소 점 개수
        /// </summary>
        private const int MIN_DRAW_POINT = 2;

        /// <summary>
        /// 폴리라인을 만들기 위해 필요한 최소 점 개수
        /// </summary>
        private const int MIN_CREATE_POINT = 2;

        /// <summary>
        /// _prevPoint is the last confirmed vertex and _currPoint the clicked or previewed point.
        /// CreateFigure takes its direction from this pair, and UpdateShowDistText measures the
        /// distance between them.
        /// </summary>
        private PointD _prevPoint = new PointD(0, 0);
        private PointD _currPoint = new PointD(0, 0);

        /// <summary>
        /// 오쏘모드
        /// </summary>
        private bool m_canOrthogonalMode = true;
        #endregion

        #region constructor
        /// <summary>
        /// PolylineDrawTool 생성자
        /// </summary>
        /// <param name="selSvc">셀렉션 서비스</param>
        /// <param name="ctner">도형 컨테이너</param>
        /// <param name="view">뷰</param>
        /// <param name="strokeColor">스트로크 색상</param>
        public PolylineDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            m_points = new List<PointD>();
            SetCursor("PolylineTool", Resource.PolylineTool);
            // Fill mode draws in SkyBlue unless changed. DrawType None draws an outline only.
            FillColor = Color.SkyBlue;
            DrawType = PolylineDrawType.None;
        }

        /// <summary>
        /// 폴리라인드로우툴 생성자
        /// </summary>
        /// <param name="selSvc"></param>
        /// <param name="ctner"></param>
        /// <param name="view"></param>
        public PolylineDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view)
            : this(selSvc, ctner, view, DrawUtil.ReverseColor(view)) { }

        public PolylineDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        {
            // Only this constructor records the control. The 'as' cast gives null when cp is not a
            // CadControl; in that case the text box is not added to any control and CreateFigure
            // does not move the cursor.
            m_activeCadcontrol = cp as CadControl;
        }

        public PolylineDrawTool(ICadPresentor cp)
            : this(cp, DrawUtil.ReverseColor(cp.View))
        { }
        #endregion

        #region public member
        /// <summary>
        /// 폴리라인 채우기
        /// </summary>
        public Color FillColor { get; set; }

        /// <summary>
        /// 유형 설정
        /// </summary>
        public PolylineDrawType DrawType { get; set; }

        /// <summary>
        /// MouseDown 메소드로 점을 추가한다.
        /// </summary>
        /// <param name="e">마우스이벤트</param>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();
                // A counter of 0 after incrementing marks the start point. It is stored directly
                // rather than through CreateFigure, because there is no previous vertex to measure
                // from yet.
                if (m_clickCounter == 0)
                {
                    var snappedPoint = GetRefinementPoint(e.Location, true);

                    // The text box takes a typed segment length. Its KeyDown handler confirms the
                    // value with Return or cancels the drawing with Escape.
                    this.m_textBox = new TextBox();
                    this.m_textBox.Size = new System.Drawing.Size(70, 30);
                    this.m_textBox.KeyDown += new KeyEventHandler(m_textBox_KeyDown);
                    if (this.m_activeCadcontrol != null)
                        this.m_activeCadcontrol.Controls.Add(this.m_textBox);

                    m_points.Add(new PointD(snappedPoint));
                    // Both points of the pair are set to the start point, so the first distance
                    // label reads 0.
                    this.UpdateTwoPoints(snappedPoint);
                    this.UpdateShowDistText();
                }
                // This branch and the one above exclude each other, because a counter of 0 fails
                // this test.
                if (m_clickCounter > 0)
                {
                    var snappedPoint = GetRefinementPoint(e.Location, true);
                    // Only _currPoint changes here. _prevPoint still holds the vertex set by the
                    // last UpdateTwoPoints, and that fixes the direction CreateFigure uses.
                    _currPoint = new PointD(snappedPoint);

                    CreateFigure();
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // A right click while a length is typed first commits that length as one more
                // vertex, repeating the left-click steps, before finishing.
                if (m_textBox != null && !string.IsNullOrEmpty(m_textBox.Text))
                {

                    IncreaseClickCounter();
                    if (m_clickCounter == 0)
                    {
                        var snappedPoint = GetRefinementPoint(e.Location, true);

                        this.m_textBox = new TextBox();
                        this.m_textBox.Size = new System.Drawing.Size(70, 30);
                        this.m_textBox.KeyDown += new KeyEventHandler(m_textBox_KeyDown);
                        if (this.m_activeCadcontrol != null)
                            this.m_activeCadcontrol.Controls.Add(this.m_textBox);

                        m_points.Add(new PointD(snappedPoint));
                        this.UpdateTwoPoints(snappedPoint);
                        this.UpdateShowDistText();
                    }
                    if (m_clickCounter > 0)
                    {
                        var snappedPoint = GetRefinementPoint(e.Location, true);
                        _currPoint = new PointD(snappedPoint);

                        CreateFigure();
                    }
                }
                // Whether or not a length was pending, a right click always finishes the drawing,
                // disposes the text box and leaves the tool.
                EndDraw();

                if (m_textBox != null)
                    m_textBox.Dispose();

                m_view.RestoreSelectionMode();
            }
        }
        /// <summary>
        /// OnMouseDown 이벤트만 구현
        /// </summary>
        /// <param name="e">마우스이벤트</param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        { ; }

        /// <summary>
        /// 마우스 이동을 처리한다.
        /// </summary>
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
            if (e.KeyCode == Keys.O)
            {
                this.m_canOrthogonalMode = !m_canOrthogonalMode;
            }
            // Escape cancels: the text box is disposed and selection mode returns without EndDraw,
            // so no figure is added.
            if (e.KeyCode == Keys.Escape)
            {
                if (m_textBox != null)
                    m_textBox.Dispose();

                m_view.RestoreSelectionMode();
            }
            // Return finishes with the vertices collected so far.
            if (e.KeyCode == Keys.Return)
            {
                EndDraw();

                if (m_textBox != null)
                    m_textBox.Dispose();
                       
                m_view.RestoreSelectionMode();
            }
        }

        public void Update()
        { ; }

        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                if (m_poly != null)
                    m_poly.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);

                if (m_distanceTxtFigure != null)
                {
                    if (!string.IsNullOrEmpty(m_distanceTxtFigure.Text))
                    {
                        // The label height is fetched from GetShowTxtHeight on every redraw,
                        // instead of keeping the value from when the label was built.
                        var height = this.GetShowTxtHeight();
                        this.m_distanceTxtFigure.Height = height;
                        m_distanceTxtFigure.HighlightDraw(graphics, m_view.ViewHandler, m_textPen, m_textBrush);
                    }
                }
            }
        }

        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            var lastPoint = GetRefinementPoint(mouseLocation, decision);

            // The preview uses a copy, so the moving point is never stored. With no confirmed
            // vertices it holds one point, and m_poly stays null.
            var tmpPoints = m_points.ToList();
            tmpPoints.Add(new PointD(lastPoint));
            m_poly = CanMakeMovingPolyline(tmpPoints.Count) ? new PolylineFigure(tmpPoints.ToArray()) : null;

            // Once a vertex exists, this makes the label show the live length from the last vertex
            // to the mouse. Before that, UpdateTwoPoints leaves the pair as it was.
            UpdateTwoPoints(lastPoint);
            UpdateShowDistText();
        }

        protected PointD GetRefinementPoint(Point mouseLocation, bool decision = false)
        {
            var tempPt = new PointD(0, 0);
            SnapUtil.SetPoint(m_view, mouseLocation, ref tempPt, decision);

            // The first point is only snapped. After that, orthogonal mode applies even when a
            // snap point exists, because no snap check is made here.
            if (m_points.Count == 0) return tempPt;
            if (!m_canOrthogonalMode) return tempPt;

            int index = m_points.Count - 1;
            var prevPt = m_points[index];
            // The previous vertex is converted to pixels so it can be compared with the mouse
            // location. prevPt still gives the CAD coordinates for the adjusted point.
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
            // Clears the preview and every confirmed vertex. The pair of measuring points is left
            // untouched.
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
        /// 그릴 수 있는 폴리라인인가?
        /// </summary>
        private bool CanMakeDrawPolyline()
        {
            // Mode None needs at least two points, while Fill needs more than two. For example, a
            // two-point preview qualifies as an outline but not as a fill.
            if (m_poly == null) return false;
            int numOfPoint = m_poly.NumOfPoints;

            //도형의 유형에 따라서 필요한 최소 점 개수가 다름
            if (this.DrawType == PolylineDrawType.None && numOfPoint >= MIN_CREATE_POINT)
                return true;

            if (DrawType == PolylineDrawType.Fill && numOfPoint > MIN_CREATE_POINT)
                return true;

            return false;
        }

        /// <summary>
        /// Fewer points than the mode needs create nothing: a single point never forms a figure,
        /// and in Fill mode two points are not enough.
        /// </summary>
        private void EndDraw()
        {
            IFigure fig = null;

            //선으로 폴리라인 그림
            if (m_points.Count > MIN_CREATE_POINT - 1 &&
                this.DrawType == PolylineDrawType.None)
            {
                fig = new PolylineFigure(GeometryUtil.CopyPoints(m_points));
            }

            //면적으로 폴리라인 그림
            if (m_points.Count > MIN_CREATE_POINT &&
                this.DrawType == PolylineDrawType.Fill)
            {
                fig = new FillPolylineFigure(GeometryUtil.CopyPoints(m_points), this.FillColor);
            }

            //도형을 생성함
            if (fig != null)
            {
                //액션생성후 입력, viewUpdate
                CreateFigureAction(fig);

                //마지막 초기화
                Initialize();
                // Initialize has already emptied the vertex list and the preview, so the refreshed
                // view no longer shows them.
                m_view.UpdateDynamicView();
            }

            // This runs whether or not a figure was made, so the measuring direction restarts from
            // the last clicked point.
            this._prevPoint = this._currPoint;
        }

        private void m_textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return with a typed length adds a vertex and keeps drawing. Return on an empty box
            // finishes and leaves the tool.
            if (e.KeyCode == Keys.Return)
            {
                if (this.m_textBox != null && !string.IsNullOrEmpty(m_textBox.Text))
                {
                    // Passing true lets the typed length win even when a snap point is present.
                    this.CreateFigure(true);
                }
                else
                {
                    EndDraw();

                    if (m_textBox != null)
                        m_textBox.Dispose();

                    m_view.RestoreSelectionMode();

                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (m_textBox != null)
                    m_textBox.Dispose();

                m_view.RestoreSelectionMode();

            }
        }

        /// <summary>
        /// Chooses the length of the new segment: a typed value read with double.TryParse, or, when
        /// the box is empty, the rounded distance already shown in the label.
        /// </summary>
        private void CreateFigure(bool enterKeyPress = false)
        {
            double getNumber = 0;
            var checkNumber = false;
            if (!string.IsNullOrEmpty(m_textBox.Text))
            {
                checkNumber = double.TryParse(m_textBox.Text, out getNumber);
            }
            else
            {
                // The label holds the distance rounded to one decimal. A click 2.34 units from the
                // last vertex therefore adds a vertex 2.3 units away in the same direction.
                getNumber = Convert.ToDouble(m_distanceTxtFigure.Text);
                checkNumber = true;
            }

            var snapController = this.GetSnapController();
            // A mouse click while a snap point exists fails this test and reaches the else-if
            // branch, which adds the snapped point exactly. Text that does not parse, with no snap
            // point, ends in the message box.
            var canCreate = enterKeyPress || !snapController.ExistSnapPoint;
            if (checkNumber & canCreate)
            {
                // Example: with _prevPoint at (0,0), _currPoint at (3,4) and a typed 10, the angle
                // is about 53.13 degrees and the new vertex lands at (6,8).
                var angle = GeometryUtil.GetAngle(_prevPoint, _currPoint);
                var rotatePoint = GeometryUtil.GetRotatePoint(new PointD(_prevPoint), getNumber, MathUtil.DegreeToRadian(angle));
                this.m_points.Add(rotatePoint);

                //커서 이동
                var pixelPoint = new Point();
                // The cursor is moved onto the new vertex so the next preview starts there. This
                // needs the CadControl to map pixels to screen coordinates.
                ViewUtil.ConvertToPixelCoord(m_view, rotatePoint, ref pixelPoint);
                if (m_activeCadcontrol != null)
                {
                    var globalPoint = m_activeCadcontrol.PointToScreen(pixelPoint);
                    System.Windows.Forms.Cursor.Position = globalPoint;
                }

                // Clearing the box makes the next click fall back to the label distance.
                m_textBox.Text = "";
            }
            else if (snapController.ExistSnapPoint)
            {
                this.m_points.Add(new PointD(_currPoint));
                m_textBox.Text = "";
            }
            else
                MessageBox.Show("숫자를 입력하십시오.");


        }

        private void UpdateTwoPoints(PointD currPoint)
        {
            // With no vertices there is no previous point, so the pair keeps its old values.
            var index = m_points.Count - 1;
            if (index < 0)
                return;

            this._prevPoint = new PointD(m_points[index]);
            this._currPoint = new PointD(currPoint);
        }

        private void UpdateShowDistText()
        {
            // The distance is rounded to one decimal, so 5.04 shows as 5. The label is placed at
            // the midpoint of the segment.
            var distance = Math.Round(GeometryUtil.GetDistance(this._prevPoint, this._currPoint), 1);
            var centerPt = GeometryUtil.GetCenterPoint(this._prevPoint, _currPoint);
            var height = this.GetShowTxtHeight();
            m_distanceTxtFigure = new TextFigure(distance.ToString(), centerPt, height);
        }
        #endregion
    }
}
