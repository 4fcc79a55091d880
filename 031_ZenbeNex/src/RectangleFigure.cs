using System;
using System.Collections.Generic;
// using Lemonade.CadSystemInterface.Figure; (no file declares this namespace)
using ZenbeNex.Kernel;
// using ZenbeNex.ShapeCalculator; (no file declares this namespace)
using ZenbeNex.Util;
using ZenbeNex.View;
// using ZenbeNex.StyleManagement.Figure; (no file declares this namespace)
// using Lemonade.CustomSerialization; (no file declares this namespace)
// using Lemonade.Utility.NumericalHelper; (no file declares this namespace)

using Lemonade.Mathmatics;
// using ZenbeNex.SnapManagement; (no file declares this namespace)
using Newtonsoft.Json;
// using Lemonade.Geometry.Kernel; (no file declares this namespace)
using MsgPack.Serialization;

namespace ZenbeNex {

    /// <exclude />
    [JsonObject(MemberSerialization.OptIn)]
    public class RectangleFigure : BaseFigure, IRect, IPolygonBoundary {
        /// <exclude />
        public RectangleFigure(double x1, double y1, double x2, double y2) {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;

            FitBox = new Rectangle2D(x1, y1, x2 - x1, y2 - y1);

            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);

            Category = -98;
        }
        /// <exclude />
        public RectangleFigure(IRectangle2D rect)
            : this(rect.Left, rect.Bottom, rect.Right, rect.Top) {
        }

        /// <exclude />
        public RectangleFigure(IRect rect)
            : this(rect.X1, rect.Y1, rect.X2, rect.Y2) {
        }

        /// <exclude />
        public RectangleFigure() { Category = -98; }

        /// <exclude />
        public override void Draw(ViewInfo viewInfo, IViewHandler vh) {
            // Skip drawing when the on-screen size falls below the minimum draw size in either
            // direction, so near-degenerate rectangles cost nothing.
            var mBound = DrawingConverter.GetRectangleDrawer(this, vh);
            if (mBound.Width < DrawingConverter.MinimumDrawDimension || mBound.Height < DrawingConverter.MinimumDrawDimension)
                return;
            // set stroke and color
            SetPenProperties(viewInfo, vh);
            var g = viewInfo.RenderGraphics;
            // A rotated rectangle is drawn from its boundary polygon, because the X1..Y2 box only
            // describes the unrotated shape.
            if (m_boundaryPolygon != null) {
                ZenbeNex.View.DrawUtil.DrawPolygon(g, viewInfo.Stroke, vh, m_boundaryPolygon.Points);
            } else {
                g.DrawRectangle(viewInfo.Stroke, mBound.X, mBound.Y, mBound.Width, mBound.Height);
            }
        }

