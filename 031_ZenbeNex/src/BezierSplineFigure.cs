/*
 * Holds a spline of cubic Bézier sub-curves as one flat array with four control points per
 * sub-curve. It also keeps one bounding box per sub-curve and an overall FitBox and VisibleBox,
 * which the constructors and SetBoundBoxes derive from the points. Drawing, hit, clip and
 * nearest-point tests walk the array in groups of four and load each group into shared
 * GeomResource scratch arrays before the helper that reads them runs. Copy, mirror, scale and
 * rotate build new figures through the two-array constructor, while Move, SetPointAt and Save
 * change this figure's points in place.
 */
namespace ZenbeNex {
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;
    using MsgPack.Serialization;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Only Points is marked for JSON here, so a deserialized figure gets its control points but no
    /// boxes until SetBoundBoxes runs.
    /// </summary>
    [JsonObjectAttribute(MemberSerialization.OptIn)]
    public class BezierSplineFigure : BaseFigure, IPolyPoint {
        /// <summary>
        /// Expands the given spline points into the four-per-sub-curve layout, then builds the
        /// per-sub-curve boxes, the FitBox, and a VisibleBox that is the FitBox scaled by
        /// GeomDefine.BoundBoxScale. The array goes to the box builder by ref, so that call may
        /// replace it.
        /// </summary>
        public BezierSplineFigure(PointD[] controlPoints) {
            this.m_subControlPoints = BezierSplineHelper.GetBezierSplinePoints(controlPoints);
            this.m_subFitBoxes = GeometryUtil.GetBezierSplineSubBoxes(ref this.m_subControlPoints);
            base.Category = -87;
            base.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(this.m_subControlPoints));
            base.VisibleBox = new Rectangle2D(base.FitBox);
            base.VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// The controlPoints argument is never read, and callers in this class pass null.
        /// subControlPoints is copied into a new array of the same length; a null value throws at
        /// the Length read.
        /// </summary>
        public BezierSplineFigure(PointD[] controlPoints, PointD[] subControlPoints) {
            this.m_subControlPoints = new PointD[subControlPoints.Length];
            subControlPoints.CopyTo(this.m_subControlPoints, 0);
            this.m_subFitBoxes = GeometryUtil.GetBezierSplineSubBoxes(ref this.m_subControlPoints);
            base.Category = -87;
            base.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(this.m_subControlPoints));
            base.VisibleBox = new Rectangle2D(base.FitBox);
            base.VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// Leaves the point array null, so Points must be set and SetBoundBoxes called before
        /// drawing or testing, since those methods read the array length.
        /// </summary>
        public BezierSplineFigure() {
            base.Category = -87;
            this.m_subFitBoxes = new List<IRectangle2D>();
        }

        /// <summary>
        /// Rejects at once when the overall FitBox misses the clip rectangle, then checks only
        /// sub-curves whose own box meets it. Each such sub-curve is loaded into
        /// GeomResource.LogicalBezierPoints, which IsIntersectWithSegment reads, and each clip edge
        /// is tested in turn; the first crossing returns true.
        /// </summary>
        public override Boolean ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            WriteLineWrapper.Println("ClipTest in Bezier spline Start");
            if (!base.FitBox.Intersect(clipRect))
                return false;
            // Each box's TagIndex selects its sub-curve, so a box with TagIndex 2 uses points 8 to
            // 11.
            var list = this.m_subFitBoxes.FindAll(r => r.Intersect(clipRect));
            var length = clipRectPoints.Length;
            Double x = 0;
            Double y = 0;
            Double x1 = 0;
            Double y1 = 0;
            foreach (IRectangle2D rectangle2d in list)
            {
                WriteLineWrapper.Println(rectangle2d.TagIndex + " subRect idx");
                for (var j = 0; j < 4; ++j)
                {
                    WriteLineWrapper.Println(j + " j idx");
                    GeomResource.LogicalBezierPoints[j] = this.m_subControlPoints[rectangle2d.TagIndex * 4 + j];
                }
                for (var k = 0; k < length - 1; ++k)
                {
                    WriteLineWrapper.Println(k + " k idx");
                    x = clipRectPoints[k].X;
                    y = clipRectPoints[k].Y;
                    x1 = clipRectPoints[k + 1].X;
                    y1 = clipRectPoints[k + 1].Y;
                    if (this.IsIntersectWithSegment(x, y, x1, y1))
                        return true;
                }
                // Closes the clip polygon with the edge from entry 3 back to entry 0, so
                // clipRectPoints needs at least four entries here.
                x = clipRectPoints[3].X;
                y = clipRectPoints[3].Y;
                x1 = clipRectPoints[0].X;
                y1 = clipRectPoints[0].Y;
                if (this.IsIntersectWithSegment(x, y, x1, y1))
                    return true;
            }
            WriteLineWrapper.Println("ClipTest in Bezier spline End == false");
            return false;
        }

