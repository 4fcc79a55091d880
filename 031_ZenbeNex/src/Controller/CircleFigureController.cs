/*
 * Lets the user drag a circle's center grip to move its center, its right-hand grip to change its
 * radius, or its body to move it. Mouse down resets state, places both grips from the committed
 * circle and stores the hit grip's tag in SizeCatagory; mouse move and mouse up move or reshape
 * the ghost circle, and mouse up then queues the move or geometry action through the base class.
 * Redraw paints both grips and, during a drag, outlines the ghost.
 */
using System;
using System.Drawing;
using GuiLabs.Undo;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;

using Lemonade.Mathmatics;



namespace ZenbeNex.Controller
{
    // 図形エディタで利用する図形コントローラ
    public class CircleFigureController : BaseFigureController
    {
        /// <summary>
        /// Typed views of m_figure and m_ghostFigure; the methods below assume both hold
        /// CircleFigure objects.
        /// </summary>
        protected CircleFigure m_circle;
        protected CircleFigure m_ghostCircle;

        protected IGripPoint m_radiusGrip;
        protected IGripPoint m_centerGrip;

        public CircleFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            m_circle = m_figure as CircleFigure;
            m_ghostCircle = m_ghostFigure as CircleFigure;

            // Each grip's tag is a CircleControlCategory value. When a grip is hit the tag is
            // copied into SizeCatagory, and UpdateGeometry casts it back to choose the edit. The
            // center grip's color is the reverse of the view surface color, or of
            // SystemColors.Window when there is no view.
            m_radiusGrip = new RectGripPoint(12.0f, (int)CircleControlCategory.CenterRight);
            Color color = DrawUtil.ReverseColor(view != null ? view.SurfaceColor : SystemColors.Window);
            m_centerGrip = new CircleGripPoint(12.0f, (int)CircleControlCategory.Center, color, GraphicsStyle.CircleGripColor);
        }

        public CircleFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {

        }

        public CircleFigureController(IFigure figure)
            : this(null, null, null, figure)
        {

        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            SetGripLocation();

            // The center grip is tested last, so it wins when both grips contain the pointer; with
            // a radius of 0, for example, both grips sit at the same point and the center is
            // chosen.
            if (m_radiusGrip.Contains(m_view.ViewHandler, e.X, e.Y)) SizeCatagory = m_radiusGrip.TagIndex;
            if (m_centerGrip.Contains(m_view.ViewHandler, e.X, e.Y)) SizeCatagory = m_centerGrip.TagIndex;

            // The body is hit tested only when no grip was hit.
            if (IsNotSizeControlling)
            {
                if (m_circle.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
            else
            {
                OnSizeControlTriggered();
            }

        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            UpdateGeometry(e);
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The final update passes endAction, so a snap controller's point can decide the final
            // geometry before the action is queued.
            UpdateGeometry(e, true);

            AddAction();
        }


        /// <summary>
        /// Recasts the figures in case Figure or GhostFigure were replaced through the properties,
        /// then moves the grips to match.
        /// </summary>
        public override void Update()
        {
            m_circle = m_figure as CircleFigure;
            m_ghostCircle = m_ghostFigure as CircleFigure;
            SetGripLocation();
        }


        public override void Redraw(Graphics graphics)
        {
            m_centerGrip.Draw(graphics, m_view.ViewHandler);
            m_radiusGrip.Draw(graphics, m_view.ViewHandler);

            SetDefaultPenColor();
            
            // The ghost outline is drawn only while a grip or body drag is active.
            if (IsControllingTriggered) m_ghostCircle.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
            
        }

        /// <summary>
        /// Places the grips on the committed circle, not on the ghost, so they stay put during a
        /// drag. For a center of (10, 5) and a radius of 3, the radius grip sits at (13, 5).
        /// </summary>
        private void SetGripLocation()
        {
            m_radiusGrip.CenterPointX = m_circle.CenterX + m_circle.Radius;
            m_radiusGrip.CenterPointY = m_circle.CenterY;

            m_centerGrip.CenterPointX = m_circle.CenterX;
            m_centerGrip.CenterPointY = m_circle.CenterY;
        }


        /// <summary>
        /// Does nothing when idle. A radius drag sets the ghost radius to the distance from the
        /// committed center to the snapped point: a center of (0, 0) and a point of (3, 4) give 5.
        /// A center drag moves the ghost center and leaves its radius unchanged.
        /// </summary>
        private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            if (IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                MoveGhost();
            }
            else
            {
                SetSnapPoint(e.Location, endAction);

                double mx = m_snapMovePoint.X;
                double my = m_snapMovePoint.Y;

                CircleControlCategory category = (CircleControlCategory)SizeCatagory;

                if (category == CircleControlCategory.CenterRight)
                    m_ghostCircle.Radius = GeometryUtil.GetDistance(m_circle.CenterX, m_circle.CenterY, mx, my);

                if (category == CircleControlCategory.Center)
                {
                    m_ghostCircle.CenterX = mx;
                    m_ghostCircle.CenterY = my;
                }
            }
        }


    }


}
