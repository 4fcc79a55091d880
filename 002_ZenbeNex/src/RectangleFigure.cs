/*
 * A drawable rectangle figure stored as two corners, (X1,Y1) at the bottom left and (X2,Y2) at the
 * top right, with an optional RotationAngle. When the angle is positive, SetBoundBoxes builds
 * m_boundaryPolygon from the corners and angle, and drawing, hit testing, clipping, mirroring and
 * the center point then use that polygon instead of the corners. Copy, Mirror, ScaleAt and
 * RotateAt each return a new figure and leave this one unchanged; they copy the stroke style and
 * call SetBoundBoxes after setting the angle. Move and Save change this instance in place. With
 * JsonObject OptIn, only the four [JsonProperty] corners are written by this class.
 */
using System;

using System.Xml.Serialization;
using System.Drawing;
using System.Diagnostics;
using Newtonsoft.Json;

using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.View;

using MsgPack.Serialization;

namespace ZenbeNex
{   
    //=======================================================================
    //  직사각형
    //-----------------------------------------------------------------------
    [JsonObject (MemberSerialization.OptIn )]
    public class RectangleFigure : BaseFigure, IRect, IPolygonBoundary
    {
        //- member variables
        protected BoxPolygon m_boundaryPolygon; // 확장된 부분만 해당됨.
        
        public RectangleFigure(double x1, double y1, double x2, double y2)
        {
            // Nothing here orders the corners, so x1 > x2 or y1 > y2 gives a FitBox with negative
            // width or height. For example, (0,0,10,5) gives a FitBox at (0,0) that is 10 wide and
            // 5 high.
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            FitBox = new Rectangle2D(x1, y1, x2 - x1, y2 - y1);
            // VisibleBox starts as a copy of FitBox and is then enlarged by BoundBoxScale. No
            // polygon is built here, so a rotated figure needs SetBoundBoxes after its angle is
            // set.
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);

            // This is the same value GeomType returns.
            Category = -98;
        }

        public RectangleFigure(IRectangle2D rect)
            : this(rect.Left, rect.Bottom, rect.Right, rect.Top)
        {

        }

        public RectangleFigure(IRect rect)
            : this(rect.X1, rect.Y1, rect.X2, rect.Y2)
        {
        }

        public RectangleFigure()
        {
            // Corners stay at zero, and neither FitBox nor VisibleBox is assigned here, so the
            // caller must set the corners and call SetBoundBoxes before the figure is drawn or
            // tested.
            Category = -98;
        }

        #region IFigure 멤버 구현

        // 보통 화면에 그릴때 이 함수를 호출한다.
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The size check uses the screen-space rectangle, so a figure that is large in world
            // units can still be skipped when zoomed far out.
            var rd = DrawingConverter.GetRectangleDrawer(this, vh);
            
            // 너무 작게 그리지는 않도록 한다.
            if (rd.Width < DrawingConverter.MinimumDrawDimension || rd.Height < DrawingConverter.MinimumDrawDimension)
                return;

            SetPenProperties(viewInfo, vh);

            Graphics gfx = viewInfo.RenderGraphics;
            // A rotated figure is drawn from its polygon points, which DrawUtil converts through
            // vh. An unrotated one is drawn directly from the screen rectangle rd.
            if (m_boundaryPolygon != null)
            {
                DrawUtil.DrawPolygon(gfx, viewInfo.Stroke, vh, m_boundaryPolygon.Points);
            }
            else
            {
                gfx.DrawRectangle(viewInfo.Stroke, rd.X, rd.Y, rd.Width, rd.Height);
            }
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            RectDrawer rd = DrawingConverter.GetRectangleDrawer(X1, Y1, X2, Y2, vh);

            if (rd.Width < DrawingConverter.MinimumDrawDimension || rd.Height < DrawingConverter.MinimumDrawDimension)
                return;