        /// <summary>
        /// The join and miter values are read before SetPenProperties and written back after
        /// drawing, so the clipped-miter settings used for the curves are not left on
        /// viewInfo.Stroke.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh) {
            var lineJoin = viewInfo.Stroke.LineJoin;
            var miterLimit = viewInfo.Stroke.MiterLimit;
            this.SetPenProperties(viewInfo, vh);
            viewInfo.Stroke.LineJoin = LineJoin.MiterClipped;
            viewInfo.Stroke.MiterLimit = 0.0f;
            this.HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
            viewInfo.Stroke.LineJoin = lineJoin;
            viewInfo.Stroke.MiterLimit = miterLimit;
        }

        /// <summary>
        /// Each sub-curve is converted to pixels in the shared GeomResource.DrawKnots array. One
        /// spanning at least 5 pixels in width or height is drawn as a Bézier; a smaller one is
        /// drawn as a polygon through its four knots. The pen's join and miter limit are put back
        /// at the end.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush) {
            // Integer division drops trailing points that do not fill a group of four: 10 points
            // give 2 sub-curves.
            var length = this.m_subControlPoints.Length / 4;
            var lineJoin = pen.LineJoin;
            var miterLimit = pen.MiterLimit;
            pen.LineJoin = LineJoin.MiterClipped;
            pen.MiterLimit = 0.0f;
            for (var i = 0; i < length; ++i) {
                for (var j = 0; j < 4; ++j) {
                    GeomResource.DrawKnots[j].X = (Single)vh.XPositionToPixel(this.m_subControlPoints[i * 4 + j].X);
                    GeomResource.DrawKnots[j].Y = (Single)vh.YPositionToPixel(this.m_subControlPoints[i * 4 + j].Y);
                }
                if (!this.IsTinyToDrawSubBezier())
                    gfx.DrawBezier(pen, GeomResource.DrawKnots[0], GeomResource.DrawKnots[1], GeomResource.DrawKnots[2], GeomResource.DrawKnots[3]);
                else {
                    PolygonDrawer polygonDrawer = DrawingConverter.GetPolygonDrawer(4);
                    for (var k = 0; k < 4; ++k)
                        polygonDrawer.SetPoint(k, GeomResource.DrawKnots[k].X, GeomResource.DrawKnots[k].Y);
                    gfx.DrawPolygon(pen, polygonDrawer.Points);
                }
            }
            pen.LineJoin = lineJoin;
            pen.MiterLimit = miterLimit;
        }

        /// <summary>
        /// Uses the same drawing path as highlighting; HighlightDraw ignores the brush.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush) {
            this.HighlightDraw(gfx, vh, pen, brush);
        }

        /// <summary>
        /// Reads DrawKnots as HighlightDraw filled them for the current sub-curve and measures
        /// their bounding box. Tiny means width and height are both under 5 pixels: x values 10,
        /// 12, 13, 14 and y values 20, 22, 25, 26 give width 4 and height 6, so the curve is not
        /// tiny.
        /// </summary>
        private Boolean IsTinyToDrawSubBezier() {
            var x1 = GeomResource.DrawKnots[0].X;
            var y1 = GeomResource.DrawKnots[0].Y;
            var num1 = x1;
            var num2 = y1;
            for (var index = 1; index < 4; ++index) {
                Single x2 = GeomResource.DrawKnots[index].X;
                var num3 = GeomResource.DrawKnots[index].Y;
                if (x2 < x1)
                    x1 = x2;
                if (x2 > num1)
                    num1 = x2;
                if (num3 < y1)
                    y1 = num3;
                if (num3 > num2)
                    num2 = num3;
            }
            var num4 = num1 - x1;
            var num5 = num2 - y1;
            return num4 < 5.0 && num5 < 5.0;
        }

        /// <summary>
        /// Only the first and last point of each sub-curve can snap, both reported as End, and the
        /// first match in sub-curve order wins. x and y are overwritten at each test, so on a false
        /// result they hold the last point tested.
        /// </summary>
        public override Boolean IsPointInSnapRectangle(IRectangle2D rect, ref Double x, ref Double y, ref SnapPointCategory snapCatg) {
            var length = this.m_subControlPoints.Length / 4;
            for (var index = 0; index < length; ++index) {
                x = this.m_subControlPoints[index * 4].X;
                y = this.m_subControlPoints[index * 4].Y;
                if (rect.Contains(x, y)) {
                    snapCatg = SnapPointCategory.End;
                    return true;
                }
                x = this.m_subControlPoints[index * 4 + 3].X;
                y = this.m_subControlPoints[index * 4 + 3].Y;
                if (rect.Contains(x, y)) {
                    snapCatg = SnapPointCategory.End;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each sub-curve, finds the curve parameter closest to (x, y) at tolerance 1E-08 and
        /// keeps the curve point only when that parameter is within 0 to 1, give or take 0.0001.
        /// The kept point nearest (x, y) is returned; a tie keeps the earlier sub-curve, and when
        /// none qualify the result is (Double.MaxValue, Double.MaxValue).
        /// </summary>
        public override PointD NearPoint(Double x, Double y) {
            var length = this.m_subControlPoints.Length / 4;
            var point1 = new PointD(x, y);
            var point2List = new List<PointD>();
            for (var index1 = 0; index1 < length; ++index1) {
                for (var index2 = 0; index2 < 4; ++index2) {
                    var controlPoint = this.m_subControlPoints[index1 * 4 + index2];
                    GeomResource.LogicalBezierPoints[index2].X = controlPoint.X;
                    GeomResource.LogicalBezierPoints[index2].Y = controlPoint.Y;
                }
                var p0 = GeomResource.LogicalBezierPoints[0];
                var p1 = GeomResource.LogicalBezierPoints[1];
                var p2 = GeomResource.LogicalBezierPoints[2];
                var p3 = GeomResource.LogicalBezierPoints[3];
                var t = GeometryUtil.ClosestBezierParameter(point1, p0, p1, p2, p3, 1E-08);
                if (GeometryUtil.ParameterInRange(t, 0.0, 1.0, 0.0001)) {
                    var x1 = 0.0;
                    var y1 = 0.0;
                    GeometryUtil.BezierPoint(p0, p1, p2, p3, t, out x1, out y1);
                    point2List.Add(new PointD(x1, y1));
                }
            }
            var num1 = Double.MaxValue;
            var point2_1 = new PointD(Double.MaxValue, Double.MaxValue);
            foreach (var point2_2 in point2List) {
                var distance = GeometryUtil.GetDistance(point1, point2_2);
                if (distance < num1) {
                    num1 = distance;
                    point2_1 = point2_2;
                }
            }
            return point2_1;
        }

        /// <summary>
        /// The world-space FitBox check runs first, so the pixel test runs only for points inside
        /// it.
        /// </summary>
        public override Boolean HitTest(IHitTestInfo hitInfo, IViewHandler vh) {
            return this.FitBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY) && this.HitTest(hitInfo.ScreenPoint, vh);
        }

        /// <summary>
        /// Tests in pixel space, sub-curve by sub-curve. A sub-curve whose four points round to one
        /// pixel counts as a hit without checking the point. Otherwise the curve is added to the
        /// shared GraphicsFactory.CollisionPath, widened with GraphicsFactory.CollisionPen, and the
        /// point is tested against that outline.
        /// </summary>
        public Boolean HitTest(Point point, IViewHandler vh) {
            var length = this.m_subControlPoints.Length / 4;
            for (var index1 = 0; index1 < length; ++index1) {
                for (var index2 = 0; index2 < 4; ++index2) {
                    GeomResource.PhysicalBezierPoints[index2].X = (Int32)vh.XPositionToPixel(this.m_subControlPoints[index1 * 4 + index2].X);
                    GeomResource.PhysicalBezierPoints[index2].Y = (Int32)vh.YPositionToPixel(this.m_subControlPoints[index1 * 4 + index2].Y);
                }
                var x = GeomResource.PhysicalBezierPoints[0].X;
                var y = GeomResource.PhysicalBezierPoints[0].Y;
                // Counts how many of points 1 to 3 equal point 0; a count of 3 means all four
                // coincide.
                var num = 0;
                for (var index2 = 1; index2 < 4; ++index2) {
                    if (x == GeomResource.PhysicalBezierPoints[index2].X && y == GeomResource.PhysicalBezierPoints[index2].Y)
                        ++num;
                }
                if (num == 3)
                    return true;
                var collisionPath = GraphicsFactory.CollisionPath;
                collisionPath.AddBezier(GeomResource.PhysicalBezierPoints[0], GeomResource.PhysicalBezierPoints[1], GeomResource.PhysicalBezierPoints[2], GeomResource.PhysicalBezierPoints[3]);
                collisionPath.Widen(GraphicsFactory.CollisionPen);
                if (collisionPath.IsVisible(point))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Null fills the unused first argument; the copy gets the same points and this figure's
        /// stroke style.
        /// </summary>
        public override IFigure Copy() {
            var figure = new BezierSplineFigure(null, this.m_subControlPoints)
            {
                Category = -87
            };
            figure.SetStrokeStyle(this);
            return figure;
        }

        public override IFigure MirrorX(Double baseY) {
            return this.Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(Double baseX) {
            return this.Mirror(Axis.Y, baseX);
        }

        /// <summary>
        /// Axis.X flips about the line at baseY, as MirrorX passes it; any other axis flips about
        /// baseX.
        /// </summary>
        public override IFigure Mirror(Axis axis, Double baseValue) {
            var mirrorPoints = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(this.m_subControlPoints, baseValue) : GeometryUtil.GetFlipPointsByAxisY(this.m_subControlPoints, baseValue);
            return this.MirrorFigure(mirrorPoints);
        }

        public override IFigure Mirror(PointD s, PointD e) {
            var reflectionPointAtLine = GeometryUtil.GetReflectionPointAtLine(this.m_subControlPoints, s, e);
            return this.MirrorFigure(reflectionPointAtLine);
        }

        /// <summary>
        /// Returns null when the flip helper gave null. NumOfPoints entries are copied from the
        /// flipped array, so it must be at least as long as this figure's array; the result keeps
        /// this Category and stroke style.
        /// </summary>
        private IFigure MirrorFigure(PointD[] mirrorPoints) {
            if (mirrorPoints == null)
                return null;
            var numOfPoints = this.NumOfPoints;
            var points = new PointD[numOfPoints];
            for (var index = 0; index < numOfPoints; ++index) {
                points[index].X = mirrorPoints[index].X;
                points[index].Y = mirrorPoints[index].Y;
            }
            var figure = new BezierSplineFigure(null, points)
            {
                Category = this.Category
            };
            figure.SetStrokeStyle(this);
            return figure;
        }

        /// <summary>
        /// The scaled points go straight to the two-array constructor, which copies them and
        /// rebuilds the boxes.
        /// </summary>
        public override IFigure ScaleAt(Double factor, PointD at) {
            var subControlPoints = this.m_subControlPoints;
            var scaleAtPoints = GeometryUtil.GetScaleAtPoints(subControlPoints, factor, at);
            var figure = new BezierSplineFigure(null, scaleAtPoints)
            {
                Category = this.Category
            };
            figure.SetStrokeStyle(this);
            return figure;
        }

        /// <summary>
        /// angle is in degrees and is converted to radians once; each control point is rotated
        /// about at.
        /// </summary>
        public override IFigure RotateAt(Double angle, PointD at) {
            var numOfPoints = this.NumOfPoints;
            var points = new PointD[numOfPoints];
            var radian = MathUtil.DegreeToRadian(angle);
            for (var index = 0; index < numOfPoints; ++index) {
                var rotateByRadian = GeometryUtil.GetRotatePointByRadian(at, this.m_subControlPoints[index], radian);
                points[index].X = rotateByRadian.X;
                points[index].Y = rotateByRadian.Y;
            }
            var figure = new BezierSplineFigure(null, points)
            {
                Category = this.Category
            };
            figure.SetStrokeStyle(this);
            return figure;
        }

        /// <summary>
        /// Fills the shared GeomParamComparer with 2N values: X of point i at slot i and Y at slot
        /// i + N, so 8 points put X in slots 0 to 7 and Y in 8 to 15. Another figure type or point
        /// count returns false before the comparer is touched.
        /// </summary>
        public override Boolean IsSameGeometry(IFigure other) {
            var bezierSplineFigure = other as BezierSplineFigure;
            if (bezierSplineFigure == null)
                return false;
            var numOfPoints = bezierSplineFigure.NumOfPoints;
            if (this.NumOfPoints != numOfPoints)
                return false;
            GeomParamComparer.NumOfParameter = this.NumOfPoints + this.NumOfPoints;
            for (var index = 0; index < this.NumOfPoints; ++index) {
                var pointX1 = this.GetPointX(index);
                var pointX2 = bezierSplineFigure.GetPointX(index);
                var pointY1 = this.GetPointY(index);
                var pointY2 = bezierSplineFigure.GetPointY(index);
                GeomParamComparer.AddCompareParameter(index, pointX1, pointX2);
                GeomParamComparer.AddCompareParameter(index + this.NumOfPoints, pointY1, pointY2);
            }
            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// Unlike the transforms above, Move changes this figure in place: after base.Move, each
        /// sub-curve box and each control point shift by the same delta, so no SetBoundBoxes call
        /// is needed.
        /// </summary>
        public override void Move(Vector2D delta) {
            base.Move(delta);
            foreach (var subFitBox in this.m_subFitBoxes)
                subFitBox.Move(delta);
            var length = this.m_subControlPoints.Length;
            for (var index = 0; index < length; ++index) {
                this.m_subControlPoints[index].X += delta.X;
                this.m_subControlPoints[index].Y += delta.Y;
            }
        }

        /// <summary>
        /// Serialized for JSON and for MessagePack as member 10. The setter only swaps the array
        /// reference; boxes change only when SetBoundBoxes runs.
        /// </summary>
        [JsonPropertyAttribute(), MessagePackMemberAttribute(10)]  
        public PointD[] Points
        {
            get { return this.m_subControlPoints; }
            set { this.m_subControlPoints = value; }
        }

        /// <summary>
        /// Same as the Points setter: the boxes are not rebuilt.
        /// </summary>
        public void SetPoints(PointD[] points) {
            this.m_subControlPoints = points;
        }

        public PointD GetPointAt(Int32 index) {
            return this.m_subControlPoints[index];
        }

        public Double GetPointX(Int32 index) {
            return this.m_subControlPoints[index].X;
        }

        public Double GetPointY(Int32 index) {
            return this.m_subControlPoints[index].Y;
        }

        /// <summary>
        /// Writes into the existing element; boxes are not rebuilt here.
        /// </summary>
        public void SetPointAt(PointD point, Int32 index) {
            this.m_subControlPoints[index].X = point.X;
            this.m_subControlPoints[index].Y = point.Y;
        }

        public Int32 NumOfPoints => this.m_subControlPoints.Length;

        public IList<IRectangle2D> SubFitBoxes => this.m_subFitBoxes;

        public Boolean IsClosed { get; set; }

        public override Int32 GeomType => -87;

        public override Int32 PureGeomType => 16;

        /// <summary>
        /// Copies point values from another spline with the same point count; another type or count
        /// leaves this figure unchanged. Boxes are not rebuilt.
        /// </summary>
        public override void Save(IFigure figure) {
            var bezierSplineFigure = figure as BezierSplineFigure;
            if (bezierSplineFigure == null)
                return;
            var numOfPoints = this.NumOfPoints;
            if (numOfPoints != bezierSplineFigure.NumOfPoints)
                return;
            for (var index = 0; index < bezierSplineFigure.NumOfPoints; ++index) {
                var pointAt = bezierSplineFigure.GetPointAt(index);
                this.SetPointAt(pointAt, index);
            }
        }

        /// <summary>
        /// Repeats the constructors' box computation; call it after replacing or editing points.
        /// </summary>
        public override void SetBoundBoxes() {
            this.m_subFitBoxes = GeometryUtil.GetBezierSplineSubBoxes(ref this.m_subControlPoints);
            base.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(this.m_subControlPoints));
            base.VisibleBox = new Rectangle2D(base.FitBox);
            base.VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// Needs GeomResource.LogicalBezierPoints already loaded with the sub-curve. The helper
        /// returns curve parameters, only those in 0 to 1 are evaluated, and a hit needs the curve
        /// point within the segment's range at tolerance 1E-4.
        /// </summary>
        private Boolean IsIntersectWithSegment(Double sx, Double sy, Double ex, Double ey) {
            var splineIntersection = IntersectionAlgorithm.SegmentBezierIntersection(sx, sy, ex, ey, ref GeomResource.LogicalBezierPoints);
            foreach (var t in splineIntersection) {
                if (t >= 0.0 && t <= 1.0) {
                    var point = BezierSplineHelper.GetPoint(ref GeomResource.LogicalBezierPoints, t);
                    if (GeometryUtil.IsPointInSegmentRange(point.X, point.Y, sx, sy, ex, ey, 1E-4f))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Flat array of cubic sub-curves: sub-curve i uses indexes 4i to 4i+3.
        /// </summary>
        private PointD[] m_subControlPoints;
        /// <summary>
        /// One box per sub-curve, tied to its points through TagIndex.
        /// </summary>
        private List<IRectangle2D> m_subFitBoxes;
    }
}
