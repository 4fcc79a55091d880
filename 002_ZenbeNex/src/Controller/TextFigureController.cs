/*
 * Edits a text figure through up to four grips: a pivot grip at the text's insertion point, a
 * rotate grip at the end of the text's visible baseline segment, and, for align-box text, grips at
 * the two corners of its align box. A press runs Initialize and Update to place the grips, then
 * either picks the grip under the cursor or starts a body drag. Each move changes only the ghost,
 * through UpdateGeometry: its position, its angle or the ghost align box. The release snaps once
 * more and queues the matching action in the selection service's AfterMouseUpActions. Redraw shows
 * the segment, the grips, the align box and, during a drag, the highlighted ghost.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

using GuiLabs.Undo;

using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.Command;
using ZenbeNex.Kernel;


namespace ZenbeNex.Controller
{
    /// <summary>
    /// This is a Controller class for the Text entity.
    /// </summary>
    public class TextFigureController : BaseFigureController
    {
        #region "member variables"

        /// <summary>
        /// Ends of the visible baseline segment in logical coordinates, filled by
        /// SetTextVisibleSegmentGeometry; the start also serves as the centre when the rotate grip
        /// is dragged.
        /// </summary>
        private PointD m_startPoint = PointD.Empty;
        private PointD m_endPoint = PointD.Empty;

        private IGripPoint m_baseGrip;
        private IGripPoint m_rotateGrip;
        private IGripPoint m_abBaseGrip;
        private IGripPoint m_abRightTopGrip;
        /// <summary>
        /// Grips keyed by their TextControlCategory value; the key of the grip hit on mouse down
        /// becomes SizeCatagory.
        /// </summary>
        private Dictionary<int, IGripPoint> m_grips;

        /// <summary>
        /// Four corners of the figure's align box with its rotation applied, drawn as a dashed
        /// polygon; the ghost array holds the same shape with one corner moved by the current drag.
        /// </summary>
        private PointD[] m_abPoints;
        private PointD[] m_abGhostPoints;

        private readonly SolidBrush m_brush;

        /// <summary>
        /// Length of the visible segment measured on mouse down; the rotate drag reads its angle
        /// from the cursor against a circle of this radius round m_startPoint.
        /// </summary>
        private double m_rotRadius = 0d;

        /// <summary>
        /// Angle being dragged, after GetTextUnitAngle; Initialize resets it to zero and the
        /// release compares it with the figure's angle.
        /// </summary>
        private double m_rotAngle = 0d;

        #endregion

        public TextFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            var text = m_ghostFigure as TextFigure;
            text.FillColor = Color.White;

            m_baseGrip = new RectGripPoint(12, (int)TextControlCategory.PivotMove);
            // The rotate grip uses the reverse of the surface colour when a view is present, else
            // the fixed grip colour.
            var color = view != null ? DrawUtil.ReverseColor(view.SurfaceColor) : GraphicsStyle.CircleGripColor;
            m_rotateGrip = new CircleGripPoint(12, 
                (int)TextControlCategory.Rotate,
                color, GraphicsStyle.CircleGripColor);
            m_abBaseGrip = new RectGripPoint(12, (int)TextControlCategory.AlignBoxBasePoint);
            m_abRightTopGrip = new RectGripPoint(12, (int)TextControlCategory.AlignBoxRightTopPoint);

            m_abPoints = new PointD[4] {
                new PointD(0, 0), new PointD(0, 0),
                new PointD(0, 0), new PointD(0, 0)
            };
            m_abGhostPoints = new PointD[4] {
                new PointD(0, 0), new PointD(0, 0),
                new PointD(0, 0), new PointD(0, 0)
            };

            m_brush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            // The highlight brush takes the pen colour that the base constructor computed.
            m_brush.Color = m_defaultPen.Color;

            m_grips = new Dictionary<int, IGripPoint>();
            m_grips.Add((int)TextControlCategory.Rotate, m_rotateGrip); // Rotate
            m_grips.Add((int)TextControlCategory.PivotMove, m_baseGrip); // PivotMove
            m_grips.Add((int)TextControlCategory.AlignBoxBasePoint, m_abBaseGrip); // AlignBoxBase
            m_grips.Add((int)TextControlCategory.AlignBoxRightTopPoint, m_abRightTopGrip); // AlignBoxRightTop
        }

        public TextFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        /// <summary>
        /// Builds a controller with no view, container or selection service; the base constructor
        /// then falls back to the fixed ghost pen colour.
        /// </summary>
        public TextFigureController(IFigure figure)
            : this(null, null, null, figure)
        {
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize must come first so the ghost is reloaded, then Update, so that the grips
            // sit on the figure's current geometry before the cursor is tested against them.
            Initialize();
            Update();

            // The first grip found containing the cursor sets SizeCatagory and ends the search;
            // with no hit, SizeCatagory stays -1 from Initialize.
            foreach (var pair in m_grips)
            {
                var grip = pair.Value;
                if (grip.Contains(this.m_view.ViewHandler, e.X, e.Y))
                {
                    this.SizeCatagory = pair.Key;
                    break;
                }
            }

            // Get Rot circle radius
            if (SizeCatagory == (int)TextControlCategory.Rotate)
            {
                // The rotate radius is the length of the visible segment, for example 40 for a
                // segment from (0,10) to (40,10).
                m_rotRadius = GeometryUtil.GetDistance(
                    m_startPoint.X, m_startPoint.Y, m_endPoint.X, m_endPoint.Y);
            }

            // With no grip held, a hit on the figure body starts a body drag; with a grip held,
            // the CadControl is told that a size drag has started.
            if (this.IsNotSizeControlling)
            {
                if (Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    this.CanBodyMove = true;
                }
            }
            else
            {
                OnSizeControlTriggered();
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            this.UpdateGeometry(e);
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The final pass snaps with endAction set, so the snap controller can pull the release
            // point onto a snap point before the action reads m_snapMovePoint.
            UpdateGeometry(e, endAction: true);
            if (!CanAddAction) return;
            if (CanBodyMove)
            {
                AddMoveAction();
            }
            else
            {
                // Body drags use the base move action; otherwise the held grip picks the action,
                // and the last branch serves the rotate grip.
                var category = (TextControlCategory) SizeCatagory;
                if (category == TextControlCategory.PivotMove)
                {
                    var txtFig = Figure as IText;
                    if (txtFig != null)
                    {
                        // The move vector runs from the text's insertion point to the snapped
                        // release point; for example, text at (10,5) and a release at (13,9) give
                        // (3,4).
                        var vector = new Vector2D(
                            m_snapMovePoint.X - txtFig.X,
                            m_snapMovePoint.Y - txtFig.Y);
                        var action = new MoveAction(m_figure, vector);
                        m_selSvc.AfterMouseUpActions.Add(action);
                    }
                }
                else if (category == TextControlCategory.AlignBoxBasePoint)
                {
                    var abFig = Figure as AlignBoxTextFigure;
                    if (abFig != null)
                    {
                        // A new PointD built from m_snapMovePoint is handed over, because
                        // SetSnapPoint writes into that field's instance again on the next drag.
                        var action = new TextAlignBoxBasePointUptAction(abFig, m_view.ViewHandler, 
                            new PointD(m_snapMovePoint));
                        m_selSvc.AfterMouseUpActions.Add(action);
                    }
                }
                else if (category == TextControlCategory.AlignBoxRightTopPoint)
                {
                    var abFig = Figure as AlignBoxTextFigure;
                    if (abFig != null)
                    {
                        var action = new TextAlignBoxRightTopPointUptAction(abFig, m_view.ViewHandler,
                            new PointD(m_snapMovePoint));
                        m_selSvc.AfterMouseUpActions.Add(action);
                    }
                }
                else
                {
                    // The angle goes through GetTextUnitAngle once more, and an action is queued
                    // only when it differs from the figure's angle by more than 0.9999; a figure
                    // at 30 dragged to 30 gets no action, while 35 gets one.
                    MakeOrthogonalRotateAngle();
                    if (ChangedOneMoreDegreeAngle)
                    {
                        var action = new RotateTextAction<TextFigure>(
                                                    Figure as TextFigure,
                                                    m_rotAngle,
                                                    m_view.ViewHandler);
                        m_selSvc.AfterMouseUpActions.Add(action);                     
                        // The ghost receives its own array holding the action's hit-test path
                        // points, so a later change to either array leaves the other unchanged.
                        if (action.HitTestPath != null)
                        {
                            var orgPath = action.HitTestPath;
                            var len = orgPath.Length;
                            var hitPath = new PointD[len];
                            orgPath.CopyTo(hitPath, 0);
                            var text = GhostFigure as TextFigure;
                            if (text != null) text.PathPoints = hitPath;
                        }
                    }
                }
            }
        }

        #region "IFigureController member functions"

        public override void Initialize()
        {
            base.Initialize();
            // The ghost starts from the figure's current angle and the dragged angle is cleared.
            GhostFigure.RotationAngle = Figure.RotationAngle;
            m_rotAngle = 0d;
        }

        /// <summary>
        /// Recomputes the visible segment and moves each grip onto the figure: the pivot grip to
        /// the text's X,Y, the align box grips to its first and second corners, and the rotate grip
        /// to the segment end.
        /// </summary>
        public override void Update()
        {
            this.SetTextVisibleSegmentGeometry();
            var text = Figure as IText;
            if (text != null)
            {
                m_baseGrip.CenterPointX = text.X;
                m_baseGrip.CenterPointY = text.Y;
            }

            var alignBox = Figure as AlignBoxTextFigure;
            if (alignBox != null)
            {
                var abX1 = alignBox.AlignBoxX1;
                var abY1 = alignBox.AlignBoxY1;
                var abX2 = alignBox.AlignBoxX2;
                var abY2 = alignBox.AlignBoxY2;
                m_abBaseGrip.CenterPointX = abX1;
                m_abBaseGrip.CenterPointY = abY1;
                m_abRightTopGrip.CenterPointX = abX2;
                m_abRightTopGrip.CenterPointY = abY2;
                // The polygon corners are built from both box corners and the box's rotation
                // angle.
                GeometryUtil.SetAlignBoxPoints(abX1, abY1, abX2, abY2, alignBox.RotationAngle, ref m_abPoints);
            }
            m_rotateGrip.SetCenterPoint(ref m_endPoint);
        }

        public override void Redraw(Graphics graphics)
        {
            // The pen colour follows the current surface colour, while the brush keeps the colour
            // set at construction.
            SetDefaultPenColor();

            // Draw text visible segment
            double startX = m_view.ViewHandler.XPositionToPixel(m_startPoint.X);
            // The segment ends are stored in logical units and converted to pixels here.
            double startY = m_view.ViewHandler.YPositionToPixel(m_startPoint.Y);
            double endX = m_view.ViewHandler.XPositionToPixel(m_endPoint.X);
            double endY = m_view.ViewHandler.YPositionToPixel(m_endPoint.Y);
            graphics.DrawLine(m_defaultPen, (float)startX, (float)startY, (float)endX, (float)endY);

            // draw align box
            var alignBox = Figure as AlignBoxTextFigure;
            if (alignBox != null)
            {
                // The dash style is saved and restored before the ghost polygon is drawn, so only
                // the figure's box is dashed and the ghost box and highlight use the pen's own
                // style.
                DashStyle style = m_defaultPen.DashStyle;
                m_defaultPen.DashStyle = DashStyle.Dash;
                DrawUtil.DrawPolygon(graphics, m_defaultPen, m_view.ViewHandler, m_abPoints);
                m_abBaseGrip.Draw(graphics, m_view.ViewHandler);
                m_abRightTopGrip.Draw(graphics, m_view.ViewHandler);
                m_defaultPen.DashStyle = style;

                var category = (TextControlCategory) SizeCatagory;
                if (category == TextControlCategory.AlignBoxBasePoint || 
                    category == TextControlCategory.AlignBoxRightTopPoint)
                {
                    DrawUtil.DrawPolygon(graphics, m_defaultPen, m_view.ViewHandler, m_abGhostPoints);
                }
            }

            // draw text control points
            m_rotateGrip.SetCenterPoint(ref m_endPoint);
            // The rotate grip is placed on the segment end again before it is drawn.
            m_rotateGrip.Draw(graphics, m_view.ViewHandler);
            m_baseGrip.Draw(graphics, m_view.ViewHandler);

            // draw highlight ghost figure
            if (IsControllingTriggered)
            {
                // The ghost is highlighted only while a grip or body drag is active.
                GhostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_brush);
            }

        }

        #endregion

        #region "internal functions for drawing and controlling mouse event-figure"

        /// <summary>
        /// When the rotation's magnitude exceeds 1e-4, the first two path points form the segment;
        /// otherwise it is the bottom edge of the visible box, so Left 0, Right 40, Bottom 10 give
        /// (0,10) to (40,10). A figure that is not a TextFigure leaves the points unchanged.
        /// </summary>
        private void SetTextVisibleSegmentGeometry()
        {
            var text = Figure as TextFigure;
            if (text == null) return;
            double startX, startY, endX, endY;
            if (Math.Abs(text.RotationAngle) > 1.0e-4f)
            {
                startX = text.PathPoints[0].X;
                startY = text.PathPoints[0].Y;
                endX = text.PathPoints[1].X;
                endY = text.PathPoints[1].Y;
            }
            else
            {
                startX = text.VisibleBox.Left;
                startY = text.VisibleBox.Bottom;
                endX = text.VisibleBox.Right;
                endY = text.VisibleBox.Bottom;
            }
            m_startPoint.X = startX;
            m_startPoint.Y = startY;
            m_endPoint.X = endX;
            m_endPoint.Y = endY;
        }

        private void MakeOrthogonalRotateAngle()
        {
            // Passes the dragged angle with a unit of 5 to GeometryUtil.GetTextUnitAngle and keeps
            // the result.
            m_rotAngle = GeometryUtil.GetTextUnitAngle(m_rotAngle, 5d);
        }

        private bool ChangedOneMoreDegreeAngle
        {
            get
            {
                // The threshold is 1 less 1e-4, so any difference of 1 or more counts as a change.
                if (Math.Abs(m_rotAngle - Figure.RotationAngle) > 1.0 - 1.0e-4f) return true;
                return false;
            }
        }

        /// <summary>
        /// Starts from the figure's stored corners and replaces only the dragged one: the base grip
        /// moves corner 1 and any other category moves corner 2. With box (0,0)-(20,10) and the
        /// base grip dropped at (2,3), the ghost box becomes (2,3)-(20,10).
        /// </summary>
        private void UpdateGhostAlignBox(TextControlCategory tcc, PointD movePoint)
        {
            var abFig = Figure as AlignBoxTextFigure;
            if (abFig == null) return;
            var abX1 = abFig.AlignBoxX1;
            var abY1 = abFig.AlignBoxY1;
            var abX2 = abFig.AlignBoxX2;
            var abY2 = abFig.AlignBoxY2;
            if (tcc == TextControlCategory.AlignBoxBasePoint)
            {
                abX1 = movePoint.X;
                abY1 = movePoint.Y;
            }
            else
            {
                abX2 = movePoint.X;
                abY2 = movePoint.Y;
            }
            GeometryUtil.SetAlignBoxPoints(abX1, abY1, abX2, abY2,
                        abFig.RotationAngle, ref m_abGhostPoints);
        }

        private void UpdateGeometry(MouseEventArgs e, bool endAction=false)
        {
            // Nothing changes unless a grip or body drag is active.
            if (IsNotControllingTriggered) return;
            if (CanBodyMove)
            {
                // A body drag moves the ghost by one tick for each move event.
                MoveGhost();
            }
            else
            {
                // Grip drags use the snapped cursor position.
                SetSnapPoint(e.Location, endAction);
                var x = m_snapMovePoint.X;
                var y = m_snapMovePoint.Y;
                var category = (TextControlCategory)SizeCatagory;
                if (category == TextControlCategory.PivotMove)
                {
                    var text = GhostFigure as IText;
                    if (text != null)
                    {
                        text.X = x;
                        text.Y = y;
                    }
                }
                else if (category == TextControlCategory.AlignBoxBasePoint)
                {
                    UpdateGhostAlignBox(category, m_snapMovePoint);
                }
                else if (category == TextControlCategory.AlignBoxRightTopPoint)
                {
                    UpdateGhostAlignBox(category, m_snapMovePoint);
                }
                else
                {
                    // The angle comes from the cursor against the circle of radius m_rotRadius
                    // round the segment start and passes through the unit step; it is shown on the
                    // ghost only, and the figure changes through the release action.
                    m_rotAngle = GeometryUtil.GetCircularRotateAngle(
                            m_startPoint.X, m_startPoint.Y,
                            m_rotRadius, x, y);
                    MakeOrthogonalRotateAngle();
                    GhostFigure.RotationAngle = m_rotAngle;
                }
            }
        }

        #endregion
    }
}
