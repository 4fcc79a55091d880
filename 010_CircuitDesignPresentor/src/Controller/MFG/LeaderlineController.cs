/*
 * Edits a leader line held as a CompoundFigure through three grips. The grips sit on the first
 * segment's start, on the joint, and on the end of the optional second segment. Mouse down
 * refreshes the grips from the figure and picks either a grip (SizeCatagory) or a body move. Mouse
 * move copies the ghost's segments into the scratch segments _cls1 and _cls2, edits them, rebuilds
 * the arrowhead, and writes them back only if that succeeds. Mouse up runs a final update and then
 * records the action with AddAction.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
// using Lemonade.CacheDB; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using UndoAction = GuiLabs.Undo.Action;




namespace CircuitDesignPresentor.Controller.MFG
{
    public class LeaderlineController : BaseFigureController
    {
        /// <summary>
        /// Grip tags 0, 1 and 2 become SizeCatagory and pick the branch in UpdateGeometry.
        /// </summary>
        List<IGripPoint> _grips;
        /// <summary>
        /// Scratch copies of the two segments, so an edit can be thrown away without touching the
        /// ghost.
        /// </summary>
        LineSegment _cls1;
        LineSegment _cls2;

        #region < Constructor&Destructor >
        public LeaderlineController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            _grips = new List<IGripPoint>() { new RectGripPoint(12, 0), new RectGripPoint(12, 1), new RectGripPoint(12, 2) };
            _cls1 = new LineSegment(0, 0, 0, 0);
            _cls2 = new LineSegment(0, 0, 0, 0);
        }

        public LeaderlineController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure) { }

        public LeaderlineController(IFigure figure)
            : this(null, null, null, figure) { }
        #endregion



        #region < Override Method : Mouse & Key Event >
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Grips are refreshed before the hit test so they match the figure's current position.
            Initialize();
            Update();

            IViewHandler vh = m_view.ViewHandler;
            // The first grip containing the pointer wins; with no second segment grips 1 and 2
            // coincide, so grip 1 is chosen.
            for (int i = 0; i < _grips.Count; i++)
            {
                if (_grips[i].Contains(vh, e.X, e.Y))
                {
                    SizeCatagory = _grips[i].TagIndex;
                    break;
                }
            }

            // A body move starts only when no grip was hit and the pointer is on the figure
            // itself.
            if (IsNotSizeControlling)
            {
                if (m_figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
            else OnSizeControlTriggered();
        }

        public override void OnKeyDown(KeyEventArgs e) { }

        public override void OnMouseMove(MouseEventArgs e)
        {
            UpdateGeometry(e);
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            UpdateGeometry(e, true);
            AddAction();
        }

        public override void Update()
        {
            CompoundFigure cf = m_figure as CompoundFigure;
            if (cf == null) return;

            // Grip 2 falls back to the first segment's end and is moved to the second segment's
            // end when that segment exists.
            var l1 = cf.Figures[0] as ILineSegment;
            if (l1 != null)
            {
                _grips[0].CenterPointX = l1.X1;
                _grips[0].CenterPointY = l1.Y1;
                _grips[1].CenterPointX = l1.X2;
                _grips[1].CenterPointY = l1.Y2;
                _grips[2].CenterPointX = l1.X2;
                _grips[2].CenterPointY = l1.Y2;
            }

            var l2 = cf.Figures[1] as ILineSegment;
            if (l2 != null)
            {
                _grips[2].CenterPointX = l2.X2;
                _grips[2].CenterPointY = l2.Y2;
            }
        }

        public override void Redraw(Graphics graphics)
        {
            IViewHandler vh = m_view.ViewHandler;
            foreach (IGripPoint gr in _grips) gr.Draw(graphics, vh);
            if (IsControllingTriggered) m_ghostFigure.HighlightDraw(graphics, vh, m_defaultPen, null);
        }
        #endregion








        private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            // Update Controlling State
            if (IsNotControllingTriggered) return;

            // figure move
            if (CanBodyMove)
            {
                // A body move shifts the whole ghost and skips the per-segment editing below.
                MoveGhost();
                return;
            }

            // Control Setting
            SetSnapPoint(e.Location, endAction);

            CompoundFigure cf = m_ghostFigure as CompoundFigure;
            if (cf == null) return;

            var l1 = cf.Figures[0] as ILineSegment;
            if (l1 == null) return;
            Set(l1, _cls1);

            var l2 = cf.Figures[1] as ILineSegment;
            // True only when Shift is the sole modifier held; Shift combined with Ctrl does not
            // constrain.
            bool isShift = Control.ModifierKeys == Keys.Shift;
            // If there is no second segment, Set does nothing and _cls2 keeps its previous values.
            Set(l2, _cls2);

            if (SizeCatagory == 0)
            {
                _cls1.X1 = m_snapMovePoint.X;
                _cls1.Y1 = m_snapMovePoint.Y;

                if (isShift)
                {
                    // Locks the line to its dominant axis; for example a start at (10,3) with end
                    // (0,0) has dx 10 > dy 3, so Y1 becomes 0 and the line is horizontal.
                    if (CanHorizontalOthogonal(_cls1)) _cls1.Y1 = _cls1.Y2;
                    else _cls1.X1 = _cls1.X2;
                }
            }

            if (SizeCatagory == 1)
            {
                _cls1.X2 = m_snapMovePoint.X;
                _cls1.Y2 = m_snapMovePoint.Y;

                if (isShift)
                {
                    if (CanHorizontalOthogonal(_cls1)) _cls1.Y2 = _cls1.Y1;
                    else _cls1.X2 = _cls1.X1;
                }

                // Moving the joint also moves the second segment's start, so the two segments stay
                // connected.
                if (l2 != null)
                {
                    _cls2.X1 = _cls1.X2;
                    _cls2.Y1 = _cls1.Y2;
                }
            }

            if (SizeCatagory == 2)
            {
                if (l2 != null)
                {
                    _cls2.X2 = m_snapMovePoint.X;
                    _cls2.Y2 = m_snapMovePoint.Y;

                    if (isShift)
                    {
                        if (CanHorizontalOthogonal(_cls2)) _cls2.Y2 = _cls2.Y1;
                        else _cls2.X2 = _cls2.X1;
                    }
                }
            }

            // The arrowhead is rebuilt only when the first segment changed. If it becomes too
            // short, nothing is written back and the ghost keeps its last valid shape.
            if (SizeCatagory == 0 || SizeCatagory == 1)
            {
                // Index 1 is tried first, then index 2 when a second segment occupies index 1.
                var fpf = cf.Figures[1] as FillPolylineFigure;
                if (fpf == null) fpf = cf.Figures[2] as FillPolylineFigure;

                if (fpf == null) return;

                if (UpdateArrowGeometry(fpf, _cls1))
                {
                    Set(_cls1, l1);
                    Set(_cls2, l2);
                }
            }
            else
            {
                Set(_cls1, l1);
                Set(_cls2, l2);
            }



        }

        /// <summary>
        /// Builds a triangle with its tip at the segment start and a base 2.5 units along the line,
        /// 0.425 units to each side. For example, (0,0)-(10,0) gives the points (0,0), (2.5,0.425)
        /// and (2.5,-0.425). A length under 2.5 after the 1.001 slack returns false.
        /// </summary>
        private bool UpdateArrowGeometry(FillPolylineFigure fpf, ILineSegment ls)
        {
            double len = ls.Length * 1.001;
            double w = 2.5;
            double h = 0.85 / 2;

            if (len < w) return false;

            double x1 = ls.X1, y1 = ls.Y1;

            Vector2D dv = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
            // Safe to normalize because len >= w guarantees a non-zero direction.
            dv.ToNormalize();

            double tx = x1 + dv.X * w;
            double ty = y1 + dv.Y * w;

            Vector2D dv2 = new Vector2D(-dv.Y, dv.X);
            Vector2D dv3 = new Vector2D(-dv2.X, -dv2.Y);

            double x2 = tx + dv2.X * h;
            double y2 = ty + dv2.Y * h;
            double x3 = tx + dv3.X * h;
            double y3 = ty + dv3.Y * h;

            fpf.SetPointAt(new PointD(x1, y1), 0);
            fpf.SetPointAt(new PointD(x2, y2), 1);
            fpf.SetPointAt(new PointD(x3, y3), 2);

            return true;
        }

        /// <summary>
        /// True when the horizontal extent is larger; equal extents go to vertical.
        /// </summary>
        private bool CanHorizontalOthogonal(ILineSegment ls)
        {
            double sx = Math.Abs(ls.X2 - ls.X1);
            double sy = Math.Abs(ls.Y2 - ls.Y1);
            if (sy < sx) return true;
            else return false;
        }

        /// <summary>
        /// Copies the endpoints one by one; a null on either side makes it a no-op.
        /// </summary>
        private void Set(ILineSegment src, ILineSegment dst)
        {
            if (src == null || dst == null) return;

            dst.X1 = src.X1;
            dst.Y1 = src.Y1;
            dst.X2 = src.X2;
            dst.Y2 = src.Y2;
        }
    }
}
