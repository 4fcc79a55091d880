/*
 * Lets the user edit an arc figure by dragging grips on a preview copy (the ghost) and then
 * calling AddAction on mouse-up. Mouse-down places three grips at the arc's start, middle and end
 * points and records the tag of the grip under the cursor as the size category. Mouse-move snaps
 * the cursor and hands it to a size strategy, which edits the ghost. Mouse-up applies the last
 * snapped point, recomputes the ghost's derived points and sweep, then calls AddAction. A toggle
 * switches between square grips with a centre-point strategy and circle grips with a three-point
 * strategy; the three-point strategy is also given the committed arc's points held in m_orgPoints.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class ArcFigureController : BaseFigureController
    {
        /// <summary>
        /// The figure being edited; Update re-reads it from m_figure, and this class only reads
        /// from it.
        /// </summary>
        private ArcFigure m_arc;
        /// <summary>
        /// Preview copy that both size strategies modify and that Redraw draws while a control is
        /// active.
        /// </summary>
        private ArcFigure m_ghostArc;
        /// <summary>
        /// Current grip positions at start, middle and end, filled by SetArcControlPoints and
        /// handed by reference to the grips.
        /// </summary>
        private PointD m_startPoint;
        private PointD m_middlePoint;
        private PointD m_endPoint;
        private ISizeStrategy m_centerPointSizeStgy;
        private ISizeStrategy m_point3SizeStgy;
        /// <summary>
        /// False at construction, so circle grips and the three-point strategy are used until
        /// ChangeSizeMethod flips it.
        /// </summary>
        private bool m_isRectGripControl;
        private readonly List<IGripPoint> m_rectGrips = new List<IGripPoint>();
        private readonly List<IGripPoint> m_circleGrips = new List<IGripPoint>();  
        /// <summary>
        /// Start, middle and end points of the committed arc at indexes FIR, MID and LST;
        /// Initialize and Update refill them, and the array is given by reference to
        /// Point3ArcSizeStrategy.
        /// </summary>
        protected PointD[] m_orgPoints = new PointD[]{
                PointD.Empty, PointD.Empty, PointD.Empty};
        private const int FIR = 0;
        private const int MID = 1;
        private const int LST = 2;
        private readonly Pen m_crossPen;
        
        #region Constructors
        public ArcFigureController
            (IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            m_arc = m_figure as ArcFigure;
            m_ghostArc = m_ghostFigure as ArcFigure;

            m_startPoint = PointD.Empty;
            m_middlePoint = PointD.Empty;
            m_endPoint = PointD.Empty;

            IGripCreator gc = new ArcRectGripCreator(ControllerDefine.GRIP_SIZE);
            m_rectGrips = gc.ControlGrips;
            // Circle grips are filled with the inverse of the view's surface colour so they
            // contrast with the background; with no view, Color.Empty is inverted instead.
            var fillColor = DrawUtil.ReverseColor(view != null ? view.SurfaceColor : Color.Empty);     
            gc = new ArcCircleGripCreator(ControllerDefine.GRIP_SIZE,fillColor,GraphicsStyle.CircleGripColor);
            m_circleGrips = gc.ControlGrips;

            // Both strategies are bound to the ghost arc held now; Update builds new ones when it
            // re-reads the ghost.
            m_centerPointSizeStgy = new CenterPointArcSizeStrategy(m_ghostArc);
            m_point3SizeStgy = new Point3ArcSizeStrategy(m_ghostArc,ref m_orgPoints);

            // Pen for the centre cross that Redraw draws at the arc's centre.
            m_crossPen = GraphicsFactory.GetPen("CrossPenID");
            m_crossPen.Color = GraphicsStyle.CrossPenColor;
            m_crossPen.Width = 1.0f;
            
            // Fills m_orgPoints from the committed arc before the first mouse-down.
            Initialize();
        }

        public ArcFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        public ArcFigureController(IFigure figure)
            : this(null, null, null, figure)
        {
        }
        #endregion

        #region CadController Override methods
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Every press starts from a fresh base state and refreshes m_orgPoints from the
            // committed arc.
            Initialize();

            // Grips are placed from the ghost, not the committed arc; in either grip list, index 0
            // takes the start point, 1 the middle and 2 the end.
            SetArcControlPoints(m_ghostArc, ref m_startPoint, ref m_middlePoint, ref m_endPoint);
            var gripPoints = GetGripPoints();
            gripPoints[0].SetCenterPoint(ref m_startPoint);
            gripPoints[1].SetCenterPoint(ref m_middlePoint);
            gripPoints[2].SetCenterPoint(ref m_endPoint);

            // SizeCatagory becomes the tag of the grip under the click; the square grips carry
            // tags 1, 2 and 3 (start, radius, end).
            SetSizeCategory(gripPoints, e.Location);

            // With no size control started, a press on the arc body starts a move; a press on a
            // grip starts a resize instead.
            if (IsNotSizeControlling)
            {
                if (m_arc.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
            else
            {
                OnSizeControlTriggered();
            }
        }

  
        /// <summary>
        /// Need to change the direction of the Angle
        /// </summary>
        /// <param name="e"></param>
        public override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                if (IsNotControllingTriggered) return;
                if (CanBodyMove) return;
                // Only while the start grip (1) or end grip (3) is being dragged, Space swaps the
                // ghost's two angles: start 30 and end 120 become start 120 and end 30, so the arc
                // keeps the same two endpoints but begins at the other one.
                if (SizeCatagory == 1 || SizeCatagory == 3)
                {
                    // Reverse.
                    var startAngle = m_ghostArc.StartAngle;
                    var endAngle = m_ghostArc.EndAngle;
                    m_ghostArc.StartAngle = endAngle;
                    m_ghostArc.EndAngle = startAngle;
                    m_view.UpdateDynamicView();
                }                
            }
        }
        public override void OnMouseMove(MouseEventArgs e)
        {
            // Moves are ignored until a press has started a move or a resize.
            if (IsNotControllingTriggered) return;
            if (CanBodyMove)
            {
                MoveGhost();
            }
            else
            {
                // The cursor is snapped first, and m_snapMovePoint, which SetSnapPoint sets, is
                // the position the strategy receives.
                SetSnapPoint(e.Location, false);              
                var posX = m_snapMovePoint.X;
                var posY = m_snapMovePoint.Y;
                // The strategy is chosen on each move, so toggling the size method mid-drag
                // changes how the rest of the drag is applied.
                var strategy = GetSizeStrategy();
                strategy.DoControl(SizeCatagory, posX, posY);
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (CanAddAction)
            {
                // On release after a resize, the last position is applied once more with the snap
                // flag true, and the ghost's start point, end point and sweep are then rebuilt
                // from its centre, radius and angles.
                if (!CanBodyMove)
                {
                    SetSnapPoint(e.Location, true);
                    var posX = m_snapMovePoint.X;
                    var posY = m_snapMovePoint.Y;
                    var strategy = GetSizeStrategy();
                    strategy.DoControl(SizeCatagory, posX, posY);
                    UpdateGhostArcGeometry();
                }
            }

            // AddAction runs on every release, including body moves and presses that started
            // nothing.
            AddAction();
        }

        public override  void Update()
        {
            // Both references are re-read from the base fields so the controller follows whatever
            // figures those fields now hold.
            m_arc = m_figure as ArcFigure;
            m_ghostArc = m_ghostFigure as ArcFigure;
            
            // Here the grips and the original points both come from the committed arc, not from
            // the ghost.
            SetArcControlPoints(m_arc, ref m_startPoint, ref m_middlePoint, ref m_endPoint);
            SetArcControlPoints(m_arc, ref m_orgPoints[FIR], ref m_orgPoints[MID], ref m_orgPoints[LST]);

            var gripPoints = GetGripPoints();
            gripPoints[0].SetCenterPoint(ref m_startPoint);
            gripPoints[1].SetCenterPoint(ref m_middlePoint);
            gripPoints[2].SetCenterPoint(ref m_endPoint);
            
            // The strategies are rebuilt so they edit the current ghost and are handed the
            // refreshed m_orgPoints.
            m_centerPointSizeStgy = new CenterPointArcSizeStrategy(m_ghostArc);
            m_point3SizeStgy = new Point3ArcSizeStrategy(m_ghostArc, ref m_orgPoints);
        }

        public override void Redraw(Graphics graphics)
        {
            SetDefaultPenColor();

            // Center Cross point...
            DrawUtil.DrawCenterCross(graphics, m_crossPen, m_view.ViewHandler, m_arc.CenterX, m_arc.CenterY);
            
            // Only the grips of the active mode are drawn, each at the point SetCenterPoint last
            // gave it.
            var gripPoints = GetGripPoints();
            foreach (var g in gripPoints)
            {
                g.Draw(graphics, m_view.ViewHandler);
            }

            // The ghost is drawn on top only while a move or resize is in progress.
            if (IsControllingTriggered)
            {
                m_ghostArc.HighlightDraw(graphics, m_view.ViewHandler,m_defaultPen, null);
            }
        }
        /// <summary>
        /// Sealed because the constructor calls it, so no subclass override can run before the
        /// subclass is constructed.
        /// </summary>
        public sealed override void Initialize()
        {
            base.Initialize();

            SetArcControlPoints(m_arc, ref m_orgPoints[FIR], ref m_orgPoints[MID], ref m_orgPoints[LST]);
        }
        #endregion

        /// <summary>
        /// Toggles between square grips with the centre-point strategy and circle grips with the
        /// three-point strategy; the next mouse-down places grips from the new mode.
        /// </summary>
        public override void ChangeSizeMethod()
        {
            // Double type : Rectangle and Middle-Circle.
            m_isRectGripControl = !m_isRectGripControl;
        }

        #region private methods
        /// <summary>
        /// The first grip that contains the click wins; if none does, SizeCatagory is not assigned
        /// here.
        /// </summary>
        private void SetSizeCategory(IEnumerable<IGripPoint> gripPoints, Point clickPoint)
        {            
            foreach (var grip in gripPoints)
            {
                if (grip.Contains(m_view.ViewHandler, clickPoint.X, clickPoint.Y))
                {
                    SizeCatagory = grip.TagIndex;
                    break;
                }
            }            
        }
        
        private ISizeStrategy GetSizeStrategy()
        {
            ISizeStrategy strategy = m_isRectGripControl ? m_centerPointSizeStgy : m_point3SizeStgy;
            return strategy;
        }

        private List<IGripPoint> GetGripPoints()
        {
            if (m_isRectGripControl) return m_rectGrips;
            else return m_circleGrips;
        }
        
        /// <summary>
        /// Start and end points sit on the circle at the two angles, converted from degrees, and
        /// the middle point at start plus half the sweep; for example, start 300 with a sweep of
        /// 120 gives 360, which wraps to 0.
        /// </summary>
        private void SetArcControlPoints(ArcFigure arc, ref PointD s, ref PointD m, ref PointD e)
        {
            var cx = arc.CenterX;
            var cy = arc.CenterY;
            var r = arc.Radius;
            var sa = arc.StartAngle;
            var ea = arc.EndAngle;

            s = GeometryUtil.GetRotatePoint(cx, cy, r, (MathUtil.DegreeToRadian(sa)));
            e = GeometryUtil.GetRotatePoint(cx, cy, r, (MathUtil.DegreeToRadian(ea)));

            var swpngl = GeometryUtil.GetSweepAngle(arc.StartAngle, arc.EndAngle);
            var midAngle = sa + (swpngl * 0.5);
            // A single subtraction is enough only while start plus half the sweep stays below 720.
            if (midAngle >= 360.0)
                midAngle = midAngle - 360.0;

            m = GeometryUtil.GetRotatePoint(cx, cy, r, (MathUtil.DegreeToRadian(midAngle)));
        }

        /// <summary>
        /// Brings the ghost's stored start point, end point and sweep angle in line with its angles
        /// and radius, since the centre-point strategy changes only angles and radius.
        /// </summary>
        private void UpdateGhostArcGeometry()
        {
            m_ghostArc.StartPoint = GeometryUtil.GetRotatePoint(m_ghostArc.CenterX, m_ghostArc.CenterY, m_ghostArc.Radius,
                                    MathUtil.DegreeToRadian(m_ghostArc.StartAngle));
            m_ghostArc.EndPoint = GeometryUtil.GetRotatePoint(m_ghostArc.CenterX, m_ghostArc.CenterY, m_ghostArc.Radius,
                                        MathUtil.DegreeToRadian(m_ghostArc.EndAngle));
            m_ghostArc.SweepAngle = GeometryUtil.GetSweepAngle(m_ghostArc.StartAngle, m_ghostArc.EndAngle);
        }
        #endregion
    }
}