        /// <exclude />
        public override void HighlightDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen, System.Drawing.Brush brush) {
            var mBound = DrawingConverter.GetRectangleDrawer(X1, Y1, X2, Y2, vh);
            if (mBound.Width < DrawingConverter.MinimumDrawDimension || mBound.Height < DrawingConverter.MinimumDrawDimension)
                return;

            if (RotationAngle > 0.0) {
                ZenbeNex.View.DrawUtil.DrawPolygon(gfx, pen, vh, m_boundaryPolygon.Points);
            } else {
                gfx.DrawRectangle(pen, mBound.X, mBound.Y, mBound.Width, mBound.Height);
            }
        }

        /// <exclude />
        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs) {
            SetPenProperties(vi, vh);

            // The five points form a closed ring with the first corner repeated, so the four edges
            // are i to i+1 for i = 0..3.
            var mPoints = DrawingConverter.GetRect5Points(this);
            for (var i = 0; i < 4; i++) {
                var p = mPoints[i];
                var p2 = mPoints[i + 1];
                DrawingConverter.ToScreenLine(p.X, p.Y, p2.X, p2.Y, cacheLs, vh);
                // Each edge is clipped on its own, so only the visible part of each side is
                // printed.
                if (vc.ClipLine(ref cacheLs)) {
                    vi.RenderGraphics.DrawLine(vi.Stroke, (float)cacheLs.X1, (float)cacheLs.Y1, (float)cacheLs.X2, (float)cacheLs.Y2);
                }
            }
            return true;
        }
        /// <exclude />
        public override void HitTestDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen, System.Drawing.Brush brush) {
            HighlightDraw(gfx, vh, pen, brush);

            double cx = 0;
            double cy = 0;
            GetCenterPoint(ref cx, ref cy);
            var cPointX = (float)vh.XPositionToPixel(cx);
            var cPointY = (float)vh.YPositionToPixel(cy);
            // Marks the centre with a 6x6 pixel square centred on the point, hence the offset of
            // 3.
            gfx.FillRectangle(brush, cPointX - 3, cPointY - 3, 6, 6);
        } 

        /// <exclude />
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg) {
            var checkGeom = SnapUtil.GetSnapCheckPolyline(this, this);
            return checkGeom.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg);
        }

        /// <exclude />
        public override PointD NearPoint(double x, double y) {
            var geom = SnapUtil.GetSnapCheckPolyline(this, this);
            return geom.NearPoint(x, y);
        }

        /// <exclude />
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh) {
            var x = hitInfo.WorldPointX;
            var y = hitInfo.WorldPointY;

            // Once rotated, containment is tested against the polygon, not the axis-aligned box.
            if (m_boundaryPolygon != null) {
                return GeometryUtil.IsPointInPolygon(x, y, m_boundaryPolygon.Points);
            }

            // The axis-aligned test is inclusive on all edges and relies on X1 <= X2 and Y1 <= Y2.
            if ((X1 <= x && x <= X2)) {
                if ((Y1 <= y && y <= Y2)) {
                    return true;
                }
            }

            return false;
        }

        /// <exclude />
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints) {
            if (m_boundaryPolygon != null) {
                return m_boundaryPolygon.ClipTest(ref clipRectPoints);
            }

            // Reject when the rectangle lies entirely outside the clip rectangle on any side.
            if ((X1 > clipRect.Right || X2 < clipRect.Left || Y1 > clipRect.Top || Y2 < clipRect.Bottom)) return false;

            // Also reject when the rectangle strictly encloses the clip rectangle, so a figure
            // that only surrounds the clip area does not count as clipped.
            if (X1 < clipRect.Left && X2 > clipRect.Right && Y1 < clipRect.Bottom && Y2 > clipRect.Top) return false;

            return true;
        }

        /// <exclude />
        public override IFigure Copy() {
            BaseFigure notation = new RectangleFigure(X1, Y1, X2, Y2);
            notation.Tag = Tag;
            notation.DataId = DataId;
            notation.SetStrokeStyle(this);
            notation.RotationAngle = RotationAngle;
            // The copy gets its own boundary polygon only when rotated. Unrotated copies keep the
            // boxes built by the constructor.
            if (RotationAngle > 0.0) notation.SetBoundBoxes();
            return notation;
        }
        /// <exclude />
        public override IFigure MirrorX(double baseY) {
            return Mirror(Axis.X, baseY);
        }
        /// <exclude />
        public override IFigure MirrorY(double baseX) {
            return Mirror(Axis.Y, baseX);
        }
        /// <exclude />
        public override IFigure Mirror(Axis axis, double basePoint) {
            var tempX1 = X1;
            var tempY1 = Y1;
            var tempX2 = X2;
            var tempY2 = Y1;

            if (m_boundaryPolygon != null) {
                // With a boundary polygon, points 3 and 2 give the reference edge, so the mirror
                // follows the rotated side rather than X1..X2.
                tempX1 = m_boundaryPolygon.Points[3].X;
                tempY1 = m_boundaryPolygon.Points[3].Y;
                tempX2 = m_boundaryPolygon.Points[2].X;
                tempY2 = m_boundaryPolygon.Points[2].Y;
            }

            var refPoints = new PointD[2]{
                                        new PointD(tempX1, tempY1),
                                        new PointD(tempX2, tempY2)
                                    };

            var flipPoints = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(refPoints, basePoint) : GeometryUtil.GetFlipPointsByAxisY(refPoints, basePoint);
            tempX1 = flipPoints[0].X;
            tempY1 = flipPoints[0].Y;
            tempX2 = flipPoints[1].X;
            tempY2 = flipPoints[1].Y;

            var dX = tempX2 - tempX1;
            var dY = tempY2 - tempY1;

            // (-dY, dX) is the left-hand normal of the mirrored reference edge. For an edge from
            // (0,0) to (4,0) it is (0,4), normalised to (0,1).
            var v = new Vector2D(-dY, dX);
            v.ToNormalize();

            var w = Width;
            var h = Height;
            // The probe distance is half the shorter side, so the probe stays inside the shape
            // when the edge is oriented correctly. For w = 4 and h = 2 the probe lies 1 unit from
            // the edge midpoint, at (2,1) in the example above.
            var len = w < h ? w : h;
            len *= 0.5;
            v.X *= len;
            v.Y *= len;


            var cx = tempX1 + dX * 0.5;
            var cy = tempY1 + dY * 0.5;
            var tx = cx + v.X;
            var ty = cy + v.Y;
            PointD[] pList = null;
            if (m_boundaryPolygon != null) pList = m_boundaryPolygon.Points;
            else pList = GeometryUtil.RectToPointArray(this);

            var flipLeft = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(pList, basePoint) : GeometryUtil.GetFlipPointsByAxisY(pList, basePoint);

            var internalCheck = false;

            // The probe is tested against the mirrored outline. If it lands outside, the edge
            // direction is reversed by swapping its ends, so the new rectangle grows to the
            // correct side of the anchor.
            if (GeometryUtil.IsPointInPolygon(tx, ty, flipLeft) == false) internalCheck = true;

            if (internalCheck) {
                GeometryUtil.Swap(ref tempX1, ref tempX2);
                GeometryUtil.Swap(ref tempY1, ref tempY2);
            }

            var angle = GeometryUtil.GetAngle(tempX1, tempY1, tempX2, tempY2);
            // Angles under 1.0 are snapped to 0. The result then stays axis-aligned, and
            // SetBoundBoxes builds no polygon for it.
            if (angle < 1.0) angle = 0;

            // The result is rebuilt from the anchor corner with the original width and height, and
            // the orientation is carried only by RotationAngle.
            var r = new RectangleFigure(tempX1, tempY1, tempX1 + w, tempY1 + h);
            r.RotationAngle = angle;
            r.Tag = Tag;
            r.DataId = DataId;
            r.SetBoundBoxes();

            r.SetStrokeStyle(this);
            return r;
        }
        /// <exclude />
        public override IFigure Mirror(PointD s, PointD e) {
            var tempX1 = X1;
            var tempY1 = Y1;
            var tempX2 = X2;
            var tempY2 = Y1;

            if (m_boundaryPolygon != null) {
                tempX1 = m_boundaryPolygon.Points[3].X;
                tempY1 = m_boundaryPolygon.Points[3].Y;
                tempX2 = m_boundaryPolygon.Points[2].X;
                tempY2 = m_boundaryPolygon.Points[2].Y;
            }

            var refPoints = new PointD[2] {
                                        new PointD(tempX1, tempY1),
                                        new PointD(tempX2, tempY2)
                                    };

            // Same steps as the axis mirror, but reflecting across the line through s and e.
            var flipPoints = GeometryUtil.GetReflectionPointAtLine(refPoints, s, e);
            tempX1 = flipPoints[0].X;
            tempY1 = flipPoints[0].Y;
            tempX2 = flipPoints[1].X;
            tempY2 = flipPoints[1].Y;

            var dX = tempX2 - tempX1;
            var dY = tempY2 - tempY1;

            var v = new Vector2D(-dY, dX);
            v.ToNormalize();

            var w = Width;
            var h = Height;
            var len = w < h ? w : h;
            len *= 0.5;
            v.X *= len;
            v.Y *= len;


            var cx = tempX1 + dX * 0.5;
            var cy = tempY1 + dY * 0.5;
            var tx = cx + v.X;
            var ty = cy + v.Y;
            PointD[] pList = null;
            if (m_boundaryPolygon != null) pList = m_boundaryPolygon.Points;
            else pList = GeometryUtil.RectToPointArray(this);

            var flipList = GeometryUtil.GetReflectionPointAtLine(pList, s, e);

            var internalCheck = false;

            // A probe outside the reflected outline means the reflected edge runs the wrong way, so
            // its ends are swapped.
            if (GeometryUtil.IsPointInPolygon(tx, ty, flipList) == false) internalCheck = true;

            if (internalCheck) {
                GeometryUtil.Swap(ref tempX1, ref tempX2);
                GeometryUtil.Swap(ref tempY1, ref tempY2);
            }

            var angle = GeometryUtil.GetAngle(tempX1, tempY1, tempX2, tempY2);
            if (angle < 1.0) angle = 0;

            var r = new RectangleFigure(tempX1, tempY1, tempX1 + w, tempY1 + h);
            r.RotationAngle = angle;
            r.Tag = Tag;
            r.DataId = DataId;
            r.SetBoundBoxes();

            r.SetStrokeStyle(this);
            return r;
        }
        /// <exclude />
        public override IFigure ScaleAt(double factor, PointD at) {
            var pts = GeometryUtil.RectToPointArray(this);
            var tempPts = GeometryUtil.GetScaleAtPoints(pts, factor, at);

            var len = pts.Length;
            // RectToPointArray is expected to yield exactly the two corner points used below.
            System.Diagnostics.Debug.Assert(len == 2);

            var tempX1 = tempPts[0].X;
            var tempY1 = tempPts[0].Y;
            var tempX2 = tempPts[1].X;
            var tempY2 = tempPts[1].Y;

            var r = new RectangleFigure(tempX1, tempY1, tempX2, tempY2);
            r.SetStrokeStyle(this);
            r.Tag = Tag;
            r.DataId = DataId;
            // Scaling keeps the rotation angle. SetBoundBoxes then rebuilds the polygon from the
            // scaled corners.
            r.RotationAngle = RotationAngle;
            r.SetBoundBoxes();

            return r;
        }
        /// <exclude />
        public override IFigure RotateAt(double angle, PointD at) {
            // 원래 각도
            var originalRadian = MathUtil.DegreeToRadian(RotationAngle);

            // 적용되는 회전각도 
            var adjustAngle = GeometryUtil.GetAdjustAngle(RotationAngle + angle);
            // The total angle is normalised before use, and this normalised value becomes the new
            // RotationAngle.
            var applyRadian = MathUtil.DegreeToRadian(adjustAngle);

            // 원래 각도를 기준으로 Base_Point를 재킹킹한다.
            var newTempPoint = GeometryUtil.GetRotatePointByRadian(at, new PointD(X1, Y1), -originalRadian);
            // 회전각도만큼 변경한 후 새로운 base point를 재킹킹한다.
            var t = GeometryUtil.GetRotatePointByRadian(at, newTempPoint, applyRadian);

            // The anchor is first turned back by the old angle around the pivot, then forward by
            // the new total angle. The difference from (X1, Y1) is the translation the copy needs.
            var delta = new Vector2D(t.X - X1, t.Y - Y1);

            // The copy starts at the original corners with the new angle. Move then shifts the
            // corners and the boundary polygon together.
            var r = new RectangleFigure(X1, Y1, X2, Y2);
            r.SetStrokeStyle(this);
            r.Tag = Tag;
            r.DataId = DataId;
            r.RotationAngle = adjustAngle;
            r.SetBoundBoxes();
            r.Move(delta);
            return r;
        }

        /// <exclude />
        public override bool IsSameGeometry(IFigure other) {
            var otherRect = other as RectangleFigure;
            if (otherRect == null) return false;

            // The comparer is shared state, so its parameter count is set before filling slots
            // 0..4 on every call.
            GeomParamComparer.NumOfParameter = 5;

            GeomParamComparer.AddCompareParameter(0, X1, otherRect.X1);
            GeomParamComparer.AddCompareParameter(1, Y1, otherRect.Y1);
            GeomParamComparer.AddCompareParameter(2, X2, otherRect.X2);
            GeomParamComparer.AddCompareParameter(3, Y2, otherRect.Y2);
            GeomParamComparer.AddCompareParameter(4, RotationAngle, other.RotationAngle);

            return GeomParamComparer.Equals();
        }
        /// <exclude />
        public override void Move(Vector2D delta) {
            // The polygon is moved along with the corners, so no SetBoundBoxes call is needed to
            // keep them in step.
            base.Move(delta);
            X1 += delta.X;
            Y1 += delta.Y;
            X2 += delta.X;
            Y2 += delta.Y;
            if (m_boundaryPolygon != null) {
                m_boundaryPolygon.Move(delta);
            }
        }

        /// <exclude />
        public override void Save(IFigure figure) {
            var rect = figure as RectangleFigure;
            if (rect != null) {
                X1 = rect.X1;
                Y1 = rect.Y1;
                X2 = rect.X2;
                Y2 = rect.Y2;
                RotationAngle = rect.RotationAngle;

                // A boundary polygon is kept only when the source is rotated and has one.
                // Otherwise it is cleared, so HitTest and Draw fall back to the plain box.
                if (rect.BoundaryPolygon != null && rect.RotationAngle > 0.0) {
                    m_boundaryPolygon = new BoxPolygon(rect.X1, rect.Y1, rect.X2, rect.Y2, rect.BoundaryPolygon.Copy());
                } else {
                    m_boundaryPolygon = null;
                }
                SetBoundBoxes();
            }
        }

        /// <exclude />
        public override void SetBoundBoxes() {
            // When rotated, the fit box is the extent of the rotated polygon, so it covers every
            // corner. The visible box is that fit box scaled by the shared factor.
            if (RotationAngle > 0.0) {
                m_boundaryPolygon = new BoxPolygon(X1, Y1, X2, Y2, RotationAngle);
                FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_boundaryPolygon.Points));
                VisibleBox = new Rectangle2D(FitBox);
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            } else {
                // Width and Height are signed, so this box assumes X1 <= X2 and Y1 <= Y2.
                FitBox = new Rectangle2D(X1, Y1, Width, Height);
                VisibleBox = new Rectangle2D(FitBox);
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }

        }

        /// <exclude />
        public override int GeomType { get { return -98; } }

        /// <exclude />
        public override int PureGeomType { get { return 32; } }

        /// <exclude />
        [JsonProperty]
        [MessagePackMember(10)]
        public double X1 { get; set; }
        /// <exclude />

        [JsonProperty]
        [MessagePackMember(11)]
        public double Y1 { get; set; }
        /// <exclude />

        [JsonProperty]
        [MessagePackMember(12)]
        public double X2 { get; set; }
        /// <exclude />

        [JsonProperty]
        [MessagePackMember(13)]
        public double Y2 { get; set; }

        /// <exclude />
        [System.Xml.Serialization.XmlIgnore]
        public double Width { get { return X2 - X1; } }
        /// <exclude />
        [System.Xml.Serialization.XmlIgnore]
        public double Height { get { return Y2 - Y1; } }

        protected BoxPolygon m_boundaryPolygon;
        /// <exclude />
        public BoxPolygon BoundaryPolygon { get { return m_boundaryPolygon; } }
        /// <exclude />
        protected void GetCenterPoint(ref double cx, ref double cy) {
            if (m_boundaryPolygon != null) {
                var p = m_boundaryPolygon.Points;
                var len = p.Length;
                var p1 = p[0];
                var p2 = p[2];
                // Points 0 and 2 are opposite corners, so their midpoint is the centre whether or
                // not the shape is rotated.
                cx = p1.X + (p2.X - p1.X) * 0.5;
                cy = p1.Y + (p2.Y - p1.Y) * 0.5;
            } else {
                cx = X1 + (X2 - X1) * 0.5;
                cy = Y1 + (Y2 - Y1) * 0.5;
            }
        }
    }

    /// <exclude />
