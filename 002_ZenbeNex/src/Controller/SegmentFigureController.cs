/*
 * Lets the user drag a line segment's start, end or centre grip, or its body, by editing a ghost
 * copy. A mouse press re-syncs the grips to the figure and picks the first grip under the cursor,
 * checking start, then end, then centre, and records that grip's tag as the size category. If no
 * grip is hit, the press allows a body move when the figure itself is hit. Mouse moves and the
 * release feed UpdateGeometry, which moves the ghost bodily, translates it so its centre follows
 * the snapped cursor, or relocates one endpoint, optionally constrained by Shift; the release then
 * records the action. Redraw paints the three grips at the figure's current positions, and the
 * ghost while a control is active.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenbeNex.Controller
{
    public class SegmentFigureController : BaseFigureController
    {
        /// <summary>
        /// Typed views of the base class's figure and ghost. Update redoes both casts.
        /// </summary>
        private ILineSegment m_segment;
        private ILineSegment m_ghostSegment;
        private readonly IGripPoint m_startGrip;
        private readonly IGripPoint m_endGrip;
        private readonly IGripPoint m_centerGrip;
        /// <summary>
        /// Translation vector reused for centre drags and overwritten on each move.
        /// </summary>
        private Vector2D m_mv;

        #region constructors

        public SegmentFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            m_segment = m_figure as ILineSegment;
            m_ghostSegment = m_ghostFigure as ILineSegment;
            m_startGrip = new RectGripPoint(12f, (int)(SegmentControlCategory.StartPoint));
            m_endGrip = new RectGripPoint(12f, (int)(SegmentControlCategory.EndPoint));

            // The centre grip's fill is the reverse of the surface colour. With no view, as in the
            // figure-only constructor, the system window colour is used as the surface colour.
            var fillColor = view != null ? view.SurfaceColor : SystemColors.Window;
            var centralColor = DrawUtil.ReverseColor(fillColor);
            m_centerGrip = new CircleGripPoint(12f, (int)(SegmentControlCategory.CenterPoint), centralColor, GraphicsStyle.CircleGripColor);

            m_mv = new Vector2D(0, 0);
        }

        public SegmentFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure) { }

        public SegmentFigureController(IFigure figure)
            : this(null, null, null, figure) { }
        #endregion

        #region action

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Grips must be re-synced to the figure before hit testing; otherwise they would sit
            // at the positions left by the previous edit.
            this.Initialize();
            this.Update();

            var vh = m_view.ViewHandler;
            // Order matters when grips overlap, as on a very short segment: the start grip wins
            // over the end grip, and both win over the centre grip.
            if (m_startGrip.Contains(vh, e.X, e.Y))
            {
                this.OnSizeControlTriggered();
                this.SizeCatagory = m_startGrip.TagIndex;
            }
            else if (m_endGrip.Contains(vh, e.X, e.Y))
            {
                this.OnSizeControlTriggered();
                this.SizeCatagory = m_endGrip.TagIndex;
            }
            else if (m_centerGrip.Contains(vh, e.X, e.Y))
            {
                this.OnSizeControlTriggered();
                this.SizeCatagory = m_centerGrip.TagIndex;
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
                this.OnSizeControlTriggered();
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {

        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            this.UpdateGeometry(e);
        }

        private void UpdatePointOnOrthogonal(double x, double y, RichSegmentFigure rsf)
        {
            // This is the Shift-constrained path. GeometryUtil.SetOrthogonalPoint adjusts p from
            // the ghost's current endpoints and the category of the dragged end, and the adjusted
            // point is then applied like an unconstrained one.
            var p1 = new PointD(m_ghostSegment.X1, m_ghostSegment.Y1);
            var p2 = new PointD(m_ghostSegment.X2, m_ghostSegment.Y2);
            var p = new PointD(x, y);
            GeometryUtil.SetOrthogonalPoint(p1, p2, SizeCatagory, ref p);
            this.UpdatePointOnNormal(p.X, p.Y, rsf);
        }

        private void UpdatePointOnNormal(double x, double y, RichSegmentFigure rsf)
        {
            // Rich segments are updated through their own methods; plain segments have their
            // coordinates written directly. Any other category, such as the centre, changes
            // nothing here.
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
            if (SizeCatagory == (int)SegmentControlCategory.EndPoint)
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
            // The final position is computed with endAction set, which is passed on to the snap,
            // before the action is recorded.
            this.UpdateGeometry(e, true);
            AddAction();
        }


        #endregion

        #region Draw
        public override void Update()
        {
            // Update dereferences m_segment, so the figure must be a line segment. The casts are
            // redone each time so the grips follow whatever figure and ghost the base currently
            // holds.
            m_segment = m_figure as ILineSegment;
            m_ghostSegment = m_ghostFigure as ILineSegment;
            m_startGrip.CenterPointX = m_segment.X1;
            m_startGrip.CenterPointY = m_segment.Y1;
            m_endGrip.CenterPointX = m_segment.X2;
            m_endGrip.CenterPointY = m_segment.Y2;
            // The centre grip sits at the figure's CenterX and CenterY.
            m_centerGrip.CenterPointX = m_segment.CenterX;
            m_centerGrip.CenterPointY = m_segment.CenterY;
        }

        public override void Redraw(Graphics graphics)
        {
            var vh = m_view.ViewHandler;
            m_startGrip.Draw(graphics, vh);
            m_endGrip.Draw(graphics, vh);
            m_centerGrip.Draw(graphics, vh);
            // Grips mark the figure's current positions, and the ghost is outlined only while a
            // control is in progress.
            if (this.IsControllingTriggered)
                m_ghostFigure.HighlightDraw(graphics, vh, m_defaultPen, null);
        }
        
        
        private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            var cad = m_view as CadControl;
            // No mouse input changes the ghost until a press has triggered a grip or body control.
            if (this.IsNotControllingTriggered) return;

            // Set ghost
            if (CanBodyMove)
            {              
                MoveGhost();
            }
            else
            {
               
                SetSnapPoint(e.Location, endAction);

                SegmentControlCategory sizeFlag = (SegmentControlCategory)SizeCatagory;
                if (sizeFlag == SegmentControlCategory.CenterPoint)
                {
                    var seg = m_ghostFigure as ILineSegment;
                    var cx = seg.CenterX;
                    var cy = seg.CenterY;
                    // A centre drag moves the ghost by the gap between its current centre and the
                    // snapped point. For example, a centre of (5, 5) and a snap point of (8, 3)
                    // give a move of (3, -2), so the centre lands on the snap point.
                    var mx = m_snapMovePoint.X - cx;
                    var my = m_snapMovePoint.Y - cy;
                    m_mv.X = mx;
                    m_mv.Y = my;
                    m_ghostFigure.Move(m_mv);
                }
                else
                {
                    var cx = m_snapMovePoint.X;
                    var cy = m_snapMovePoint.Y;
					var rsf=m_ghostSegment as RichSegmentFigure;
                    // The test is equality with Keys.Shift, so only Shift on its own takes the
                    // constrained path. Shift combined with Ctrl or Alt takes the unconstrained
                    // one.
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        this.UpdatePointOnOrthogonal(cx, cy, rsf);
                    }
                    else
                        this.UpdatePointOnNormal(cx, cy, rsf);
                }
               
            }
        }
        #endregion Draw
    }
}
