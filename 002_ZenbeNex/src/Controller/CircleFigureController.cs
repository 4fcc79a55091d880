/*
 * Mouse-driven editor for a circle figure. It has a center grip that moves the circle and a grip
 * on the right edge that changes the radius; dragging the body moves the whole circle. Mouse down
 * picks the operation from the grip or body hit. Mouse move changes only the ghost circle, and
 * mouse up applies the last position and records the action through the base controller. The grips
 * are placed from the committed circle and redrawn together with the ghost while an operation is
 * active.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;

using ZenbeNex.View;
using ZenbeNex.Util;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Circle Figure Controller
    /// </summary>
    public class CircleFigureController : BaseFigureController
    {
        protected CircleFigure m_circle;
        protected CircleFigure m_ghostCircle;

        protected IGripPoint m_radiusGrip;
        protected IGripPoint m_centerGrip;

        public CircleFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            // These casts with 'as' give null when the figure is not a circle.
            m_circle = (m_figure as CircleFigure);
            m_ghostCircle = (m_ghostFigure as CircleFigure);

            /* Draw the right size square grip */
            m_radiusGrip = new RectGripPoint(12f, 1);

            /* Draw the center circle grip */
            Color reverseColor = (view != null ? view.SurfaceColor : SystemColors.Window).ReverseColor();

            // The center grip is drawn in the reverse of the view's surface colour, or of the
            // system window colour when there is no view.
            m_centerGrip = new CircleGripPoint(12f, 2, reverseColor, GraphicsStyle.CircleGripColor);
        }

        public CircleFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        /// <summary>
        /// View, container and selection service are all null, so the center grip falls back to the
        /// window colour.
        /// </summary>
        public CircleFigureController(IFigure figure)
            : this(null, null, null, figure)
        {
        }

        #region ISelector Members

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Grips are placed from the current circle before hit testing, so a circle edited by
            // an earlier drag is matched correctly.
            Initialize();
            SetGripLocation();

            if (m_radiusGrip.Contains(m_view.ViewHandler, e.X, e.Y))
                SizeCatagory = m_radiusGrip.TagIndex;
            // The center grip is tested after the radius grip, so when a point lies in both grips
            // the center wins.
            if(m_centerGrip.Contains(m_view.ViewHandler, e.X, e.Y))
                SizeCatagory = m_centerGrip.TagIndex;

            // A body hit is checked only when no grip was hit, and it starts a whole-circle move.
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
            UpdateGeometry(e, false);
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The final update passes true for endAction to the snapping, then the base records
            // the change.
            UpdateGeometry(e, true);
            AddAction();
        }

        /// <summary>
        /// Refreshes the typed references from the base figure fields and moves the grips to match
        /// the circle.
        /// </summary>
        public override void Update()
        {
            m_circle = (m_figure as CircleFigure);
            m_ghostCircle = (m_ghostFigure as CircleFigure);
            SetGripLocation();
        }

        public override void Redraw(Graphics graphics)
        {
            m_centerGrip.Draw(graphics, m_view.ViewHandler);
            m_radiusGrip.Draw(graphics, m_view.ViewHandler);
            SetDefaultPenColor();
            // The ghost appears only while a move or resize is in progress.
            if (IsControllingTriggered)
                m_ghostCircle.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
        }
        #endregion

        void SetGripLocation()
        {
            // The radius grip sits at the circle's rightmost point; for example, center (10, 5)
            // with radius 3 puts it at (13, 5).
            m_radiusGrip.CenterPointX = m_circle.CenterX + m_circle.Radius;
            m_radiusGrip.CenterPointY = m_circle.CenterY;

            m_centerGrip.CenterPointX = m_circle.CenterX;
            m_centerGrip.CenterPointY = m_circle.CenterY;
        }

        void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            // Nothing changes unless mouse down started an operation.
            if (IsNotControllingTriggered) return;
            if (CanBodyMove)
            {
                MoveGhost();
            }
            else
            {
                SetSnapPoint(e.Location, endAction);
                var mpx = m_snapMovePoint.X;
                var mpy = m_snapMovePoint.Y;
                // The radius is the distance from the committed circle's center, not the ghost's,
                // to the snapped point; for example, center (0, 0) and point (3, 4) give radius 5.
                var cc = (CircleControlCategory) SizeCatagory;
                    
                // 拉伸半径操作
                if(cc == CircleControlCategory.CenterRight)
                    m_ghostCircle.Radius = GeometryUtil.GetDistance(m_circle.CenterX, m_circle.CenterY, mpx, mpy);

                // A center drag moves the ghost's center to the snapped point and keeps its
                // radius.
                if(cc == CircleControlCategory.Center)
                {
                    m_ghostCircle.CenterX = mpx;
                    m_ghostCircle.CenterY = mpy;
                }
            }        
        }
    }
}