#if DUPLICATE_COPY // OffsetPolylineComponent builds from 002_ZenbeNex/src/OffsetPolylineComponent.cs
    [JsonObject(MemberSerialization.OptIn)]
    public class OffsetPolylineComponent {
        /// <exclude />
        public OffsetPolylineComponent(PointD[] points, double offset, bool closed) {
            Polyline = GetPolyLine(points, offset, closed);
            Offset = offset;
        }

        /// <exclude />
        public OffsetPolylineComponent() {

        }

        /// <exclude />
        [JsonProperty]
        [MessagePackMember(1)]
        public PolylineFigure Polyline { get; set; }

        /// <exclude />
        [JsonProperty]
        [MessagePackMember(2)]
        public double Offset { get; set; }

        /// <exclude />
        public static PolylineFigure GetPolyLine(PointD[] points, double offset, bool closed, double tor = 0.0001) {
            var refGeoms = new List<ILineSegment>();
            var len = points.Length;
            var smallGeoms = new Dictionary<int, LineSegment>();
            for (var i = 0; i < len - 1; i++) {
                var ls = new LineSegment(points[i], points[i + 1]);
                refGeoms.Add(ls);
                // Segments shorter than tor are keyed by segment index and left unoffset, since a
                // zero-length segment has no usable direction. With the default tor of 0.0001, a
                // segment of length 0.00005 is kept as is.
                if (ls.Length < tor) {
                    smallGeoms.Add(i, ls);
                }
            }
            // The closing segment is added only when there are at least two segments, meaning
            // three or more points.
            if (closed && refGeoms.Count >= 2) {
                var lastPos = len - 1;
                refGeoms.Add(new LineSegment(points[lastPos], points[0]));
            }

            var oGeoms = new List<ILineSegment>();
            var gCount = refGeoms.Count;
            for (var gIdx = 0; gIdx < gCount; gIdx++) {
                var refGeom = refGeoms[gIdx];
                // Each index of refGeoms adds exactly one entry to oGeoms, so a segment index is
                // also its offset-list index.
                if (smallGeoms.ContainsKey(gIdx)) {
                    oGeoms.Add(smallGeoms[gIdx]);
                    continue;
                }
                // The sign of the offset picks the side: negative goes to the lower side, positive
                // to the upper, with the magnitude as distance.
                if (offset < 0)
                    oGeoms.Add(GeometryUtil.GetOffsetLineSegmentOnLower(refGeom, Math.Abs(offset)));
                else
                    oGeoms.Add(GeometryUtil.GetOffsetLineSegmentOnUpper(refGeom, Math.Abs(offset)));
            }
            foreach (var sg in smallGeoms) {
                // With no offset segments there is nothing to snap a short segment to.
                if (oGeoms.Count <= 0) continue;
                var key = sg.Key;
                var preKey = key - 1;
                // A short segment collapses to a point at the end of the previous offset segment.
                // Only the first segment falls back to the start of the next one.
                if (preKey >= 0 && preKey < oGeoms.Count) {
                    var prevLine = oGeoms[preKey];
                    oGeoms[key] = new LineSegment(prevLine.X2, prevLine.Y2, prevLine.X2, prevLine.Y2);
                    continue;
                }
                var nextKey = key + 1;
                if (nextKey >= 0 && nextKey < oGeoms.Count) {
                    var nextLine = oGeoms[nextKey];
                    oGeoms[key] = new LineSegment(nextLine.X1, nextLine.Y1, nextLine.X1, nextLine.Y1);
                    continue;
                }
                
            }

            // The offset points are built from the segment list, and short segments are already
            // points here, so they keep the chain continuous.
            var rPoints = GeometryUtil.GetOffsetPoints(oGeoms, closed);
            return new PolylineFigure(rPoints.ToArray(), closed);
        }
    }
#endif
}
