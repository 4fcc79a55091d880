/*
 * Lets the user move, resize and rotate a rectangle figure by dragging, working on a ghost copy
 * while the mouse is down. A press hits the rotation grip, one of four corner grips or the body;
 * for a corner, the diagonally opposite corner becomes the fixed pivot. Mouse moves rebuild the
 * ghost from that pivot and the snapped mouse point, or rotate it about the saved centre. The
 * release moves the handle onto the ghost and records the action. Rotated figures are resized in
 * their unrotated frame by turning points back about (X1, Y1) with m_revRad. Only an angle above
 * zero counts as rotated; zero or negative angles use the axis-aligned X1..Y2 values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lemonade;
using Lemonade.Mathmatics;

using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

namespace ZenbeNex.Controller
{    
    public class RectFigureController : BaseFigureController
    {        
        protected ZenbeNex.Kernel.IRect m_rect;
        protected ZenbeNex.Kernel.IRect m_ghostRect;

        /// <summary>
        /// Fixed corner of a resize, held in the figure's unrotated frame; the ghost is spanned
        /// between it and the mouse point.
        /// </summary>
        protected PointD m_startPoint = PointD.Empty;       
        protected PointD m_holdPoint = PointD.Empty;
        protected PointD m_movePoint = PointD.Empty;
        /// <summary>
        /// Negative of the figure's rotation in radians, used to turn points back into the
        /// unrotated frame before a resize.
        /// </summary>
        protected double m_revRad;

        protected RectangleFigure m_dbgRect;
        /// <summary>
        /// Index into m_rect4Points of the pivot corner, the one diagonally opposite the grabbed
        /// grip.
        /// </summary>
        protected int m_holdIdx;      
        protected List<IGripPoint> m_grips = new List<IGripPoint>();
        /// <summary>
        /// Corners in the order top-left, top-right, bottom-right, bottom-left when Y2 is the top;
        /// a rotated figure fills the same slots from its first four boundary polygon points.
        /// </summary>
        protected PointD[] m_rect4Points = { PointD.Empty, PointD.Empty, PointD.Empty, PointD.Empty };

        /// <summary>
        /// Rotation handle: a short segment from the middle of the top edge outward, with m_rotGrip
        /// at its far end.
        /// </summary>
        protected SegmentFigure m_rotSegment;
        protected IGripPoint m_rotGrip;
        protected PointD m_rotGripPoint = PointD.Empty;
        /// <summary>
        /// Handle length captured at mouse down, used as the radius when the mouse angle is
        /// measured.
        /// </summary>
        protected double m_rotDistance;
        protected double m_rotAngle;
        /// <summary>
        /// Point the ghost is rotated about and kept centred on during a rotation.
        /// </summary>
        protected PointD m_rotCenter = PointD.Empty;

        protected RectangleFigure m_dgbOrgRect;      
        
        public RectFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {     
            m_rect = m_figure as IRect;
            m_ghostRect = m_ghostFigure as IRect;

            //-------------------------   Create Rectangle Grips
            IGripCreator gp = new RectGripCreator(12);
            // Four square grips of 12 pixels with tags 1 to 4; the tag of a hit grip becomes
            // SizeCatagory.
            m_grips = gp.ControlGrips;

            m_revRad = MathUtil.DegreeToRadian(- m_figure.RotationAngle);
            m_dbgRect = new RectangleFigure(m_rect);
            m_rotSegment = new SegmentFigure(0, 0, 0, 0);

            Color revc = DrawUtil.ReverseColor(view != null ? view.SurfaceColor : Color.Empty);
            m_rotGrip = new CircleGripPoint(12f, 1, revc, GraphicsStyle.CircleGripColor );          
            m_dgbOrgRect = new RectangleFigure(m_rect.X1, m_rect.Y1, m_rect.X2, m_rect.Y2 );                       

            // Order matters: the handle segment must exist before SetRotGrip reads its end point.
            SetRotateHandlerGeometry(m_figure);
            SetRotGrip();
            SetRotateCenter(m_figure);
        }        

        public RectFigureController(ICadPresentor cp, IFigure figure) : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        { }

        /// <summary>
        /// The view is null here, so the rotation grip colour comes from an empty surface colour and
        /// the rotation handle keeps its model length.
        /// </summary>
        public RectFigureController(IFigure figure) : this(null, null, null, figure)
        { }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            // Corner grips are moved onto the current corners before the hit test, so the test
            // matches the figure as it is now. The pivot and the handle radius are captured here
            // for the moves that follow.
            SetSizeControlCategory(e.Location);            
            SetRectGripPivotLocation();            
            UpdateRotDistance();

            // A press that hits no grip may still start a body move if it lands on the figure.
            if (IsNotSizeControlling)
            {
                if (HitTest(hitInfo, e.X, e.Y))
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
            // The release runs one last geometry update with endAction set, which is passed on to
            // the snapping step.
            UpdateGeometry(e, true);

            if (IsControllingTriggered)
            {
                // After a change, the handle, its grip and the rotation centre follow the ghost,
                // so the next drag starts from the new shape.
                SetRotateHandlerGeometry(m_ghostFigure);
                SetRotGrip();
                SetRotateCenter(m_ghostFigure);

                if (SizeCatagory == (int)RectControlCategory.Rotate)
                {
                    // Only a rotation refreshes m_revRad here.
                    UpdateReverseRotationAngle(m_ghostFigure.RotationAngle);
                }
            }            

            AddAction();
        }

        public override void Update()
        {
            m_rect = m_figure as IRect;
            m_ghostRect = m_ghostFigure as IRect;

            // The handle comes from the ghost, while the corners and m_revRad come from m_figure.
            SetRotateHandlerGeometry(m_ghostFigure);
            SetRotGrip();
            SetRotateCenter(m_ghostFigure);
            UpdateRotDistance();

            SetRectangle4PointsLocation();
            
            m_revRad = MathUtil.DegreeToRadian(-m_figure.RotationAngle);

            // Grip i is centred on corner i, so for an unrotated figure tags 1 to 4 sit on
            // top-left, top-right, bottom-right and bottom-left.
            m_grips[0].SetCenterPoint(ref m_rect4Points[0]);
            m_grips[1].SetCenterPoint(ref m_rect4Points[1]);
            m_grips[2].SetCenterPoint(ref m_rect4Points[2]);
            m_grips[3].SetCenterPoint(ref m_rect4Points[3]);                             
        }

        public override void Redraw(Graphics graphics)
        {
            // The pen colour is saved and put back at the end, because the steps below change this
            // pen.
            SetDefaultPenColor();            
            Color figColor = m_defaultPen.Color;

            if (IsControllingTriggered)
            {                             
                (m_ghostRect as BaseFigure).HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);                                 
            }

            m_defaultPen.Color = Color.CadetBlue;
            m_figure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
            
            // The handle is rebuilt from m_figure on each redraw, so during a drag it stays on the
            // original figure rather than the ghost.
            SetRotateHandlerGeometry(m_figure);
            SetRotGrip();

            m_defaultPen.Color = Color.SlateGray;
            m_rotSegment.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
            m_rotGrip.Draw(graphics, m_view.ViewHandler);

            foreach (IGripPoint grip in m_grips)
            {
                grip.Draw(graphics, m_view.ViewHandler);
            }

            m_defaultPen.Color = figColor;
        }

        private void SetRotateCenter(IFigure figure)
        {
            m_rotCenter = CenterPoint(figure);            
        }

        /// <summary>
        /// Builds the handle from an edge. The base is the edge midpoint, and the direction is the
        /// edge turned a quarter turn counter-clockwise, (-moveY, moveX). For X1=0, X2=4, Y2=3 the
        /// base is (2, 3) and the raw segment runs to (2, 7). A rotated RectangleFigure uses the
        /// edge from boundary point 0 to point 1. A figure that fits neither branch leaves
        /// everything at zero.
        /// </summary>
        private void SetRotateHandlerGeometry(IFigure figure)
        {
            double moveX = 0;
            double moveY = 0;
            double rotX = 0;
            double rotY = 0;
            
            if (figure.RotationAngle > 0.0)
            {
                RectangleFigure rp = figure as RectangleFigure;
                if (rp != null)
                {
                    moveX = rp.BoundaryPolygon.Points[1].X - rp.BoundaryPolygon.Points[0].X;
                    moveY = rp.BoundaryPolygon.Points[1].Y - rp.BoundaryPolygon.Points[0].Y;

                    rotX = rp.BoundaryPolygon.Points[0].X + moveX * 0.5;
                    rotY = rp.BoundaryPolygon.Points[0].Y + moveY * 0.5;
                }
            }
            else
            {
                IRect rp = figure as IRect;
                if (rp != null)
                {
                    moveX = rp.X2 - rp.X1;                    
                    rotX = rp.X1 + moveX * 0.5;
                    rotY = rp.Y2;                  
                }
            }

            double moveX2 = -moveY;
            double moveY2 = moveX;

            m_rotSegment.X1 = rotX;
            m_rotSegment.Y1 = rotY;
            m_rotSegment.X2 = rotX + moveX2;
            m_rotSegment.Y2 = rotY + moveY2;

            RotSegmentToPixelLenBase();
        }

        /// <summary>
        /// Rescales the handle to 20 screen pixels, keeping its start and direction. The model
        /// length of one pixel comes from mapping x=0 and x=1; at 40 pixels per unit, tgtReal is
        /// 20/40 = 0.5 units.
        /// </summary>
        private void RotSegmentToPixelLenBase()
        {
            if (m_view == null) return;
            double starX = m_view.ViewHandler.XPositionToPixel(0.0);
            double endX = m_view.ViewHandler.XPositionToPixel(1.0);

            double lenPix = Math.Abs(endX - starX);
            double pixToReal = 1.0 / lenPix;

            double tgtReal = pixToReal * 20;

            Vector2D vec = new Vector2D(m_rotSegment.X2 - m_rotSegment.X1, m_rotSegment.Y2 - m_rotSegment.Y1);

            vec.ToNormalize();
            vec.X = vec.X * tgtReal;
            vec.Y = vec.Y * tgtReal;

            m_rotSegment.X2 = m_rotSegment.X1 + vec.X;
            m_rotSegment.Y2 = m_rotSegment.Y1 + vec.Y;
        }

        private void SetRotGrip()
        {
            m_rotGripPoint.X = m_rotSegment.X2;
            m_rotGripPoint.Y = m_rotSegment.Y2;
            m_rotGrip.SetCenterPoint(ref m_rotGripPoint);
        }

        /// <summary>
        /// The rotation grip is tested before the corner grips, and among the corners the first hit
        /// in list order wins. If nothing is hit, SizeCatagory keeps the value it had.
        /// </summary>
        private void SetSizeControlCategory(Point mouseClickPoint)
        {           
            SetRectangle4PointsLocation();

            m_grips[0].SetCenterPoint(ref m_rect4Points[0]);
            m_grips[1].SetCenterPoint(ref m_rect4Points[1]);
            m_grips[2].SetCenterPoint(ref m_rect4Points[2]);
            m_grips[3].SetCenterPoint(ref m_rect4Points[3]);

            if (m_rotGrip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
            {
                SizeCatagory = (int)RectControlCategory.Rotate;
            }
            else
            {
                foreach (IGripPoint grip in m_grips)
                {
                    if (grip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
                    {
                        SizeCatagory = grip.TagIndex;
                        break;
                    }
                }                
            }            
        }

        /// <summary>
        /// A rotated RectangleFigure copies its first four boundary points; anything else uses
        /// X1..Y2, with Y2 taken as the top.
        /// </summary>
        private void SetRectangle4PointsLocation()
        {
            RectangleFigure rectf = m_figure as RectangleFigure;

            if (rectf != null)
            {
                if (rectf.RotationAngle > 0.0)
                {
                    PointD[] pd = rectf.BoundaryPolygon.Points;
                    for(int i = 0; i < 4; i ++)
                    {
                        m_rect4Points[i].X = pd[i].X;
                        m_rect4Points[i].Y = pd[i].Y;
                    }
                    return;
                }
            }

            double x1 = m_rect.X1;
            double x2 = m_rect.X2;
            double y2 = m_rect.Y2;
            double y1 = m_rect.Y1;

            m_rect4Points[0].X = x1;
            m_rect4Points[0].Y = y2;
            m_rect4Points[1].X = x2;
            m_rect4Points[1].Y = y2;
            m_rect4Points[2].X = x2;
            m_rect4Points[2].Y = y1;
            m_rect4Points[3].X = x1;
            m_rect4Points[3].Y = y1;
        }

        /// <summary>
        /// Chooses the pivot opposite the grabbed corner; for example, TopLeft holds index 2, (X2,
        /// Y1). For a rotated figure the pivot is then turned by m_revRad about (X1, Y1), the same
        /// turn UpdateGeometry applies to the mouse point. None and Rotate return early and leave
        /// m_holdIdx and m_startPoint unchanged.
        /// </summary>
        private void SetRectGripPivotLocation()
        {
            RectControlCategory controlCategory = (RectControlCategory)SizeCatagory;

            if (controlCategory == RectControlCategory.None) return;
            if (controlCategory == RectControlCategory.Rotate) return;

            if (controlCategory == RectControlCategory.TopLeft)
            {
                m_holdIdx = 2;
            }
            else if (controlCategory == RectControlCategory.TopRight)
            {
                m_holdIdx = 3;
            }
            else if (controlCategory == RectControlCategory.BottomRight)
            {
                m_holdIdx = 0;
            }
            else if (controlCategory == RectControlCategory.BottomLeft)
            {
                m_holdIdx = 1;
            }

            m_startPoint.X = m_rect4Points[m_holdIdx].X;
            m_startPoint.Y = m_rect4Points[m_holdIdx].Y;

            m_holdPoint.X = m_startPoint.X;
            m_holdPoint.Y = m_startPoint.Y;

            if (m_figure.RotationAngle > 0.0)
            {               
                m_startPoint = GeometryUtil.GetRotatePointByRadian(new PointD(m_rect.X1, m_rect.Y1), m_startPoint, m_revRad);
            }
        }
        
        /// <summary>
        /// The radius is captured only when the rotation grip was hit.
        /// </summary>
        private void UpdateRotDistance()
        {
            if (SizeCatagory == (int)RectControlCategory.Rotate)
            {
                m_rotDistance = m_rotSegment.Length;
            }
        }

        /// <summary>
        /// Turns the ghost to the mouse's angle about the handle start. A measured 0 becomes 360,
        /// then 90 is taken off with wrap, so 45 gives 315 and 0 gives 270. (X1, Y1) is rotated
        /// about m_rotCenter and (X2, Y2) is shifted by the same amount, which keeps the stored
        /// size. After the angle is set and the bounds are refreshed, the ghost is moved so its
        /// centre lands back on m_rotCenter.
        /// </summary>
        private void UpdateRotation(double mx, double my)
        {
            double geomtryRot = GeometryUtil.GetCircularRotateAngle(m_rotSegment.X1, m_rotSegment.Y1, m_rotDistance, mx, my);
            if (geomtryRot == 0.0) geomtryRot = 360.0;

            geomtryRot -= 90;

            if (geomtryRot < 0.0)
            {
                // Below zero, the angle wraps by 360 into the 0..360 range.
                geomtryRot += 360.0;
            }

            // NaN passes both comparisons above unchanged, so the test sits here; a NaN angle
            // leaves the ghost as it was.
            if (double.IsNaN(geomtryRot)) return;

            m_rotAngle = geomtryRot;

            double rotRad = MathUtil.DegreeToRadian(m_rotAngle);

            double startX = m_ghostRect.X1;
            double startY = m_ghostRect.Y1;
            double endX = m_ghostRect.X2;
            double endY = m_ghostRect.Y2;

            PointD startP = new PointD(startX, startY);

            PointD newStartP = GeometryUtil.GetRotatePointByRadian(m_rotCenter, startP, rotRad);

            double deltaX = newStartP.X - startX;
            double deltaY = newStartP.Y - startY;

            m_ghostRect.X1 = newStartP.X;
            m_ghostRect.Y1 = newStartP.Y;
            m_ghostRect.X2 = endX + deltaX;
            m_ghostRect.Y2 = endY + deltaY;
                        
            m_ghostFigure.RotationAngle = m_rotAngle;
            m_ghostFigure.SetBoundBoxes();

            PointD ctr = CenterPoint(m_ghostFigure);            
            double rdx = m_rotCenter.X - ctr.X;
            double rdy = m_rotCenter.Y - ctr.Y;

            m_ghostFigure.Move(new Vector2D(rdx, rdy));
        }

        /// <summary>
        /// Centre is the midpoint of a diagonal: boundary points 0 and 2 for a rotated
        /// RectangleFigure, otherwise (X1, Y1) to (X2, Y2). Any other figure gives (0, 0).
        /// </summary>
        private PointD CenterPoint(IFigure f)
        {
            double startX = 0.0;
            double startY = 0.0;
            double endX = 0.0;
            double endY = 0.0;

            if (f.RotationAngle > 0.0)
            {
                RectangleFigure rp = f as RectangleFigure;
                if (rp != null)
                {
                    startX = rp.BoundaryPolygon.Points[0].X;
                    startY = rp.BoundaryPolygon.Points[0].Y;
                    endX = rp.BoundaryPolygon.Points[2].X;
                    endY = rp.BoundaryPolygon.Points[2].Y;
                }
            }
            else
            {
                IRect rp = f as IRect;
                if (rp != null)
                {
                    startX = rp.X1;
                    startY = rp.Y1;
                    endX = rp.X2;
                    endY = rp.Y2;
                }
            }

            LineSegment ls = new LineSegment(startX, startY, endX, endY);

            double cx = ls.CenterX;
            double cy = ls.CenterY;

            return new PointD(cx, cy);
        }

        private void UpdateReverseRotationAngle(double angle)
        {
            m_revRad = MathUtil.DegreeToRadian(- angle);
        }

        /// <summary>
        /// Turns the raw swap flags into whether the pivot landed on the unexpected side for this
        /// hold index. With hold 3, (X1, Y1), a normal drag swaps nothing, so the flags pass
        /// through. With hold 2, (X2, Y1), a normal drag goes left and sets the X flag, so that
        /// flag is inverted to false. Unknown indices pass the flags through.
        /// </summary>
        private Pair<bool, bool> MirrorableXY(bool nx, bool ny, int holdIdx)
        {
            if (holdIdx == 3)
            {
                return new Pair<bool, bool>(nx, ny);
            }
            else if (holdIdx == 2)
            {                
                return new Pair<bool, bool>(!nx, ny);
            }
            else if (holdIdx == 1)
            {                
                return new Pair<bool, bool>(!nx, !ny);
            }
            else if (holdIdx == 0)
            {                
                return new Pair<bool, bool>(nx, !ny);
            }

            return new Pair<bool, bool>(nx, ny);
        }
        
        private void UpdateGeometry(MouseEventArgs e, bool endAction=false)
        {
            if (IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                MoveGhost();
                return;
            }

            SetSnapPoint(e.Location, endAction);

            double mx = m_snapMovePoint.X;
            double my = m_snapMovePoint.Y;

            if (SizeCatagory == (int)RectControlCategory.Rotate)
            {
                UpdateRotation(mx, my);                
                return;
            }

            // For a rotated figure the mouse point is turned back about the original (X1, Y1), so
            // the resize works on an axis-aligned rectangle.
            if (m_figure.RotationAngle > 0.0)
            {
                PointD newMovePoint = GeometryUtil.GetRotatePointByRadian(new PointD(m_rect.X1, m_rect.Y1), new PointD(mx, my), m_revRad);
                mx = newMovePoint.X;
                my = newMovePoint.Y;
                m_movePoint = newMovePoint;
            }
            
            // The ghost spans from pivot to mouse, and each axis is then swapped if needed so that
            // X1 <= X2 and Y1 <= Y2. For pivot (10, 0) and mouse (4, 6), X runs 4..10 with
            // isMirrorX set, and Y runs 0..6.
            m_ghostRect.X1 = m_startPoint.X;
            m_ghostRect.Y1 = m_startPoint.Y;
            m_ghostRect.X2 = mx;
            m_ghostRect.Y2 = my;

            bool isMirrorX = false, isMirrorY = false;
            if (m_startPoint.X > mx)
            {
                isMirrorX = true;
                m_ghostRect.X1 = mx;
                m_ghostRect.X2 = m_startPoint.X;
            }                      

            if (m_startPoint.Y > my)
            {
                isMirrorY = true;
                m_ghostRect.Y1 = my;
                m_ghostRect.Y2 = m_startPoint.Y;
            }

            m_dbgRect.X1 = m_ghostRect.X1;
            m_dbgRect.Y1 = m_ghostRect.Y1;
            m_dbgRect.X2 = m_ghostRect.X2;
            m_dbgRect.Y2 = m_ghostRect.Y2;
                       
            // The ghost was rebuilt unrotated, so its rotated polygon no longer sits on the pivot.
            // It is moved until its corner at m_holdIdx meets the original figure's corner at that
            // index.
            if (m_figure.RotationAngle > 0.0)
            {                
                IFigure ctrF = m_ghostFigure;
                ctrF.SetBoundBoxes();

                RectangleFigure crpf = m_ghostFigure as RectangleFigure;
                RectangleFigure orpf = m_figure as RectangleFigure;

                if (crpf != null && orpf != null)
                {
                    PointD originPoint = orpf.BoundaryPolygon.Points[m_holdIdx];
                    PointD cpfBPoint = crpf.BoundaryPolygon.Points[m_holdIdx];

                    double deltaX = originPoint.X - cpfBPoint.X;
                    double deltaY = originPoint.Y - cpfBPoint.Y;

                    Vector2D vec = new Vector2D(deltaX, deltaY);

                    ctrF.Move(vec);

                    cpfBPoint = crpf.BoundaryPolygon.Points[m_holdIdx];

                    Vector2D vecx = null;
                    Vector2D vecy = null;

                    // If the pivot landed on the other side, the ghost corner that matches it is a
                    // neighbour of m_holdIdx, and moving by minus the edge to that neighbour puts
                    // it on the pivot. The first flag uses the neighbour along edge 0-1 or 2-3,
                    // the second the neighbour along edge 1-2 or 3-0.
                    Pair<bool, bool> xy = MirrorableXY(isMirrorX, isMirrorY, m_holdIdx);
                    if (xy.FirstItem)
                    {
                        PointD axx = PointD.Empty;

                        if (m_holdIdx == 3)
                        {
                            axx = crpf.BoundaryPolygon.Points[m_holdIdx - 1];
                        }
                        else if (m_holdIdx == 2)
                        {
                            axx = crpf.BoundaryPolygon.Points[m_holdIdx + 1];
                        }
                        else if (m_holdIdx == 1)
                        {
                            axx = crpf.BoundaryPolygon.Points[m_holdIdx - 1];
                        }
                        else if (m_holdIdx == 0)
                        {
                            axx = crpf.BoundaryPolygon.Points[m_holdIdx + 1];
                        }

                        deltaX = axx.X - cpfBPoint.X;
                        deltaY = axx.Y - cpfBPoint.Y;                        
                        vecy = new Vector2D(-deltaX, -deltaY);
                    }

                    if (xy.SecondItem)
                    {
                        PointD axy = PointD.Empty;

                        if (m_holdIdx == 3)
                        {
                            axy = crpf.BoundaryPolygon.Points[0];
                        }
                        else if (m_holdIdx == 2)
                        {
                            axy = crpf.BoundaryPolygon.Points[1];
                        }
                        else if (m_holdIdx == 1)
                        {
                            axy = crpf.BoundaryPolygon.Points[2];
                        }
                        else if (m_holdIdx == 0)
                        {
                            axy = crpf.BoundaryPolygon.Points[3];
                        }

                        deltaX = axy.X - cpfBPoint.X;
                        deltaY = axy.Y - cpfBPoint.Y;                        

                        vecx = new Vector2D(-deltaX, -deltaY);
                    }

                    // Both shift vectors were taken from the polygon as it stood after the first
                    // alignment, before either shift moves it.
                    if (xy.FirstItem) ctrF.Move(vecy);
                    if (xy.SecondItem) ctrF.Move(vecx);
                }
            }            
        }        
    }
}
