/*
 * Builds a polyline or filled polygon one vertex at a time from clicks, snapped or orthogonal
 * points, and typed segment lengths. The first left click creates a length text box and records
 * the first vertex. Later clicks and the Enter key go through CreateFigure, which adds either a
 * vertex at the typed or displayed distance along the current direction or the snapped point
 * itself. Between clicks, MakeFigure rebuilds a preview polyline ending at the cursor and a label
 * with the current segment length, and Redraw paints both. Escape in the text box calls EndDraw,
 * which turns the collected points into a figure when there are enough of them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex.Const;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class PolylineDrawTool : BaseDrawTool, IController
    {
        /// <summary>
        /// A preview needs at least two points: the committed vertices plus the cursor point.
        /// </summary>
        private const int MIN_DRAW_POINT = 2;
        private const int MIN_CREATE_POINT = 2;

        private PolylineFigure m_poly;
        /// <summary>
        /// Committed vertices in world coordinates; both the preview and the final figure are built
        /// from this list.
        /// </summary>
        private readonly List<PointD> m_points;

        public PolylineDrawTool(ISelectionService selSvc, IFigureContainer ctner,
                                IView view,
                                Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            m_points = new List<PointD>();

            SetCursor("PolylineTool", Resource.PolylineTool);
            
            // By default the tool draws an outline-only polyline; sky blue is used only if
            // DrawType is switched to Fill.
            FillColor = Color.SkyBlue;
            DrawType = PolylineDrawType.None;
        }

        /// <summary>
        /// Without an explicit stroke color, the inverse of the view's background color from
        /// DrawUtil.ReverseColor is used.
        /// </summary>
        public PolylineDrawTool(ISelectionService selSvc, IFigureContainer ctner,
                                IView view) : this(selSvc, ctner, view, DrawUtil.ReverseColor(view)) { }

        public PolylineDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        {
            m_activeCadcontrol = cp as CadControl;
        }

        public PolylineDrawTool(ICadPresentor cp) : this(cp, DrawUtil.ReverseColor(cp.View)) { }//table가 주어지지 않으면 자동 설정

        /// <summary>
        /// Segment from the last committed vertex (_prevPoint) to the current point (_currPoint);
        /// it supplies both the distance label and the direction used for typed lengths.
        /// </summary>
        private PointD _prevPoint = new PointD(0.0, 0.0);
        private PointD _currPoint = new PointD(0.0, 0.0);
        /// <summary>
        /// Orthogonal constraint starts on, and the O key toggles it.
        /// </summary>
        private bool m_canOrthogonalMode = true;

        public Color FillColor { get; set; }

        public PolylineDrawType DrawType { get; set; }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IncreaseClickCounter();

                // First-vertex path: the text box is attached to the CAD control only when one was
                // supplied through the ICadPresentor constructor.
                if (m_clickCounter == 0)
                {
                    var point = GetRefinementPoint(e.Location, true);
                    
                    m_textBox = new TextBox();
                    m_textBox.Size = new Size(70, 30);
                    m_textBox.KeyDown += m_textBox_KeyDown;
                    
                    if (m_activeCadcontrol != null)
                        m_activeCadcontrol.Controls.Add(m_textBox);
                    
                    // The first vertex comes straight from the snapped click, with no orthogonal
                    // constraint because the list is still empty.
                    m_points.Add(new PointD(point));
                    
                    UpdateTwoPoints(point);
                    UpdateShowDistText();
                }

                if (m_clickCounter > 0)
                {
                    // Later clicks do not add the click point directly; CreateFigure decides
                    // whether the new vertex comes from the typed length, the displayed length or
                    // a snap point.
                    var point = GetRefinementPoint(e.Location, true);
                    _currPoint = new PointD(point);
                    CreateFigure(false);
                }
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }


        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.O)
            {
                m_canOrthogonalMode = !m_canOrthogonalMode;
            }

            // This Escape path disposes the text box and leaves the tool without calling EndDraw,
            // so no figure is created here, unlike Escape inside the text box.
            if (e.KeyCode == Keys.Escape)
            {
                if (m_textBox != null)
                    m_textBox.Dispose();
                m_view.RestoreSelectionMode();
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            // CanDraw is true from the first vertex, so the distance label shows before any
            // preview segment exists.
            if (CanDraw)
            {
                if (m_poly != null)
                    m_poly.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
                
                if (m_distanceTxtFigure != null)
                {
                    if (!string.IsNullOrEmpty(m_distanceTxtFigure.Text))
                    {
                        var height = GetShowTxtHeight();
                        m_distanceTxtFigure.Height = height;
                        m_distanceTxtFigure.HighlightDraw(graphics, m_view.ViewHandler, m_textPen, m_textBrush);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the rubber-band preview from a copy of the committed points plus the cursor
        /// point, leaving m_points unchanged. With no committed points the copy holds one point and
        /// m_poly stays null; with one committed point it becomes a two-point segment.
        /// </summary>
        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            PointD point = GetRefinementPoint(mouseLocation, decision);

            List<PointD> tempPoints = m_points.ToList();
            tempPoints.Add(new PointD(point));
            m_poly = CanMakeMovingPolyline(tempPoints.Count)
                ? new PolylineFigure(tempPoints.ToArray())
                : null;
            
            UpdateTwoPoints(point);
            UpdateShowDistText();
        }

        protected PointD GetRefinementPoint(Point mouseLocation, bool decision = false)
        {
            PointD point = new PointD(0.0, 0.0);

            SnapUtil.SetPoint(m_view, mouseLocation, ref point, decision);
            
            // The first vertex, and any point taken with orthogonal mode off, is returned as
            // snapped.
            if (m_points.Count == 0)                  return point;
            if (!m_canOrthogonalMode)                 return point;

            int n = m_points.Count - 1; 
            PointD p = m_points[n];
            // point 의 pixel 좌표도 넘겨준다. 
            Point pointInPixel = new Point(0,0);
            // The last vertex is converted to pixels so GeometryUtil.SetOrthogonalEndPoint can
            // compare it with the mouse location, which is also in pixels, before it adjusts the
            // world point.
            pointInPixel.X = (int)m_view.ViewHandler.XPositionToPixel(p.X);
            pointInPixel.Y = (int)m_view.ViewHandler.YPositionToPixel(p.Y);

            GeometryUtil.SetOrthogonalEndPoint(pointInPixel, mouseLocation, p, ref point);
        
            return point; 
        }

        /// <summary>
        /// Drops the preview and all committed vertices; EndDraw calls this after it creates a
        /// figure.
        /// </summary>
        protected override void Initialize()
        {
            m_poly = null;
            m_points.Clear();
        }

        public override bool CanDraw
        {
            get { return m_points.Count >= 1; } //텍스트 박스 보여주기위해서
        }

        protected bool CanMakeMovingPolyline(int numOfPoint)
        {
            if (numOfPoint < MIN_DRAW_POINT) return false;
            return true;
        }

        private bool CanMakeDrawPolyline()
        {
            if (m_poly == null) return false;
            var numOfPoint = m_poly.NumOfPoints;

            // None, Fill의 최소 점 갯수 2, 3
            if (DrawType == PolylineDrawType.None  && numOfPoint >= 2) return true;
            if (DrawType == PolylineDrawType.Fill && numOfPoint > 2) return true;
                        
            return false;
        }

        private void EndDraw()
        {
            IFigure tempFigure = null;

            // A plain polyline needs at least two vertices and a filled one at least three; with
            // fewer, no figure is made and the points are kept.
            if (m_points.Count > 1 && DrawType == PolylineDrawType.None)
            {
                tempFigure = new PolylineFigure(GeometryUtil.CopyPoints(m_points));
            }
            
            if (m_points.Count > 2 && DrawType == PolylineDrawType.Fill)
            {
                tempFigure = new FillPolylineFigure(GeometryUtil.CopyPoints(m_points), FillColor);
            }

            if (tempFigure != null)
            {
                CreateFigureAction(tempFigure);
                Initialize();
                m_view.UpdateDynamicView();
            }
            
            // Runs whether or not a figure was created.
            _prevPoint = _currPoint;
        }

        void m_textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CreateFigure(true);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                EndDraw();
                m_textBox.Dispose();
                m_view.RestoreSelectionMode();
            }
        }

        void CreateFigure(bool enterKeyPress = false)
        {
            // The length comes from the text box when it holds text (parsed with TryParse), and
            // otherwise from the label, which holds the cursor distance rounded to one decimal. A
            // click 5.04 units from the last vertex shows "5", so the new vertex lands 5.0 units
            // away in the same direction.
            double distance = 0;
            bool textResult = false;

            if (!string.IsNullOrEmpty(m_textBox.Text))
            {
                textResult = double.TryParse(m_textBox.Text, out distance);
            }
            else
            {
                distance = System.Convert.ToDouble(m_distanceTxtFigure.Text);
                textResult = true;
            }

            // A click while a snap point exists skips the length path and takes the snapped point,
            // whereas Enter always uses the length.
            var presentor = GetSnapController();

            //자동 스냅 기능때문에 추가
            bool result = (enterKeyPress || (!presentor.ExistSnapPoint));


            if (textResult && result)
            {
                //임의의 지점을 추가함 텍스트 박스 포지션이 업데이트 되지 않기위해서 input만 처리해 즉 dynamic 하지 않은 상태..
                double degree = GeometryUtil.GetAngle(_prevPoint, _currPoint);
                // The new vertex lies distance units from _prevPoint along the angle GetAngle
                // reports from _prevPoint to _currPoint, converted to radians for GetRotatePoint.
                var nextPoint = GeometryUtil.GetRotatePoint(new PointD(_prevPoint), distance, MathUtil.DegreeToRadian(degree));
                m_points.Add(nextPoint);

                Point absPos = new Point();
                ViewUtil.ConvertToPixelCoord(m_view, nextPoint, ref absPos);
                // Moves the mouse cursor to the new vertex's screen position so the next preview
                // segment starts there.
                Point screenPoint = m_activeCadcontrol.PointToScreen(absPos);
                System.Windows.Forms.Cursor.Position = screenPoint;

                //텍스트 초기화
                m_textBox.Text = "";
            }
            else if (presentor.ExistSnapPoint)
            {
                //스냅된 점을 있을 경우 그점을 추가함
                m_points.Add(new PointD(_currPoint));
                //텍스트 초기화
                m_textBox.Text = "";
            }
            else
                MessageBox.Show("숫자를 입력하십시오.");
        }

        /// <summary>
        /// Copies the last committed vertex and the given point into the segment fields; does
        /// nothing before the first vertex exists.
        /// </summary>
        private void UpdateTwoPoints(PointD currPoint)
        {
            int lastPointIndex = m_points.Count - 1;

            if (lastPointIndex < 0)
                return;

            _prevPoint = new PointD(m_points[lastPointIndex]);
            _currPoint = new PointD(currPoint);
        }

        private void UpdateShowDistText()
        {
            // Rounded to one decimal, so 3.26 becomes 3.3; CreateFigure reads this text back as
            // the default length.
            double distance = System.Convert.ToDouble(System.Math.Round(GeometryUtil.GetDistance(_prevPoint, _currPoint), 1));
            PointD centerPoint = GeometryUtil.GetCenterPoint(_prevPoint, _currPoint);
            var height = GetShowTxtHeight();
            m_distanceTxtFigure = new TextFigure(distance.ToString(), centerPoint, height);
        }
    }
}
