/*
 * Lets the user resize, rotate or move an image figure, working on a ghost copy that previews the
 * change until mouse-up records an action. Mouse-down picks the mode: the rotation grip is tested
 * first, then the four corner grips (the corner opposite the one grabbed becomes the pivot), and
 * otherwise a hit on the body allows a move. Resizing is computed in the figure's unrotated frame
 * and keeps the image's pixel aspect ratio. For a rotated figure, the ghost is then shifted so
 * that its held corner stays where it was. Rotating turns the ghost about its center. Corner
 * points, grip centers, the rotation handle and the reverse angle are shared fields, refreshed by
 * Update and on mouse-down before hit tests use them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;

namespace ZenbeNex.Controller
{
    public class ImageFigureController : BaseFigureController
    {
        /// <summary>
        /// Fixed corner of a resize, rotated back into the figure's unrotated frame when the figure
        /// has an angle.
        /// </summary>
        protected PointD m_startPoint = PointD.Empty;
        /// <summary>
        /// World position of the fixed corner before any back-rotation.
        /// </summary>
        protected PointD m_holdPoint = PointD.Empty;
        /// <summary>
        /// Last mouse point rotated back into the unrotated frame. It is only set for rotated
        /// figures.
        /// </summary>
        protected PointD m_movePoint = PointD.Empty;

        protected IRect m_rect;
        protected IRect m_ghostRect;
        protected List<IGripPoint> m_grips = new List<IGripPoint>();
        /// <summary>
        /// Negative of the figure's rotation angle in radians. Rotating by it takes world points
        /// into the unrotated frame where resizing is done.
        /// </summary>
        protected double m_revRad;
        /// <summary>
        /// Boundary corner index (0 to 3) that stays fixed during a resize. It is always the corner
        /// diagonally opposite the grabbed grip.
        /// </summary>
        protected int m_holdingIdx;

        protected RectangleFigure m_dbgRect;
        protected SegmentFigure m_rotationHandleSegment;
        protected IGripPoint m_rotGrip;
        protected PointD m_rotGripPoint = PointD.Empty;
        /// <summary>
        /// Radius used to turn the mouse position into an angle. It is taken from the handle length
        /// when rotation starts.
        /// </summary>
        protected double m_rotDistance;
        /// <summary>
        /// Rotation angle in degrees from the last rotate drag.
        /// </summary>
        protected double m_rotAngle;
        /// <summary>
        /// Corners in the order (X1,Y2), (X2,Y2), (X2,Y1), (X1,Y1) for an unrotated figure, or the
        /// first four boundary polygon points when rotated. Grip i is centered on corner i.
        /// </summary>
        protected PointD[] m_rectCornerPoints = new[] { PointD.Empty, PointD.Empty, PointD.Empty, PointD.Empty };

        protected RectangleFigure m_dgbOrgRect;
        /// <summary>
        /// Pivot of rotation: the figure's center, taken from the boundary diagonal when the figure
        /// is rotated.
        /// </summary>
        protected PointD m_rotCenter = PointD.Empty;

        public ImageFigureController(View.IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            m_rect = m_figure as IRect;
            m_ghostRect = m_ghostFigure as IRect;

            /// Creates rectangle grip points.
            IGripCreator gc = new RectGripCreator(12F);
            m_grips = gc.ControlGrips;

            // The reverse angle is needed before the first resize, because
            // SetRectGripPivotLocation and NormalizeGhostRect rotate points by it.
            m_revRad = MathUtil.DegreeToRadian(-m_figure.RotationAngle);
            // for debug
            m_dbgRect = new RectangleFigure(m_rect);
            m_rotationHandleSegment = new SegmentFigure(0, 0, 0, 0);
            // The grip color is the reverse of the drawing surface color, falling back to the
            // window color when no view is given.
            Color rotGripColor = ZenbeNex.View.DrawUtil.ReverseColor(view != null ? view.SurfaceColor : SystemColors.Window);

            // rotation grip center
            m_rotGrip = new CircleGripPoint(12F, 1, rotGripColor, ZenbeNex.View.GraphicsStyle.CircleGripColor);

            // for debug
            m_dgbOrgRect = new RectangleFigure(m_rect.X1, m_rect.Y1, m_rect.X2, m_rect.Y2);

            // The handle must be built before SetRotGrip, which puts the grip on the handle's far
            // end.
            SetRotateHandlerGeometry(m_figure);
            SetRotGrip();
            SetRotateCenter(m_figure);
        }

        public ImageFigureController(ICadPresentor cp, IFigure figure) : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        /// <summary>
        /// Passes null for the view, container and selection service.
        /// </summary>
        public ImageFigureController(IFigure figure) : this(null, null, null, figure)
        {
        }

        public override void OnMouseDown(MouseEventArgs e, View.IHitTestInfo hitInfo)
        {
            // Hit testing needs current corners and grips, so SetSizeControlCategory refreshes
            // them before testing the click.
            Initialize();
            SetSizeControlCategory(e.Location);
            // Needs the category just set, and the pivot corner must be fixed before any mouse
            // move reshapes the ghost.
            SetRectGripPivotLocation();

            // for rotation
            UpdateRotDistance();
            // With no grip hit, a click inside the figure body turns the gesture into a move of
            // the ghost.
            if (IsNotSizeControlling)
            {
                BaseFigure bf = m_rect as BaseFigure;
                if (bf.HitTest(hitInfo, m_view.ViewHandler))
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
            // Does not any action with out triggering.
            if (IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                // A body drag translates the ghost as a whole. Resize and rotate go through
                // UpdateGeometry.
                MoveGhost();
            }
            else
                UpdateGeometry(e, false); // not mouse up, general mouse move
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The final snapped point is applied with endAction true before the handle is rebuilt
            // from the reshaped ghost.
            UpdateGeometry(e, true); // mouse up, action ends

            if (IsControllingTriggered)
            {
                SetRotateHandlerGeometry(m_ghostFigure);
                SetRotGrip();
                SetRotateCenter(m_ghostFigure);

                // update reverted rotation angle
                if (SizeCatagory == (int)RectControlCategory.Rotate)
                {
                    UpdateReverseRotationAngle(m_ghostFigure.RotationAngle);
                }
            }
             
            AddAction();
        }

        public override void Update()
        {
            m_rect = m_figure as IRect;
            m_ghostRect = m_ghostFigure as IRect;
            // The handle, grip and pivot follow the ghost, while corners and grips below follow
            // m_figure.
            SetRotateHandlerGeometry(m_ghostFigure);
            SetRotGrip();
            SetRotateCenter(m_ghostFigure);

            UpdateRotDistance();
            SetRectCornerPoints();
            UpdateReverseRotationAngle(m_figure.RotationAngle);
            SetRectCornerPoints();
            SetGripPointsLocation();
        }

        /// <summary>
        /// Draws the ghost in the default color only while a gesture is active, then the figure in
        /// CadetBlue, the rotation handle in SlateGray, and the grips. The pen color is restored at
        /// the end.
        /// </summary>
        public override void Redraw(Graphics graphics)
        {
            SetDefaultPenColor();
            var originalColor = m_defaultPen.Color;

            if (IsControllingTriggered)
            {
                BaseFigure bf = m_ghostRect as BaseFigure;
                bf.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
            }

            m_defaultPen.Color = Color.CadetBlue;
            m_figure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);

            // The handle is rebuilt from the figure on each draw, so its 20-pixel length follows
            // the current zoom.
            SetRotateHandlerGeometry(m_figure);
            SetRotGrip();

            m_defaultPen.Color = Color.SlateGray;
            m_rotationHandleSegment.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
            m_rotGrip.Draw(graphics, m_view.ViewHandler);

            foreach (var item in m_grips)
            {
                item.Draw(graphics, m_view.ViewHandler);
            }

            m_defaultPen.Color = originalColor;
        }

        // this algorithm is appropriated for top-left grip catergory
        private void SetRotateCenter(IFigure figure)
        {
            // For example, an unrotated rectangle from (0,0) to (10,4) gives a pivot at (5,2).
            m_rotCenter = CenterPoint(figure);
        }
        // Sets the rotation handler segment and grip.
        // This algorithm is appropriated for top-left grip catgory
        private void SetRotateHandlerGeometry(IFigure figure)
        {
            // The handle starts at the midpoint of the top edge and points away from the figure,
            // perpendicular to that edge. Its length is then set to 20 pixels.
            double x = 0.0D;
            double y = 0.0D;
            double len = 0.0D;
            double wid = 0.0D;
            bool isActiveRotationFigure = false;
            var imgF = figure as ImageFigure;
            // A rotated image uses boundary edge 0 to 1. wid and len are that edge's x and y
            // extents, and (x, y) is its midpoint.
            if (figure.RotationAngle > 0.0D && imgF != null && imgF.BoundaryPolygon != null)
            {
                //rotation calculation
                wid = imgF.BoundaryPolygon.Points[1].X - imgF.BoundaryPolygon.Points[0].X;
                len = imgF.BoundaryPolygon.Points[1].Y - imgF.BoundaryPolygon.Points[0].Y;
                x = imgF.BoundaryPolygon.Points[0].X + wid * 0.5;
                y = imgF.BoundaryPolygon.Points[0].Y + len * 0.5;
                isActiveRotationFigure = true;
            }

            var rect = figure as IRect;
            // An unrotated rectangle uses its Y2 side as the top. len stays 0, so the handle
            // points straight along +Y.
            if (!isActiveRotationFigure && rect != null)
            {
                // top base
                wid = rect.X2 - rect.X1;
                x = rect.X1 + wid * 0.5;
                y = rect.Y2;
            }

            // 90 degree rotation
            double tx = -len;
            double ty = wid;

            // set
            m_rotationHandleSegment.X1 = x;
            m_rotationHandleSegment.Y1 = y;
            m_rotationHandleSegment.X2 = x + tx;
            m_rotationHandleSegment.Y2 = y + ty;

            // Only the direction computed above survives. The length is replaced by a fixed pixel
            // size.
            RotSegmentToPixelLenBase();

        }
        /// <summary>
        /// Rescales the handle to 20 screen pixels, measured along X, while keeping its start point
        /// and direction.
        /// </summary>
        private void RotSegmentToPixelLenBase()
        {
            double xOrig = m_view.ViewHandler.XPositionToPixel(0);
            double xIncre = m_view.ViewHandler.XPositionToPixel(1);

            // pixVal is the number of pixels per world unit. For example, at 4 pixels per unit the
            // handle becomes 1/4 × 20 = 5 world units long.
            double pixVal = Math.Abs(xIncre - xOrig);
            double meterPerPix = 1.0D / pixVal;
            double len = meterPerPix * 20.0D;
            Vector2D v = new Vector2D(m_rotationHandleSegment.X2 - m_rotationHandleSegment.X1, m_rotationHandleSegment.Y2 - m_rotationHandleSegment.Y1);
            v.ToNormalize();
            v.X = v.X * len;
            v.Y = v.Y * len;
            m_rotationHandleSegment.X2 = m_rotationHandleSegment.X1 + v.X;
            m_rotationHandleSegment.Y2 = m_rotationHandleSegment.Y1 + v.Y;
        }
        private void SetRotGrip()
        {
            m_rotGripPoint.X = m_rotationHandleSegment.X2;
            m_rotGripPoint.Y = m_rotationHandleSegment.Y2;
            // The grip sits on the far end of the handle, so it must be placed after the handle
            // geometry.
            m_rotGrip.SetCenterPoint(ref m_rotGripPoint);
        }

        private void SetSizeControlCategory(Point mouseClickPoint)
        {
            SetRectCornerPoints();
            SetGripPointsLocation();

            // The rotation grip is checked first, so it wins when it overlaps a corner grip.
            if (m_rotGrip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
            {
                SizeCatagory = (int)RectControlCategory.Rotate;
            }
            else
            {
                // The first corner grip containing the click sets the category from its tag index.
                // With no hit, the category is left as it is here.
                foreach (var item in m_grips)
                {
                    if (item.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
                    {
                        SizeCatagory = item.TagIndex;
                        break;
                    }
                }
            }
        }

        private void SetRectCornerPoints()
        {
            // A rotated image takes its corners directly from its boundary polygon. Only an
            // unrotated figure falls through to the rectangle.
            if (SetRotatedRectCornerPoints()) return;

            double x1 = m_rect.X1;
            double x2 = m_rect.X2;
            double y2 = m_rect.Y2;
            double y1 = m_rect.Y1;
            m_rectCornerPoints[0].X = x1;
            m_rectCornerPoints[0].Y = y2;
            m_rectCornerPoints[1].X = x2;
            m_rectCornerPoints[1].Y = y2;
            m_rectCornerPoints[2].X = x2;
            m_rectCornerPoints[2].Y = y1;
            m_rectCornerPoints[3].X = x1;
            m_rectCornerPoints[3].Y = y1;
        }
        private bool SetRotatedRectCornerPoints()
        {
            var imgF = m_figure as ImageFigure;
            if (imgF != null)
            {
                // Only positive angles count as rotated. An angle of 0, or a missing polygon, uses
                // the axis-aligned rectangle.
                if (imgF.RotationAngle > 0 && imgF.BoundaryPolygon != null)
                {
                    PointD[] rc = imgF.BoundaryPolygon.Points;
                    for (int i = 0; i < 4; i++)
                    {
                        m_rectCornerPoints[i].X = rc[i].X;
                        m_rectCornerPoints[i].Y = rc[i].Y;
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Assumes at least four grips, matched by index to the corner order.
        /// </summary>
        private void SetGripPointsLocation()
        {
            m_grips[0].SetCenterPoint(ref m_rectCornerPoints[0]);
            m_grips[1].SetCenterPoint(ref m_rectCornerPoints[1]);
            m_grips[2].SetCenterPoint(ref m_rectCornerPoints[2]);
            m_grips[3].SetCenterPoint(ref m_rectCornerPoints[3]);
        }

        private void SetRectGripPivotLocation()
        {
            var rcc = (RectControlCategory)SizeCatagory;
            // Rotate and None have no pivot corner, so the holding index and start point keep
            // their previous values.
            if (rcc == RectControlCategory.None || rcc == RectControlCategory.Rotate) return;

            // Each corner grip holds the diagonally opposite corner, and the held corner's index
            // is used on the ghost's boundary polygon later.
            switch (rcc)
            {
                case RectControlCategory.TopLeft:
                    m_holdingIdx = 2;
                    break;
                case RectControlCategory.TopRight:
                    m_holdingIdx = 3;
                    break;
                case RectControlCategory.BottomRight:
                    m_holdingIdx = 0;
                    break;
                case RectControlCategory.BottomLeft:
                    m_holdingIdx = 1;
                    break;
            }

            /// Sets grip points.
            /// If the image is rotated as dimension and c
            /// will be start point of dimension expansion, not p. 
            m_startPoint.X = m_rectCornerPoints[m_holdingIdx].X;
            m_startPoint.Y = m_rectCornerPoints[m_holdingIdx].Y;
            m_holdPoint.X = m_startPoint.X;
            m_holdPoint.Y = m_startPoint.Y;
            // The start point is moved into the unrotated frame by turning it back about the
            // figure's (X1, Y1). NormalizeGhostRect uses the same pivot for the mouse point, so
            // both lie in one frame.
            if (m_figure.RotationAngle > 0)
            {
                m_startPoint = Util.GeometryUtil.GetRotatePointByRadian(new PointD(m_rect.X1, m_rect.Y1), m_startPoint, m_revRad);
            }
        }


        private void UpdateRotDistance()
        {
            // rotation
            if (SizeCatagory == (int)RectControlCategory.Rotate)
            {
                // The radius is fixed when the drag starts and reused for every move of the same
                // rotation.
                m_rotDistance = m_rotationHandleSegment.Length;
            }
        }


        private void UpdateRotation(double mx, double my)
        {
            // A raw angle of 0 is treated as 360, so the shift below never starts from 0.
            double degree = Util.GeometryUtil.GetCircularRotateAngle(m_rotationHandleSegment.X1, m_rotationHandleSegment.Y1, m_rotDistance, mx, my);
            if (degree == 0) degree = 360;

            /// For north  0 < rotationAngle < 360 (clockwise)
            degree -= 90;
            if (degree < 0)
            {
                degree = 270 + Math.Abs(degree + 90);
            }

            // A NaN angle from the geometry helper leaves the ghost unchanged for this move.
            if (Double.IsNaN(degree)) return;

            m_rotAngle = degree;
            WriteLineWrapper.Println("rot angle:{0}", m_rotAngle);
            double rad = MathUtil.DegreeToRadian(m_rotAngle);

            /// the rectangle at ghost figure is the main value source.
            double x1 = m_ghostRect.X1;
            double y1 = m_ghostRect.Y1;
            double x2 = m_ghostRect.X2;
            double y2 = m_ghostRect.Y2;

            // Turns the ghost's first corner about the pivot and shifts the second corner by the
            // same offset, so width and height are kept.
            PointD pt = new PointD(x1, y1);
            pt = Util.GeometryUtil.GetRotatePointByRadian(m_rotCenter, pt, rad);
            double px = pt.X - x1;
            double py = pt.Y - y1;

            m_ghostRect.X1 = pt.X;
            m_ghostRect.Y1 = pt.Y;
            m_ghostRect.X2 = x2 + px;
            m_ghostRect.Y2 = y2 + py;

            m_ghostFigure.RotationAngle = m_rotAngle;
            // Bound boxes are rebuilt so the boundary polygon reflects the new angle before the
            // center is measured.
            m_ghostFigure.SetBoundBoxes();

            // move
            PointD cpAfter = CenterPoint(m_ghostFigure);
            double offsetX = m_rotCenter.X - cpAfter.X;
            double offsetY = m_rotCenter.Y - cpAfter.Y;
            m_ghostFigure.Move(new Vector2D(offsetX, offsetY));
        }

        private PointD CenterPoint(IFigure f)
        {
            double x1 = 0.0D;
            double y1 = 0.0D;
            double x2 = 0.0D;
            double y2 = 0.0D;

            var imgF = f as ImageFigure;
            // A rotated image uses the midpoint of boundary corners 0 and 2, a diagonal. Otherwise
            // the rectangle's midpoint is used, or (0,0) when the figure is no rectangle.
            if (f.RotationAngle > 0.0D && imgF != null && imgF.BoundaryPolygon != null)
            {
                x1 = imgF.BoundaryPolygon.Points[0].X;
                y1 = imgF.BoundaryPolygon.Points[0].Y;
                x2 = imgF.BoundaryPolygon.Points[2].X;
                y2 = imgF.BoundaryPolygon.Points[2].Y;
                return Util.GeometryUtil.GetCenterPoint(x1, y1, x2, y2);
            }
            else
            {
                var rect = f as IRect;
                if (rect != null)
                {
                    x1 = rect.X1;
                    y1 = rect.Y1;
                    x2 = rect.X2;
                    y2 = rect.Y2;
                }

                return Util.GeometryUtil.GetCenterPoint(x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Spans the ghost rectangle from the fixed start point to the mouse in the unrotated
        /// frame, with corners ordered so X1 &lt;= X2 and Y1 &lt;= Y2. It returns whether X and Y
        /// had to be swapped.
        /// </summary>
        private Pair<bool, bool> NormalizeGhostRect(double moveX, double moveY)
        {
            double mx = moveX;
            double my = moveY;

            // The mouse point is turned back about the same pivot as the start point, so both are
            // compared in the unrotated frame.
            if (m_figure.RotationAngle > 0)
            {
                var tp = Util.GeometryUtil.GetRotatePointByRadian(new PointD(m_rect.X1, m_rect.Y1), new PointD(mx, my), m_revRad);
                mx = tp.X;
                my = tp.Y;
                m_movePoint = tp;
            }

            m_ghostRect.X1 = m_startPoint.X;
            m_ghostRect.Y1 = m_startPoint.Y;
            m_ghostRect.X2 = mx;
            m_ghostRect.Y2 = my;

            bool normX = false;
            // A swap means the mouse has crossed to the left of, or below, the start point.
            if (m_startPoint.X > mx)
            {
                // swap
                normX = true;
                m_ghostRect.X1 = mx;
                m_ghostRect.X2 = m_startPoint.X;
            }

            bool normY = false;
            if (m_startPoint.Y > my)
            {
                normY = true;
                m_ghostRect.Y1 = my;
                m_ghostRect.Y2 = m_startPoint.Y;
            }

            var imgF = m_figure as ImageFigure;
            if (imgF != null)
            {
                // Height is forced to width × PixelSizeY / PixelSizeX to keep the image's aspect.
                // For example, sizes 2 and 1 with a width of 10 give a height of 5.
                double pixelSzX = imgF.PixelSizeX;
                double pixelSzY = imgF.PixelSizeY;

                double ratio = pixelSzY / pixelSzX;
                double new_w = m_ghostRect.Width;
                double new_h = new_w * ratio;

                // The height is anchored on the start point's side. After a Y swap the start is at
                // Y2, so Y1 moves; otherwise Y2 moves.
                if (normY)
                {
                    m_ghostRect.Y1 = m_ghostRect.Y2 - new_h;
                }
                else
                {
                    m_ghostRect.Y2 = m_ghostRect.Y1 + new_h;
                }
            }

            m_dbgRect.X1 = m_ghostRect.X1;
            m_dbgRect.Y1 = m_ghostRect.Y1;
            m_dbgRect.X2 = m_ghostRect.X2;
            m_dbgRect.Y2 = m_ghostRect.Y2;

            return new Pair<bool, bool>(normX, normY);
        }
        /// <summary>
        /// After a resize of a rotated image, moves the ghost so that its held corner stays at the
        /// figure's held corner in world space.
        /// </summary>
        private void AdjustGeometryByRotation(bool normX, bool normY)
        {
            var figure = m_ghostFigure;
            // The ghost's boundary polygon must be rebuilt from the new rectangle before its
            // corners are read.
            figure.SetBoundBoxes();

            var imgFigure = m_figure as ImageFigure;
            var imgGhostFigure = m_ghostFigure as ImageFigure;
            if (imgFigure == null || imgGhostFigure == null) return;

            var A2 = imgFigure.BoundaryPolygon.Points[m_holdingIdx];
            var A3 = imgGhostFigure.BoundaryPolygon.Points[m_holdingIdx];

            // First alignment: the ghost's corner at the holding index is moved onto the figure's
            // corner at the same index.
            double dx = A2.X - A3.X;
            double dy = A2.Y - A3.Y;
            Vector2D v1 = new Vector2D(dx, dy);
            figure.Move(v1);

            // Read again after the move so the offsets below use the moved polygon.
            A3 = imgGhostFigure.BoundaryPolygon.Points[m_holdingIdx];
            // When the drag crossed the held corner, the ghost corner at the holding index is no
            // longer the start corner. The extra moves below shift the ghost by one side so that
            // the start corner lands on the held point.
            var xy = MirrorableXY(normX, normY, m_holdingIdx);

            // There is no case that xy is both true at bottom-right triggering.
            // Because there is at most one direction that is inverted.
            if (xy.FirstItem)
            {
                var v2 = GetMoveHoriOffset(A3, imgGhostFigure, m_holdingIdx);
                figure.Move(v2);
            }

            if (xy.SecondItem)
            {
                var v3 = GetMoveVertOffset(A3, imgGhostFigure, m_holdingIdx);
                figure.Move(v3);
            }
        }

        /// <summary>
        /// Returns the vector from the held corner's horizontal neighbour to the held corner: 0
        /// pairs with 1, and 2 pairs with 3. Moving by it slides the figure one width along that
        /// edge.
        /// </summary>
        private Vector2D GetMoveHoriOffset(PointD movingPoint, IPolygonBoundary pb, int holdingIdx)
        {
            PointD refPoint = PointD.Empty;
            switch (holdingIdx)
            {
                case 3:
                    refPoint = pb.BoundaryPolygon.Points[holdingIdx - 1];
                    break;
                case 2:
                    refPoint = pb.BoundaryPolygon.Points[holdingIdx + 1];
                    break;
                case 1:
                    refPoint = pb.BoundaryPolygon.Points[holdingIdx - 1];
                    break;
                case 0:
                    refPoint = pb.BoundaryPolygon.Points[holdingIdx + 1];
                    break;
            }

            return new Vector2D(movingPoint.X - refPoint.X, movingPoint.Y - refPoint.Y);
        }
        /// <summary>
        /// Same as GetMoveHoriOffset but with the vertical neighbour: 0 pairs with 3, and 1 pairs
        /// with 2, so the shift is one height.
        /// </summary>
        private Vector2D GetMoveVertOffset(PointD movingPoint, IPolygonBoundary pb, int holdingIdx)
        {
            PointD refPoint = PointD.Empty;
            switch (holdingIdx)
            {
                case 3:
                    refPoint = pb.BoundaryPolygon.Points[0];
                    break;
                case 2:
                    refPoint = pb.BoundaryPolygon.Points[1];
                    break;
                case 1:
                    refPoint = pb.BoundaryPolygon.Points[2];
                    break;
                case 0:
                    refPoint = pb.BoundaryPolygon.Points[3];
                    break;
            }

            return new Vector2D(movingPoint.X - refPoint.X, movingPoint.Y - refPoint.Y);
        }

        private void UpdateReverseRotationAngle(double angle)
        {
            m_revRad = MathUtil.DegreeToRadian(-angle);
        }
        /// <summary>
        /// Converts the swap flags into "crossed the held corner" flags. For example, holding
        /// corner 2 at (X2,Y1) means a normal drag goes left, which already sets nx, so X is
        /// inverted to !nx. Corner 3 at (X1,Y1) drags up and right, so the flags pass through
        /// unchanged.
        /// </summary>
        private Pair<bool, bool> MirrorableXY(bool nx, bool ny, int holingIdx)
        {
            if (holingIdx == 3)
            {
                return new Pair<bool, bool>(nx, ny);
            }
            else if (holingIdx == 2)
            {
                return new Pair<bool, bool>(!nx, ny);
            }
            else if (holingIdx == 1)
            {
                return new Pair<bool, bool>(!nx, !ny);
            }
            else if (holingIdx == 0)
            {
                return new Pair<bool, bool>(nx, !ny);
            }

            return new Pair<bool, bool>(nx, ny);
        }

        private void UpdateGeometry(MouseEventArgs e, bool endAction = false)
        {
            // set new dimension
            SetSnapPoint(e.Location, endAction);

            var mx = m_snapMovePoint.X;
            var my = m_snapMovePoint.Y;
            if (SizeCatagory == (int)RectControlCategory.Rotate)
            {
                WriteLineWrapper.Println("mx:{0},my:{1}", mx, my);
                UpdateRotation(mx, my);
            }
            else
            {
                // Resize path: the ghost is reshaped in the unrotated frame first, and the swap
                // flags tell the rotated-case adjustment which side was crossed.
                var flgSwap = NormalizeGhostRect(mx, my);
                var normX = flgSwap.FirstItem;
                var normY = flgSwap.SecondItem;

                // only for rotation angle > 0, 
                // adjustment is needed for dimension of resizing under the rotation condition
                if (m_figure.RotationAngle > 0)
                {
                    AdjustGeometryByRotation(normX, normY);
                }
            }
        }
    }
}
