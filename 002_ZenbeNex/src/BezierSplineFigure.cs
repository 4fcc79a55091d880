/*
 * Holds a spline made of cubic Bezier segments, stored as one flat point array in which each run
 * of four points is one segment. The constructors build that array, a box for each segment, and
 * the fit and visible boxes. Drawing, hit, snap, nearest-point and clip tests walk the array four
 * points at a time. Each segment is first written into shared GeomResource scratch arrays, so
 * those buffers hold only the last segment handled. Mirror, scale, rotate and Copy return new
 * figures through the two-argument constructor, while Move and the point setters change this
 * figure in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Newtonsoft.Json;
using MsgPack.Serialization;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace ZenbeNex
{
    /// <summary>
    /// With OptOut, Json.NET writes public members by default, not only those tagged JsonProperty.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class BezierSplineFigure : BaseFigure, IPolyPoint
    {
        /// <summary>
        /// Segment n uses elements n*4 to n*4+3; elements 0 and 3 of each group are the segment's
        /// end points. The loops divide the length by four with integer division, so a length of 9
        /// gives two segments and element 8 is never read.
        /// </summary>
        PointD[] m_subControlPoints;//2020.09.23 Add
        /// <summary>
        /// ClipTest reads each box's TagIndex as a segment number and multiplies it by four to find
        /// that segment's points in m_subControlPoints.
        /// </summary>
        List<IRectangle2D> m_subFitBoxes;//2020.09.28 Add

        bool ms;//자폐선 상태 여부

        /// <summary>
        /// The given points are turned into per-segment control points before any box is built. The
        /// array is passed by ref, so any array the helper assigns becomes the stored one; the fit
        /// box is computed only after that call.
        /// </summary>
        public BezierSplineFigure(PointD[] controlPoints)
        {
            m_subControlPoints = BezierSplineHelper.GetBezierSplinePoints(controlPoints);//Use Control Points
            m_subFitBoxes = GeometryUtil.GetBezierSplineSubBoxes(ref m_subControlPoints);
            Category = -87;

            //Set Bound Boxes
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_subControlPoints));
            VisibleBox = new Rectangle2D(FitBox);
            // The visible box starts as a copy of the fit box and is then enlarged by
            // GeomDefine.BoundBoxScale.
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// controlPoints is not read here; Copy and the transforms pass null for it. Only the
        /// already-split segment points are used.
        /// </summary>
        public BezierSplineFigure(PointD[] controlPoints, PointD[] subControlPoints)//SubContrlPoints는 Clone된 상태
        {
            // Copying into a new array keeps this figure's array separate from the caller's array.
            m_subControlPoints = new PointD[subControlPoints.Length];//4의 배수
            subControlPoints.CopyTo(m_subControlPoints, 0);
            m_subFitBoxes = GeometryUtil.GetBezierSplineSubBoxes(ref m_subControlPoints);
            Category = -87;

            //Set Bound Boxes
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_subControlPoints));
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// Leaves the point array null, so members that read it need Points or SetPoints first,
        /// followed by SetBoundBoxes to build the boxes.
        /// </summary>
        public BezierSplineFigure()
        {
            Category = -87;

            m_subFitBoxes = new List<IRectangle2D>();//2020.10.02 Modified
        }

        #region IFigure
        /// <summary>
        /// The shared stroke pen gets a clipped miter join with a zero limit for this figure only.
        /// Its previous join and limit are restored afterwards, so figures drawn later see the pen
        /// unchanged.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            LineJoin previousLineJoin = viewInfo.Stroke.LineJoin;
            float previousMiterLimit = viewInfo.Stroke.MiterLimit;

            SetPenProperties(viewInfo, vh);
            viewInfo.Stroke.LineJoin = LineJoin.MiterClipped;
            viewInfo.Stroke.MiterLimit = 0;

            HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);

            viewInfo.Stroke.LineJoin = previousLineJoin;
            viewInfo.Stroke.MiterLimit = previousMiterLimit;
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // A segment count of zero (fewer than four points) draws nothing.
            int numOfSubsets = m_subControlPoints.Length / 4;//4는 Bezier Spline에서 사용되는 재어점의 수

            LineJoin previousLineJoin = pen.LineJoin;
            float previousMiterLimit = pen.MiterLimit;
            pen.LineJoin = LineJoin.MiterClipped;
            pen.MiterLimit = 0;

            for (int i = 0; i < numOfSubsets; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // World coordinates go through the view handler so the current zoom applies.
                    // IsTinyToDrawSubBezier reads these same knots, so they must be filled before
                    // it is called.
                    GeomResource.DrawKnots[j].X = (float)vh.XPositionToPixel(m_subControlPoints[i * 4 + j].X);//2011.1.14 Conversion으로는 Zoom값을 가져올 수 없으므로 View로 넘장야 한다.
                    GeomResource.DrawKnots[j].Y = (float)vh.YPositionToPixel(m_subControlPoints[i * 4 + j].Y);
                }

                // A segment whose knots all fit inside a box under 5 pixels wide and high is drawn
                // as the outline of its four knots instead of a curve.
                if (!IsTinyToDrawSubBezier())
                {
                    gfx.DrawBezier(pen, GeomResource.DrawKnots[0], GeomResource.DrawKnots[1], GeomResource.DrawKnots[2], GeomResource.DrawKnots[3]);
                }
                else
                {
                    PolygonDrawer drawer = DrawingConverter.GetPolygonDrawer(4);//Bezier spline에서 제어점 개수는 4개로 고정되어 있다.
                    for (int j = 0; j < 4 /* 하드 코딩*/; j++)
                    {
                        drawer.SetPoint(j, GeomResource.DrawKnots[j].X, GeomResource.DrawKnots[j].Y);// Draw Area의 Scaling고려
                    }
                    gfx.DrawPolygon(pen, drawer.Points);
                }
            }
            // Restores the caller's pen, which HighlightDraw changed above.
            pen.LineJoin = previousLineJoin;
            pen.MiterLimit = previousMiterLimit;
        }

        /// <summary>
        /// Hit-test drawing uses the same segment-by-segment path as highlighting.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
        }

        /// <summary>
        /// Takes the bounding box of the four DrawKnots and returns true only when both sides are
        /// under 5 pixels. For example, x values 10, 12, 13, 14 and y values 20, 20, 21, 22 give
        /// width 4 and height 2, so the result is true; an x span of 6 gives false.
        /// </summary>
        private bool IsTinyToDrawSubBezier()
        {
            float minX = GeomResource.DrawKnots[0].X;
            float minY = GeomResource.DrawKnots[0].Y;
            float maxX = minX;
            float maxY = minY;

            for (int j = 1; j < 4; j++)
            {
                float knotX = GeomResource.DrawKnots[j].X;
                float knotY = GeomResource.DrawKnots[j].Y;
                if (knotX < minX) minX = knotX;
                if (knotX > maxX) maxX = knotX;
                if (knotY < minY) minY = knotY;
                if (knotY > maxY) maxY = knotY;
            }

            float width = maxX - minX;
            float height = maxY - minY;
            return width < 5f && height < 5f;
        }

        /// <summary>
        /// 각 서브셋의 시작점과 끝점만 스냅 대상으로 검사한다.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            // The first end point found inside the box wins. On a false result, x and y are left
            // holding the last segment's end point; with no segments they keep the caller's
            // values.
            int numOfSubsets = m_subControlPoints.Length / 4;//4는 Bezier Spline에서 사용되는 재어점의 수
            for (int n = 0; n < numOfSubsets; n++)
            {
                x = m_subControlPoints[(n * 4)].X;
                y = m_subControlPoints[(n * 4)].Y;
                //시작점 체크
                if (rect.Contains(x, y))
                {
                    snapCatg = SnapPointCategory.Point;
                    return true;
                }

                x = m_subControlPoints[(n * 4) + 3].X;
                y = m_subControlPoints[(n * 4) + 3].Y;

                //종점 체크
                if (rect.Contains(x, y))
                {
                    snapCatg = SnapPointCategory.Point;
                    return true;
                }
            }
            return false;
        }

        public override PointD NearPoint(double x, double y)
        {
            //각 서브 곡선 위의 가장 가까운 점을 구한 다음
            //그 중 제일 가까운 위치를 리턴해준다.

            int numOfSubsets = m_subControlPoints.Length / 4;//4는 Bezier Spline에서 사용되는 제어점의 수

            // Despite its name, this holds the query point (x, y), not a point on the curve.
            PointD pointOnCurve = new PointD(x, y);
            List<PointD> recentPoints = new List<PointD>();

            for (int n = 0; n < numOfSubsets; n++)
            {
                for (int i = 0; i < 4; i++)
                {
                    PointD tempPoint = m_subControlPoints[(n * 4) + i];
                    GeomResource.LogicalBezierPoints[i].X = tempPoint.X;
                    GeomResource.LogicalBezierPoints[i].Y = tempPoint.Y;
                }

                PointD P0 = GeomResource.LogicalBezierPoints[0];
                PointD P1 = GeomResource.LogicalBezierPoints[1];
                PointD P2 = GeomResource.LogicalBezierPoints[2];
                PointD P3 = GeomResource.LogicalBezierPoints[3];

                // The parameter is kept only when it lies in [0, 1] within a 0.0001 tolerance, so
                // a segment whose closest parameter falls off its ends adds no candidate.
                double closetParameter = GeometryUtil.ClosestBezierParameter(pointOnCurve, P0, P1, P2, P3, 1e-08);
                if (GeometryUtil.ParameterInRange(closetParameter, 0, 1d, 0.0001))
                {
                    double pointOnCurveX = 0, pointOnCurveY = 0;
                    GeometryUtil.BezierPoint(P0, P1, P2, P3, closetParameter, out pointOnCurveX, out pointOnCurveY);
                    recentPoints.Add(new PointD(pointOnCurveX, pointOnCurveY));
                }
            }

            // If no segment added a candidate, the result stays (Double.MaxValue,
            // Double.MaxValue). The strict comparison keeps the earlier segment when two distances
            // tie.
            double minimalDistance = Double.MaxValue;
            PointD nearestPoint = new PointD(Double.MaxValue, Double.MaxValue);
            foreach (PointD recentPoint in recentPoints)
            {
                double distance = GeometryUtil.GetDistance(pointOnCurve, recentPoint);
                if (distance < minimalDistance)
                {
                    minimalDistance = distance;
                    nearestPoint = recentPoint;
                }
            }

            return nearestPoint;
        }

        /// <summary>
        /// The world-space fit box is a quick rejection test; only points inside it go on to the
        /// pixel-level test against each segment.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (!FitBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY)) return false;
            return HitTest(hitInfo.ScreenPoint, vh);
        }

        /// <summary>
        /// The whole fit box is checked first. Only segments whose own boxes meet the clip
        /// rectangle are then tested against each edge of the clip polygon, returning on the first
        /// crossing.
        /// </summary>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            WriteLineWrapper.Println("ClipTest in Bezier spline Start");
            if (!FitBox.Intersect(clipRect)) return false;//Only check fit boxes not subfit boxes
            List<IRectangle2D> collectedRect = m_subFitBoxes.FindAll(collRect => collRect.Intersect(clipRect));
            //'Bounding box intersect'와 함께 서브셋을 체크해서 Intersect의 효율을 높혀준다.
            int RectPointCnt = clipRectPoints.Length;
            double X0 = 0;
            double Y0 = 0;
            double X1 = 0;
            double Y1 = 0;

            foreach (IRectangle2D subRect in collectedRect)
            {
                WriteLineWrapper.Println("" + subRect.TagIndex + " subRect idx");
                for (int subRectIdx = 0; subRectIdx < 4; subRectIdx++)
                {
                    WriteLineWrapper.Println("" + subRectIdx + " j idx");
                    // Loads the tagged segment into the shared LogicalBezierPoints buffer, which
                    // IsIntersectWithSegment reads.
                    GeomResource.LogicalBezierPoints[subRectIdx] = m_subControlPoints[subRect.TagIndex * 4 + subRectIdx];
                }

                for (int boxLineIdx = 0; boxLineIdx < RectPointCnt - 1; boxLineIdx++)
                {
                    WriteLineWrapper.Println("" + boxLineIdx + " k idx");

                    X0 = clipRectPoints[boxLineIdx].X;
                    Y0 = clipRectPoints[boxLineIdx].Y;
                    X1 = clipRectPoints[boxLineIdx + 1].X;
                    Y1 = clipRectPoints[boxLineIdx + 1].Y;

                    if (IsIntersectWithSegment(X0, Y0, X1, Y1))

                    {
                        return true;
                    }
                }

                // Closes the polygon with the edge from corner 3 back to corner 0. For a
                // four-corner polygon, the loop above already covered edges 0-1, 1-2 and 2-3.
                X0 = clipRectPoints[3].X;
                Y0 = clipRectPoints[3].Y;
                X1 = clipRectPoints[0].X;
                Y1 = clipRectPoints[0].Y;

                if (IsIntersectWithSegment(X0, Y0, X1, Y1))
                {
                    return true;
                }
            }
            WriteLineWrapper.Println("ClipTest in Bezier spline End == false");

            return false;
        }

        public bool HitTest(Point point, IViewHandler vh)
        {
            int numOfSubsets = m_subControlPoints.Length / 4;//4는 Bezier Spline에서 사용되는 재어점의 수

            for (int i = 0; i < numOfSubsets; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Knots are truncated to whole pixels, so points less than a pixel apart
                    // compare as equal in the check below.
                    GeomResource.PhysicalBezierPoints[j].X = (int)vh.XPositionToPixel(m_subControlPoints[i * 4 + j].X);
                    GeomResource.PhysicalBezierPoints[j].Y = (int)vh.YPositionToPixel(m_subControlPoints[i * 4 + j].Y);
                }

                int xOfPoint0 = GeomResource.PhysicalBezierPoints[0].X;
                int yOfPoint0 = GeomResource.PhysicalBezierPoints[0].Y;

                int coincideCnt = 0;

                for (int j = 1; j < 4; j++)
                {
                    if ((xOfPoint0 == GeomResource.PhysicalBezierPoints[j].X)
                        &&
                        (yOfPoint0 == GeomResource.PhysicalBezierPoints[j].Y))
                    {
                        coincideCnt++;
                    }
                }

                if (coincideCnt == 3) return true;

                // Widen turns the curve into the outline of a stroke drawn with CollisionPen, so
                // IsVisible accepts clicks within that pen's width of the curve.
                GraphicsPath testPath = GraphicsFactory.CollisionPath;
                testPath.AddBezier(GeomResource.PhysicalBezierPoints[0], GeomResource.PhysicalBezierPoints[1], GeomResource.PhysicalBezierPoints[2], GeomResource.PhysicalBezierPoints[3]);
                testPath.Widen(GraphicsFactory.CollisionPen);

                if (testPath.IsVisible(point))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// The two-argument constructor copies the segment points and rebuilds every box, so the
        /// copy never shares an array with this figure.
        /// </summary>
        public override IFigure Copy()
        {
            BaseFigure bezierFigure = new BezierSplineFigure(null, m_subControlPoints);

            bezierFigure.Category = -87;
            //Copy void data member
            bezierFigure.SetStrokeStyle(this);

            return bezierFigure;
        }
        #endregion

        #region Transform
        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        /// <summary>
        /// MirrorX passes a base Y to mirror across a horizontal line; MirrorY passes a base X. A
        /// null result from the flip helper is passed straight back as null.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] flipPoint = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(m_subControlPoints, baseValue) : GeometryUtil.GetFlipPointsByAxisY(m_subControlPoints, baseValue);
            if (flipPoint == null)
                return null;

            // Only the first NumOfPoints flipped points are copied into the new figure's array.
            int np = this.NumOfPoints;
            PointD[] points = new PointD[np];
            for (int i = 0; i < np; i++)
            {
                points[i].X = flipPoint[i].X;
                points[i].Y = flipPoint[i].Y;
            }
            BezierSplineFigure bezierFigure = new BezierSplineFigure(null, points);
            bezierFigure.Category = Category;
            bezierFigure.SetStrokeStyle(this);

            return bezierFigure;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] scaledPoints = GeometryUtil.GetScaleAtPoints(m_subControlPoints, factor, at);
            // Every control point is scaled about the point at by the factor, so the scaled spline
            // keeps the same shape relative to that point.
            BezierSplineFigure bezierFigure = new BezierSplineFigure(null, scaledPoints) { Category = Category };
            bezierFigure.SetStrokeStyle(this);
            return bezierFigure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            int np = this.NumOfPoints;
            PointD[] points = new PointD[np];
            // angle is in degrees, so 90 becomes about 1.5708 radians before each control point is
            // rotated about at.
            double radianAngle = MathUtil.DegreeToRadian(angle);
            for (int i = 0; i < np; i++)
            {
                PointD rotPoint = GeometryUtil.GetRotatePointByRadian(at, m_subControlPoints[i], radianAngle);
                points[i].X = rotPoint.X;
                points[i].Y = rotPoint.Y;
            }
            BezierSplineFigure bezierFigure = new BezierSplineFigure(null, points);
            bezierFigure.Category = Category;
            bezierFigure.SetStrokeStyle(this);
            return bezierFigure;
        }
        #endregion

        #region EditFigure
        /// <summary>
        /// Figures of another type, or with a different point count, are never equal. Otherwise
        /// each X goes into comparer slot i and each Y into slot i + N. For example, with 8 points
        /// there are 16 slots, and the Y of point 2 goes into slot 10.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            BezierSplineFigure otherBezieSpline = other as BezierSplineFigure;
            if (otherBezieSpline == null) return false;

            int numOfPointOfOther = otherBezieSpline.NumOfPoints;
            if (NumOfPoints != numOfPointOfOther) return false;

            // The slot count is set on the shared comparer before any parameter is added.
            GeomParamComparer.NumOfParameter = NumOfPoints + NumOfPoints;

            for (int i = 0; i < NumOfPoints; i++)
            {
                double pointX = this.GetPointX(i);
                double otherPointX = otherBezieSpline.GetPointX(i);
                double pointY = this.GetPointY(i);
                double otherPointY = otherBezieSpline.GetPointY(i);

                GeomParamComparer.AddCompareParameter(i, pointX, otherPointX);
                GeomParamComparer.AddCompareParameter(i + NumOfPoints, pointY, otherPointY);
            }

            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// Shifts the segment boxes and the points by the same delta, in place, so no box needs
        /// rebuilding.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);

            #region newly
            foreach (IRectangle2D subRect in m_subFitBoxes)
            {
                subRect.Move(delta);
            }

            int numOfPoints = m_subControlPoints.Length;
            for (int i = 0; i < numOfPoints; i++)
            {
                m_subControlPoints[i].X += delta.X;
                m_subControlPoints[i].Y += delta.Y;
            }
            #endregion
        }

        /// <summary>
        /// Copies points from another spline element by element into this array, but only when the
        /// point counts match; any other figure leaves this one unchanged. The boxes are not
        /// rebuilt here.
        /// </summary>
        public override void Save(IFigure figure)
        {
            BezierSplineFigure bezierSpline = figure as BezierSplineFigure;// Cannot change the Type
            if (bezierSpline == null) return;
            int numOfPoints = NumOfPoints;
            if (numOfPoints == bezierSpline.NumOfPoints)
            {
                for (int i = 0; i < bezierSpline.NumOfPoints; i++)
                {
                    PointD point = bezierSpline.GetPointAt(i);
                    this.SetPointAt(point, i);
                }
            }
        }
        #endregion

        /// <summary>
        /// Repeats the constructor's box steps; call it after editing points through Points,
        /// SetPoints, SetPointAt or Save so the boxes match the points.
        /// </summary>
        public override void SetBoundBoxes()//1029 renewing bounding boxes
        {
            m_subFitBoxes = GeometryUtil.GetBezierSplineSubBoxes(ref m_subControlPoints);
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_subControlPoints));
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        #region Private Member Functions
        /// <summary>
        /// Tests the segment currently loaded in LogicalBezierPoints against the line from (sx, sy)
        /// to (ex, ey). A candidate parameter must lie in [0, 1]. The curve point at that parameter
        /// must also fall within the segment's range, with a 0.0001 tolerance.
        /// </summary>
        private bool IsIntersectWithSegment(double sx, double sy, double ex, double ey)//segment end
        {
            List<double> x_ts = IntersectionAlgorithm.SegmentBezierIntersection(sx, sy, ex, ey, ref GeomResource.LogicalBezierPoints);
            double ts;
            PointD tmpPt;
            foreach (double x_t in x_ts)
            {
                ts = x_t;
                if (ts >= 0 && ts <= 1) //into the curve consists area?
                {
                    tmpPt = BezierSplineHelper.GetPoint(ref GeomResource.LogicalBezierPoints, ts);//x,y not sx, sy
                    if (GeometryUtil.IsPointInSegmentRange(tmpPt.X, tmpPt.Y, sx, sy, ex, ey, 0.0001f))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region Public Member Properties
        /// <summary>
        /// The getter returns the stored array itself, and the setter stores the given array as is;
        /// neither rebuilds the boxes. MessagePackMember gives this property key 10 in MsgPack
        /// output.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public PointD[] Points
        {
            get { return m_subControlPoints; }
            set { m_subControlPoints = value; }
        }
        public void SetPoints(PointD[] points) { m_subControlPoints = points; } // For file read

        public PointD GetPointAt(int index) { return m_subControlPoints[index]; }
        public double GetPointX(int index) { return m_subControlPoints[index].X; }
        public double GetPointY(int index) { return m_subControlPoints[index].Y; }

        /// <summary>
        /// Overwrites X and Y of the existing element rather than replacing the array.
        /// </summary>
        public void SetPointAt(PointD point, int index) { m_subControlPoints[index].X = point.X; m_subControlPoints[index].Y = point.Y; }

        /// <summary>
        /// Counts control points, not segments; for example, three segments give 12.
        /// </summary>
        public int NumOfPoints
        {
            get { return m_subControlPoints.Length; }
        }

        /// <summary>
        /// Returns the live list, so changes to its boxes affect this figure's clip tests.
        /// </summary>
        public IList<IRectangle2D> SubFitBoxes
        { get { return m_subFitBoxes; } }

        public bool IsClosed
        {
            get => ms;
            set => ms = value;
        }

        /// <summary>
        /// Matches the Category value that every constructor assigns.
        /// </summary>
        public override int GeomType
        {
            get
            {
                return -87;
            }
        }
        public override int PureGeomType
        {
            get
            {
                return 16;
            }
        }
        #endregion
    }
}