            // This tests the angle rather than the polygon, so it relies on SetBoundBoxes having
            // run after a positive angle was set. A negative angle takes the plain rectangle path.
            if (RotationAngle > 0)
            {
                DrawUtil.DrawPolygon(gfx, pen, vh, m_boundaryPolygon.Points);
            }
            else
            {
                gfx.DrawRectangle(pen, rd.X, rd.Y, rd.Width, rd.Height);
            }
        }

        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh,
            ViewClipper vc, ILineSegment cacheLs)
        {
            SetPenProperties(vi, vh);

            // The five points are treated as a closed outline, and the loop draws the four edges
            // 0-1 through 3-4.
            PointD[] points = DrawingConverter.GetRect5Points(this);

            for (int i = 0; i < 4; i++)
            {
                PointD p1 = points[i];
                PointD p2 = points[i + 1];

                // cacheLs is reused for every edge: it is filled with screen coordinates, then
                // clipped in place. An edge is drawn only when ClipLine reports that part of it is
                // visible.
                DrawingConverter.ToScreenLine(p1.X, p1.Y, p2.X, p2.Y, cacheLs, vh);

                if (vc.ClipLine(ref cacheLs))
                {
                    vi.RenderGraphics.DrawLine(vi.Stroke, (float)cacheLs.X1, (float)cacheLs.Y1, (float)cacheLs.X2, (float)cacheLs.Y2);
                }
            }

            // The method returns true whether or not any edge was drawn.
            return true;
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);

            double cx = 0, cy = 0;
            GetCenterPoint(ref cx, ref cy);
            float pixelX = (float)vh.XPositionToPixel(cx);
            float pixelY = (float)vh.YPositionToPixel(cy);

            // This marks the center with a 6 by 6 pixel square; subtracting 3 from both
            // coordinates centers the square on the point.
            gfx.FillRectangle(brush, pixelX - 3, pixelY - 3, 6, 6);            
        }

        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            // Snapping is handed to a polyline that SnapUtil builds from this rectangle, so the
            // snap categories and tolerance follow the polyline's rules.
            PolylineFigure snapCheckPolyline = SnapUtil.GetSnapCheckPolyline(this, this);
            return snapCheckPolyline.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg);            
        }

        public override PointD NearPoint(double x, double y)
        {
            PolylineFigure snapCheckPolyline = SnapUtil.GetSnapCheckPolyline(this, this);
            return snapCheckPolyline.NearPoint(x, y);
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            double pointX = hitInfo.WorldPointX;
            double pointY = hitInfo.WorldPointY;

            // A rotated figure uses a point-in-polygon test. Otherwise the bounds test is
            // inclusive, so with corners (0,0)-(10,5) the point (10,5) is a hit.
            if (m_boundaryPolygon != null)
            {
                return GeometryUtil.IsPointInPolygon(pointX, pointY, m_boundaryPolygon.Points);                
            }
            else
            {
                if (pointX >= X1 && pointX <= X2)
                {
                    if (pointY >= Y1 && pointY <= Y2)
                    {
                        return true;
                    }
                }

                return false;   
            }            
        }

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            if (m_boundaryPolygon != null)
            {
                // A rotated figure takes its clip result from its polygon and the clip rectangle's
                // corner points; clipRect itself is not used on that path.
                return m_boundaryPolygon.ClipTest(ref clipRectPoints);
            }
            else
            if (X1 > clipRect.Right || X2 < clipRect.Left || Y1 > clipRect.Top || Y2 < clipRect.Bottom)
                return false;

            else if (X1 < clipRect.Left && X2 > clipRect.Right && Y1 < clipRect.Bottom && Y2 > clipRect.Top)
                return false;
            else
                return true;
        }

        // 자신의 복제본을 생성하여 리턴한다.
        public override IFigure Copy()
        {
            BaseFigure obj = new RectangleFigure(X1, Y1, X2, Y2);
            obj.Tag = Tag;
            obj.SetStrokeStyle(this); // 이 패턴위치가 밑으로 내려가면 안됨.

            obj.RotationAngle = RotationAngle;
            // An unrotated copy keeps the boxes its constructor computed. Only a rotated copy
            // needs its polygon rebuilt.
            if (RotationAngle > 0) obj.SetBoundBoxes();
            return obj;
        }

        // X 축을 기준으로 대칭시킨다.
        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }
        // Y 축을 기준으로 대칭시킨다.
        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        public override IFigure Mirror(Axis axis, double basePoint)
        {
            // The reference edge for an unrotated figure is the bottom edge, (X1,Y1) to (X2,Y1).
            // For a rotated one it runs from polygon point 3 to point 2.
            double p1x = X1;
            double p1y = Y1;
            double p2x = X2;
            double p2y = Y1;

            if (m_boundaryPolygon != null)
            {
                p1x = m_boundaryPolygon.Points[3].X;
                p1y = m_boundaryPolygon.Points[3].Y;
                p2x = m_boundaryPolygon.Points[2].X;
                p2y = m_boundaryPolygon.Points[2].Y;
            }

            PointD[] points = new PointD[] { new PointD(p1x, p1y), new PointD(p2x, p2y) };
            PointD[] flipPoints;
            if (axis == Axis.X)
            {
                flipPoints = GeometryUtil.GetFlipPointsByAxisX(points, basePoint);
            }
            else
            {
                flipPoints = GeometryUtil.GetFlipPointsByAxisY(points, basePoint);
            }

            p1x = flipPoints[0].X;
            p1y = flipPoints[0].Y;
            p2x = flipPoints[1].X;
            p2y = flipPoints[1].Y;
            // 대칭으로 넘어간 긴쪽 선위에 있는 center 점
            double dX = p2x - p1x;
            double dY = p2y - p1y;
            // (-dY, dX) is perpendicular to the flipped edge. Scaled to half the shorter side and
            // added to the edge midpoint, it gives a test point that lies inside the rectangle
            // when the edge direction is correct. For example, a flipped edge (0,0)-(10,0) on a 10
            // by 4 rectangle gives a normal of (0,1), scaled by 2, and a test point of (5,2).
            Vector2D normal = new Vector2D(-dY, dX);
            normal.ToNormalize();
                        
            double rw = Width;
            double rh = Height;
            double minWH = (rw < rh) ? rw : rh;
            minWH *= 0.5;
            normal.X *= minWH;
            normal.Y *= minWH;
            
            double tx = p1x + dX * 0.5;
            double ty = p1y + dY * 0.5;            
            double cx = tx + normal.X;
            double cy = ty + normal.Y;
            PointD[] cps;
            if (m_boundaryPolygon != null)
                cps = m_boundaryPolygon.Points;
            else
                cps = GeometryUtil.RectToPointArray(this);

            PointD[] flip;
            if (axis == Axis.X)
            {
                flip = GeometryUtil.GetFlipPointsByAxisX(cps, basePoint);
            }
            else
            {
                flip = GeometryUtil.GetFlipPointsByAxisY(cps, basePoint);
            }

            bool isAlter = false;
            // The offset point is tested against the flipped outline. If it falls outside, the
            // edge direction is reversed so the rebuilt rectangle lies on the correct side.
            if (!GeometryUtil.IsPointInPolygon(cx, cy, flip))
                isAlter = true;

            if (isAlter)
            {
                GeometryUtil.Swap(ref p1x, ref p2x);
                GeometryUtil.Swap(ref p1y, ref p2y);
            }

            // Angles below 1 are snapped to 0, so a nearly unrotated result is stored as unrotated
            // and gets no polygon.
            double rotateAngle = GeometryUtil.GetAngle(p1x, p1y, p2x, p2y);
            if (rotateAngle < 1) rotateAngle = 0;

            // The new figure starts at the chosen edge start with the original width and height.
            // The mirrored placement then comes from the angle applied by SetBoundBoxes.
            BaseFigure fr = new RectangleFigure(p1x, p1y, p1x + rw, p1y + rh);
            fr.RotationAngle = rotateAngle;
            fr.SetBoundBoxes();
            fr.SetStrokeStyle(this);            

            return fr;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // The assert below expects RectToPointArray to return exactly the two stored corners,
            // which are scaled about 'at'. The angle is kept, so a rotated figure is rebuilt
            // around the scaled corners.
            PointD[] oldPoints = GeometryUtil.RectToPointArray(this);

            PointD[] newPoints = GeometryUtil.GetScaleAtPoints(oldPoints, factor, at);

            int numOfOldPoints = oldPoints.Length;
            Debug.Assert(numOfOldPoints == 2);

            double x1 = newPoints[0].X;
            double y1 = newPoints[0].Y;
            double x2 = newPoints[1].X;
            double y2 = newPoints[1].Y;
            
            RectangleFigure figure = new RectangleFigure(x1, y1, x2, y2);
            figure.SetStrokeStyle(this);
            figure.Tag = Tag;

            
            figure.RotationAngle = RotationAngle;
            figure.SetBoundBoxes();
            return figure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // The new angle is the old angle plus the requested one, passed through
            // GetAdjustAngle. The corner (X1,Y1) is rotated back by the old angle about 'at', then
            // forward by the new angle, and the change in that corner's position becomes the move
            // applied to the rebuilt figure.
            double doldRadian = MathUtil.DegreeToRadian(RotationAngle);

            double nangle = GeometryUtil.GetAdjustAngle(RotationAngle + angle);
            double noldRadian = MathUtil.DegreeToRadian(nangle);

            // 원래의 자리로 기존 rotateangle만큼 회전시킨다.
            PointD unrotational = GeometryUtil.GetRotatePointByRadian(at, new PointD(X1, Y1), -doldRadian);
            // 새로운 rotateangle만큼 회전
            PointD newrp = GeometryUtil.GetRotatePointByRadian(at, unrotational, noldRadian);

            // 회전 중심점만큼 이동 시킨다.
            Vector2D moveVector = new Vector2D(newrp.X - X1, newrp.Y - Y1);

            RectangleFigure obj = new RectangleFigure(X1, Y1, X2, Y2);
            obj.SetStrokeStyle(this);

            obj.RotationAngle = nangle;
            obj.SetBoundBoxes();
            // The move comes after SetBoundBoxes so that the polygon just built is shifted along
            // with the corners.
            obj.Move(moveVector);

            return obj;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            RectangleFigure fr = other as RectangleFigure;
            if (fr == null)
                return false;
            //-Geom
            GeomParamComparer.NumOfParameter = 5; //-RotationAngle
            GeomParamComparer.AddCompareParameter(0, this.X1, fr.X1);
            GeomParamComparer.AddCompareParameter(1, this.Y1, fr.Y1);
            GeomParamComparer.AddCompareParameter(2, this.X2, fr.X2);
            GeomParamComparer.AddCompareParameter(3, this.Y2, fr.Y2);
            GeomParamComparer.AddCompareParameter(4, this.RotationAngle, other.RotationAngle);
            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// Moves this rect by a distance given by delta
        /// </summary>
        /// <param name="delta"></param>
        public override void Move(Vector2D delta)
        {
            // The corners and, when present, the polygon are shifted by the same delta so that
            // they stay in step with each other.
            base.Move(delta);
            
            X1 += delta.X;
            Y1 += delta.Y;
            X2 += delta.X;
            Y2 += delta.Y;

            if (m_boundaryPolygon != null)
            {
                m_boundaryPolygon.Move(delta);
            }
        }

        public override void Save(IFigure figure)
        {
            // Passing a figure that is not a RectangleFigure leaves this instance unchanged.
            RectangleFigure fr = figure as RectangleFigure;

            if (fr != null)
            {
                X1 = fr.X1;
                Y1 = fr.Y1;
                X2 = fr.X2;
                Y2 = fr.Y2;
                RotationAngle = fr.RotationAngle;
                if (fr.BoundaryPolygon != null && fr.RotationAngle > 0)
                {                    
                    m_boundaryPolygon = new BoxPolygon(fr.X1, fr.Y1, fr.X2, fr.Y2, fr.BoundaryPolygon.Copy());
                }
                else
                {
                    m_boundaryPolygon = null;
                }
                // This recomputes both boxes from the copied corners. When the angle is positive,
                // it also replaces the polygon set just above with one built from the corners and
                // angle.
                SetBoundBoxes();
            }            
        }

        public override void SetBoundBoxes()
        {
            // The rotated branch builds the polygon and fits FitBox around its points. The
            // unrotated branch only recomputes the boxes from the corners and leaves
            // m_boundaryPolygon as it was.
            if (RotationAngle > 0)
            {
                m_boundaryPolygon = new BoxPolygon(X1, Y1, X2, Y2, RotationAngle);
                FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_boundaryPolygon.Points));
                VisibleBox = new Rectangle2D(FitBox);
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
            else
            {
                FitBox = new Rectangle2D(X1, Y1, Width, Height);
                VisibleBox = new Rectangle2D(FitBox);
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
        }

        #endregion


        public override int GeomType
        {
            get { return -98; }
        }

        public override int PureGeomType
        {
            get { return 32; }
        }

        //-  left bottom position
        [MessagePackMember(10)]		
		[JsonProperty]
        public double X1
        {
            // The MessagePack member ids 10 to 13 identify these values in packed data, so
            // changing them stops earlier data from reading back into the same properties.
            get;
            set;
        }

        //-
        [MessagePackMember(11)]
		[JsonProperty]
        public double Y1
        {
            get;
            set;
        }

        //-  right top position
        [MessagePackMember(12)]		
		[JsonProperty]
        public double X2
        {
            get;
            set;
        }

        //-
        [JsonProperty]
        [MessagePackMember(13)]
        public double Y2
        {
            get;
            set;
        }

        /// <summary>
        /// Width and Height are derived from the corners and are not serialized. Width is negative
        /// when X1 &gt; X2; for example, X1 = 10 and X2 = 4 gives -6.
        /// </summary>
        [XmlIgnore]
        public double Width
        {
            get { return X2 - X1; }
        }
        [XmlIgnore]
        public double Height
        {
            get { return Y2 - Y1; }
        }

        public BoxPolygon BoundaryPolygon
        {
            get { return m_boundaryPolygon; }
        }

        protected void GetCenterPoint(ref double cx, ref double cy)
        {
            if (m_boundaryPolygon != null)
            {
                PointD[] points = m_boundaryPolygon.Points;

                int numOfPoints = points.Length;

                // For a rotated figure, the center is the midpoint of the diagonal from polygon
                // point 0 to point 2. For example, (0,0) and (4,2) give a center of (2,1).
                PointD p1 = points[0];
                PointD p2 = points[2];

                cx = p1.X + ((p2.X - p1.X) * 0.5);
                cy = p1.Y + ((p2.Y - p1.Y) * 0.5);
            }
            else
            {
                // For an unrotated figure, the center is the midpoint of the stored corners.
                cx = X1 + ((X2 - X1) * 0.5);
                cy = Y1 + ((Y2 - Y1) * 0.5);
            }
        }
    }
}
