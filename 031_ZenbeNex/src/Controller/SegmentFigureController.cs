/*
 * Lets the user edit one line segment through three grips: start point, end point and center. A
 * mouse-down refreshes the grip positions from the live segment, then decides whether the press
 * hit a grip or the body. Mouse moves reshape or move the base class's ghost figure rather than
 * the segment itself. Mouse-up applies one last move with endAction set and then calls the base
 * class's AddAction. While Shift alone is held, a dragged endpoint goes through
 * GeometryUtil.SetOrthogonalPoint; dragging the center moves the whole ghost so that its midpoint
 * follows the snapped cursor.
 */
using ZenbeNex.Kernel;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class SegmentFigureController : BaseFigureController
    {
        /// <summary>
        /// The live figure seen as a segment; Update reads the grip positions from it.
        /// </summary>
        private ILineSegment m_segment;
        /// <summary>
        /// The ghost figure seen as a segment. Drags write to it and Redraw highlights it, so the
        /// live segment stays unchanged while the mouse moves.
        /// </summary>
        private ILineSegment m_ghostSegment;

        /// <summary>
        /// Each grip stores its SegmentControlCategory as TagIndex. OnMouseDown copies that value
        /// into SizeCatagory, and later moves use it to know which point to change.
        /// </summary>
        private readonly IGripPoint m_startGrip;
        private readonly IGripPoint m_endGrip;
        private readonly IGripPoint m_centerGrip;
        /// <summary>
        /// A single offset vector, reused on every center drag instead of creating a new one each
        /// move.
        /// </summary>
        private Vector2D m_mv;

        public SegmentFigureController(IView view,
            IFigureContainer ctner,
            ISelectionService selSvc,
            IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            m_segment = m_figure as ILineSegment;
            m_ghostSegment = m_ghostFigure as ILineSegment;

            m_startGrip = new RectGripPoint(12f, (int)SegmentControlCategory.StartPoint);
            m_endGrip = new RectGripPoint(12f, (int)SegmentControlCategory.EndPoint);
            // When the controller is built without a view, the center grip gets Color.Empty
            // instead of the inverted surface color.
            Color reversedColor = view != null ? DrawUtil.ReverseColor(view.SurfaceColor) : Color.Empty;
            m_centerGrip = new CircleGripPoint(12f, (int)SegmentControlCategory.CenterPoint, reversedColor, GraphicsStyle.CircleGripColor);

            m_mv = new Vector2D(0, 0);
        }

        public SegmentFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        /// <summary>
        /// Builds a controller that has no view, container or selection service.
        /// </summary>
        public SegmentFigureController(IFigure figure)
            : this(null, null, null, figure)
        {
        }

        #region Event Handling Methods

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize and Update run first so the grip centers match the segment's current
            // coordinates before any hit test.
            Initialize();
            Update();

            IViewHandler vh = m_view.ViewHandler;
            // Grips are tested in the order start, end, center, and the first hit wins. On a
            // zero-length segment, where all three grips sit on the same point, the start grip is
            // chosen.
            if (m_startGrip.Contains(vh, e.X, e.Y))
            {
                OnSizeControlTriggered();
                SizeCatagory = m_startGrip.TagIndex;
            }
            else if (m_endGrip.Contains(vh, e.X, e.Y))
            {
                OnSizeControlTriggered();
                SizeCatagory = m_endGrip.TagIndex;
            }
            else if (m_centerGrip.Contains(vh, e.X, e.Y))
            {
                OnSizeControlTriggered();
                SizeCatagory = m_centerGrip.TagIndex;
            }
            else if (IsNotSizeControlling)
            {
                if (m_figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
            else
            {
                // Size control is already active but the press missed every grip, so size control
                // is triggered again and the earlier SizeCatagory is kept.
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

        /// <summary>
        /// Works out a constrained point from the ghost's current endpoints and the grip being
        /// dragged, then writes it exactly like an unconstrained drag.
        /// </summary>
        private void UpdatePointOnOrthogonal(double x, double y, RichSegmentFigure rsf)
        {
            var p1 = new PointD(m_ghostSegment.X1, m_ghostSegment.Y1);
            var p2 = new PointD(m_ghostSegment.X2, m_ghostSegment.Y2);
            var p3 = new PointD(x, y);

            GeometryUtil.SetOrthogonalPoint(p1, p2, SizeCatagory, ref p3);
            UpdatePointOnNormal(p3.X, p3.Y, rsf);
        }

        /// <summary>
        /// Writes to the endpoint that SizeCatagory names. A RichSegmentFigure uses its own update
        /// methods, and any other segment gets its raw coordinates set. The center category, or any
        /// other value, changes nothing here.
        /// </summary>
        private void UpdatePointOnNormal(double x, double y, RichSegmentFigure rsf)
        {
            if (SizeCatagory == (int)SegmentControlCategory.StartPoint)
            {
                if (rsf != null)
                {
                    rsf.UpdateStartPoint(x, y);
                }
                else
                {
                    m_ghostSegment.X1 = x;
                    m_ghostSegment.Y1 = y;
                }
            }
            else if (SizeCatagory == (int)SegmentControlCategory.EndPoint)
            {
                if (rsf != null)
                {
                    rsf.UpdateEndPoint(x, y);
                }
                else
                {
                    m_ghostSegment.X2 = x;
                    m_ghostSegment.Y2 = y;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The final move passes endAction = true on to SetSnapPoint, and only after that is
            // the action added.
            UpdateGeometry(e, true);
            AddAction();
        }

        #endregion

        #region Core Methods

        public override void Update()
        {
            // The casts are read again because m_figure and m_ghostFigure are base-class fields,
            // so the cached references follow whatever those fields hold now.
            m_segment = m_figure as ILineSegment;
            m_ghostSegment = m_ghostFigure as ILineSegment;

            // The grips follow the live segment, not the ghost, so during a drag they stay where
            // they were until the next Update.
            m_startGrip.CenterPointX = m_segment.X1;
            m_startGrip.CenterPointY = m_segment.Y1;

            m_endGrip.CenterPointX = m_segment.X2;
            m_endGrip.CenterPointY = m_segment.Y2;

            m_centerGrip.CenterPointX = m_segment.CenterX;
            m_centerGrip.CenterPointY = m_segment.CenterY;
        }

        public override void Redraw(Graphics graphics)
        {
            IViewHandler vh = m_view.ViewHandler;

            m_startGrip.Draw(graphics, vh);
            m_endGrip.Draw(graphics, vh);

            m_centerGrip.Draw(graphics, vh);
            // The ghost outline is drawn only while a grip or body control is active.
            if (IsControllingTriggered)
                m_ghostFigure.HighlightDraw(graphics, vh, m_defaultPen, null);
        }

        private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            var m = m_view as CadControl;

            // Moves with no active control are ignored.
            if (IsNotControllingTriggered)
                return;

            if (CanBodyMove)
            {
                MoveGhost();
            }
            else
            {

                // 스냅 여부 확인.
                SetSnapPoint(e.Location, endAction);

                var action = (SegmentControlCategory)SizeCatagory;

                // 중심점을 이동할 때는 시계방향/반시계방향 계산할 필요없이 센터포인트 계산한 다음 이동만 하면 됨.
                if (action == SegmentControlCategory.CenterPoint)
                {
                    var segment = m_ghostFigure as ILineSegment;
                    double cache_centerX = segment.CenterX;
                    double cache_centerY = segment.CenterY;

                    // Example: ghost center (5,5) and snapped point (8,9) give an offset of (3,4),
                    // so after the move the midpoint sits on the cursor.
                    double ofstX = m_snapMovePoint.X - cache_centerX;
                    double ofstY = m_snapMovePoint.Y - cache_centerY;

                    m_mv.X = ofstX;
                    m_mv.Y = ofstY;

                    m_ghostFigure.Move(m_mv);
                }
                else
                {
                    double x = m_snapMovePoint.X;
                    double y = m_snapMovePoint.Y;
                    RichSegmentFigure rsf = m_ghostSegment as RichSegmentFigure;

                    // The test is for Shift alone: Shift+Ctrl is not equal to Keys.Shift, so that
                    // combination does a normal, unconstrained update.
                    if (Control.ModifierKeys == Keys.Shift)
                        UpdatePointOnOrthogonal(x, y, rsf);
                    else
                        UpdatePointOnNormal(x, y, rsf);

                }

            }
        }

        #endregion
    }
}
