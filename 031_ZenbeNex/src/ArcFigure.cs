/*
 * Models a circular arc as a circle figure plus start and end angles in degrees. The constructor
 * caches the two end points, the sweep angle and the fit and visible boxes. Drawing, highlight and
 * hit-test rendering all get an ArcDrawer from DrawingConverter and share the UnableDraw guard,
 * while hit, snap and clip tests work in world coordinates. Mirror and rotate transform four
 * sample points (center, start, arc midpoint, end) and rebuild the angles from them. StartAngle
 * and EndAngle are plain auto-properties, so changing them later does not refresh the cached
 * points, sweep or boxes; Move shifts the cached points and SetBoundBoxes recomputes the boxes.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

using WW.Cad.Model.Entities;
using MsgPack.Serialization;
using Newtonsoft.Json;
using ZenbeNex.Util;
using ZenbeNex.View;

namespace ZenbeNex
{
    /// <summary>
    /// {category:DrawArc, userdescription:Draw an arc on the screen, MemberAttribute:}
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ArcFigure : CircleFigure, IArc
    {
        //start and end point can improve the drawing speed.
        //for one arc when assigned the (center,radius,startangle,endangle)
        //it can avoid the repeat compute.
        private PointD m_startPoint;
        /// <summary>
        /// The constructor sets both points from center, radius and angle. Move shifts them, and
        /// the StartPoint and EndPoint setters or Save replace them. ClipTest and the mirror and
        /// rotate methods read these cached values instead of recomputing them.
        /// </summary>
        private PointD m_endPoint;

        /// <summary>
        /// {diDrawArc, userdescription:Constructor of ArcFigure,MemberAttribute:}
        /// </summary>
        public ArcFigure(double cx, double cy, double radius, double startAngle, double endAngle)
            : base(cx, cy, radius)
        {
            StartAngle = startAngle;
            EndAngle = endAngle;
            Category = (int)FigureCategory.Arc;
            // The fit box is the arc's own extent. The visible box is an adjusted copy scaled by
            // GeomDefine.BoundBoxScale, and HitTest checks it first.
            MinMaxBox boundingBox = GeometryUtil.GetArcBoundBox(cx, cy, radius, startAngle, endAngle);
            FitBox = new Rectangle2D(boundingBox);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(boundingBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
            ReverseDraw = false;

            // Angles are stored in degrees and converted to radians only to place points.
            m_startPoint = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(startAngle));
            m_endPoint = GeometryUtil.GetRotatePoint(cx, cy, radius, MathUtil.DegreeToRadian(endAngle));
            // GetSweepAngle derives the sweep from the two angles. Snapping, mirroring and
            // rotating later use it to find the arc midpoint.
            SweepAngle = GeometryUtil.GetSweepAngle(startAngle, endAngle);
            CanCenterPointHitTestDraw = true;
        }

        /// <summary>
        /// {diDrawArc, userdescription:Constructor of ArcFigure,MemberAttribute:}
        /// </summary>
        /// <param name="reverseDraw">if true then reverse the draw,it mean:
        /// the real drawing path is from EndPoint to StartPoint.note,this properties
        /// just affect the view angle between start angle and end angle are interangled,
        /// </param>
        public ArcFigure(double cx, double cy, double radius, double startAngle, double endAngle, bool reverseDraw)
            : this(cx, cy, radius, startAngle, endAngle)
        {
            // This runs after the chained constructor has set ReverseDraw to false, so the passed
            // flag wins.
            ReverseDraw = reverseDraw;
        }

        /// <summary>
        /// {diDrawArc, userdescription:Constructor of ArcFigure,MemberAttribute:}
        /// </summary>
        public ArcFigure(IArc arc)
            : this(arc.CenterX, arc.CenterY, arc.Radius, arc.StartAngle, arc.EndAngle)
        {
        }

        /// <summary>
        /// Leaves the angles, cached points, sweep and boxes at their defaults. SetBoundBoxes
        /// rebuilds only the boxes, not the cached points or sweep.
        /// </summary>
        public ArcFigure()
        {
            Category = (int)FigureCategory.Arc;
            CanCenterPointHitTestDraw = true;
        }

        #region IObject impletions

        /// <summary>
        /// {diDrawArc, userdescription:Draw arc,MemberAttribute:}
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // ArcDrawer holds the arc's pixel rectangle and angles for this view. When it is too
            // small, too narrow or non-finite, UnableDraw makes the method return before any GDI+
            // call.
            ArcDrawer conArc = DrawingConverter.GetArcDrawer(this, vh);
            if (UnableDraw(conArc))
                return;

            // Pen settings are applied to viewInfo.Stroke before the stroke is used.
            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawArc(viewInfo.Stroke, conArc.X, conArc.Y, conArc.Width, conArc.Height, conArc.StartAngle, conArc.SweepAngle);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            ArcDrawer conArc = DrawingConverter.GetArcDrawer(this, vh);
            if (UnableDraw(conArc))
                return;

            gfx.DrawArc(pen, conArc.X, conArc.Y, conArc.Width, conArc.Height, conArc.StartAngle, conArc.SweepAngle);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            ArcDrawer conArc = DrawingConverter.GetArcDrawer(this, vh);
            if (UnableDraw(conArc))
                return;

            gfx.DrawArc(pen, conArc.X, conArc.Y, conArc.Width, conArc.Height, conArc.StartAngle, conArc.SweepAngle);

            // The center is converted to pixels separately because the ArcDrawer carries only the
            // bounding rectangle and angles.
            float centerX = (float)vh.XPositionToPixel(CenterX);
            float centerY = (float)vh.YPositionToPixel(CenterY);

            // A one-pixel square, shifted by half a pixel so it sits on the center pixel, makes
            // the center pickable in the hit-test image.
            if (CanCenterPointHitTestDraw)
                gfx.FillRectangle(brush, centerX - 0.5f, centerY - 0.5f, 1, 1);
        }

        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            // Arcs with a near-zero radius are reported as not printed rather than drawn.
            if (Radius < 1e-08)
                return false;

            Draw(viewInfo, vh);
            return true;
        }

        /// <summary>
        /// Candidates are tried in this order: the center as Middle, the start and then the end
        /// point as End, and finally the arc midpoint as Near. The first one inside rect wins. The
        /// ref outputs are overwritten on each try, so on false they hold the midpoint and Near.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.Middle;
            x = CenterX;
            y = CenterY;
            if (rect.Contains(x, y))
                return true;

            snapCatg = SnapPointCategory.End;
            double cx = CenterX;
            double cy = CenterY;
            double r = Radius;

            PointD p = GeometryUtil.GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(StartAngle));
            x = p.X;
            y = p.Y;
            if (rect.Contains(x, y))
                return true;

            PointD p2 = GeometryUtil.GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(EndAngle));
            x = p2.X;
            y = p2.Y;
            if (rect.Contains(x, y))
                return true;

            snapCatg = SnapPointCategory.Near;
            // Rotating the start point about the center by half the sweep gives the arc midpoint;
            // for start 30 and sweep 60 it lands at 60 degrees.
            PointD p3 = GeometryUtil.GetRotatePointByAngle(CenterX, CenterY, p.X, p.Y, SweepAngle * 0.5);
            x = p3.X;
            y = p3.Y;
            if (rect.Contains(x, y))
                return true;

            return false;
        }

        public override PointD NearPoint(double x, double y)
        {
            // GeometryUtil projects the point onto the circle, limited to the arc's start and end
            // angles.
            PointD p = GeometryUtil.ClosestPointOnArc(x, y, CenterX, CenterY, Radius, StartAngle, EndAngle);
            return p;
        }

        /// <summary>
        /// {diLayout, userdescription:Check it,MemberAttribute:}
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // The cheap box reject comes first, then the radial check in HitTestByLimitRadius, and
            // only then the angle test.
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY))
                return false;

            if (!HitTestByLimitRadius(hitInfo))
                return false;

            double angRadian = GeometryUtil.GetRadian(hitInfo.WorldPointX - CenterX, hitInfo.WorldPointY - CenterY);
            angRadian = MathUtil.RadianToDegree(angRadian);
            // A start greater than the end means the arc wraps through zero. For start 300 and end
            // 60, a point at 90 degrees falls in the excluded gap and misses, while one at 10
            // degrees hits.
            if (StartAngle > EndAngle)
            {
                if (angRadian > EndAngle && angRadian < StartAngle)
                    return false;
                else
                    return true;
            }
            else if (angRadian > StartAngle && angRadian < EndAngle)
                return true;
            return false;
        }

        /// <summary>
        /// {diLayout, userdescription:Check it,MemberAttribute:}
        /// </summary>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // Rejects by fit box first, then accepts if either cached end point lies in the
            // rectangle. Arc-segment intersections against the rectangle edges run only after both
            // checks fail.
            if (!FitBox.Intersect(clipRect))
                return false;

            if (GeometryUtil.IsPointInRectangle(m_startPoint.X, m_startPoint.Y, clipRect.Left, clipRect.Right, clipRect.Top, clipRect.Bottom))
                return true;
            if (GeometryUtil.IsPointInRectangle(m_endPoint.X, m_endPoint.Y, clipRect.Left, clipRect.Right, clipRect.Top, clipRect.Bottom))
                return true;

            double startX = 0;
            double startY = 0;
            double endX = 0;
            double endY = 0;

            // clipRectPoints is read as a closed polygon of corners. The loop tests consecutive
            // edges, and the closing edge from index 3 back to 0 is tested afterwards, so at least
            // four points are needed.
            int count = clipRectPoints.Length;
            for (int i = 0; i < count - 1; i++)
            {
                startX = clipRectPoints[i].X;
                startY = clipRectPoints[i].Y;
                endX = clipRectPoints[i + 1].X;
                endY = clipRectPoints[i + 1].Y;
                if (IsIntersectWithSegment(startX, startY, endX, endY))
                    return true;
            }

            startX = clipRectPoints[3].X;
            startY = clipRectPoints[3].Y;
            endX = clipRectPoints[0].X;
            endY = clipRectPoints[0].Y;
            if (IsIntersectWithSegment(startX, startY, endX, endY))
                return true;
            return false;
        }

        private bool IsIntersectWithSegment(double sx, double sy, double ex, double ey)
        {
            // Any returned intersection point is enough to count as a hit.
            List<PointD> pList = IntersectionAlgorithm.ArcSegmentIntersection(CenterX, CenterY, Radius, StartAngle, EndAngle, sx, sy, ex, ey);
            if (pList.Count > 0)
                return true;
            return false;
        }
        #endregion

        public override IFigure Copy()
        {
            // Building through the main constructor recomputes the cached points, sweep and boxes
            // from the copied geometry; ReverseDraw and stroke style are copied afterwards.
            ArcFigure arc = new ArcFigure(CenterX, CenterY, Radius, StartAngle, EndAngle);
            arc.ReverseDraw = ReverseDraw;
            arc.Category = (int)FigureCategory.Arc;
            arc.SetStrokeStyle(this);
            return arc;
        }

        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            // This is the arc's midpoint angle, wrapped once below 360: start 300 with sweep 120
            // gives 360, which becomes 0.
            double angle = StartAngle + SweepAngle * 0.5;
            if (angle >= 360)
                angle -= 360;
            double rad = MathUtil.DegreeToRadian(angle);
            PointD p = GeometryUtil.GetRotatePoint(CenterX, CenterY, Radius, rad);

            // Center, start, midpoint and end are reflected together, and MirrorFigure reads them
            // in exactly this order.
            PointD[] pts = new PointD[]
            {
                new PointD(CenterX,CenterY),
                new PointD(m_startPoint),
                new PointD(p),
                new PointD(m_endPoint)
            };
            PointD[] newPts;
            if (axis == Axis.X)
                newPts = GeometryUtil.GetFlipPointsByAxisX(pts, baseValue);
            else
                newPts = GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);

            return MirrorFigure(newPts);
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            double angle = StartAngle + SweepAngle * 0.5;
            if (angle >= 360)
                angle -= 360;
            double rad = MathUtil.DegreeToRadian(angle);
            PointD p = GeometryUtil.GetRotatePoint(CenterX, CenterY, Radius, rad);

            PointD[] pts = new PointD[]
            {
                new PointD(CenterX,CenterY),
                new PointD(m_startPoint),
                new PointD(p),
                new PointD(m_endPoint)
            };
            // The same four points are reflected across the line through s and e.
            PointD[] newPts = GeometryUtil.GetReflectionPointAtLine(pts, s, e);
            return MirrorFigure(newPts);
        }

        /// <summary>
        /// Rebuilds an arc from four reflected points. Angles come from the start and end
        /// directions about the new center and are put in ascending order. They are swapped if
        /// their sweep differs from the original, and swapped again if the midpoint is not on the
        /// result. Example: start 0, end 90 mirrored over the X axis gives 0 and 270; if the sweep
        /// from 0 to 270 differs from 90, they become 270 and 0, whose arc passes the midpoint at
        /// 315.
        /// </summary>
        private IFigure MirrorFigure(PointD[] mirrorPoints)
        {
            // A null array from the flip or reflection helpers gives null instead of an arc.
            if (mirrorPoints == null)
                return null;

            double cx = mirrorPoints[0].X;
            double cy = mirrorPoints[0].Y;
            double startRad = GeometryUtil.GetRadian(mirrorPoints[1].X - mirrorPoints[0].X, mirrorPoints[1].Y - mirrorPoints[0].Y);
            double endRad = GeometryUtil.GetRadian(mirrorPoints[3].X - mirrorPoints[0].X, mirrorPoints[3].Y - mirrorPoints[0].Y);
            double start = MathUtil.RadianToDegree(startRad);
            double end = MathUtil.RadianToDegree(endRad);

            start = GeometryUtil.GetAdjustAngle(start);
            end = GeometryUtil.GetAdjustAngle(end);

            if (start > end)
            {
                GeometryUtil.Swap(ref start, ref end);
            }

            double sweepAng = GeometryUtil.GetSweepAngle(start, end);
            if (!GeometryUtil.CloseToTolerance(sweepAng - SweepAngle))
            {
                GeometryUtil.Swap(ref start, ref end);
            }

            // The midpoint check runs last, so it decides the orientation whenever it disagrees
            // with the sweep comparison.
            if (!GeometryUtil.IsPointOnArc(mirrorPoints[2], cx, cy, Radius, start, end))
            {
                GeometryUtil.Swap(ref start, ref end);
            }

            // The radius is kept as is, since reflection does not change it; ReverseDraw, Category
            // and stroke style carry over.
            ArcFigure arc = new ArcFigure(cx, cy, Radius, start, end);
            arc.ReverseDraw = ReverseDraw;
            arc.Category = Category;
            arc.SetStrokeStyle(this);
            return arc;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // Only the center is scaled about at. The radius is multiplied by factor, and the
            // angles stay unchanged; for radius 3 and factor 2 the new radius is 6.
            PointD[] newPts = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(CenterX, CenterY) }, factor, at);
            double cx = newPts[0].X;
            double cy = newPts[0].Y;
            double r = Radius * factor;

            ArcFigure arc = new ArcFigure(cx, cy, r, StartAngle, EndAngle)
            {
                ReverseDraw = ReverseDraw,
                Category = Category
            };
            arc.SetStrokeStyle(this);
            return arc;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // Same midpoint angle and single wrap below 360 as in Mirror.
            double ang = StartAngle + SweepAngle * 0.5;
            if (ang >= 360)
                ang -= 360;
            double rad = MathUtil.DegreeToRadian(ang);
            PointD p = GeometryUtil.GetRotatePoint(CenterX, CenterY, Radius, rad);

            PointD[] pts = new PointD[]
            {
                new PointD(CenterX,CenterY),
                new PointD(m_startPoint),
                new PointD(p),
                new PointD(m_endPoint)
            };
            // Separate zeroed targets keep the source points unchanged while each one is rotated
            // about at by angle.
            PointD[] newPts = new PointD[]
            {
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0),
                new PointD(0,0)
            };

            int count = pts.Length;
            for (int i = 0; i < count; i++)
            {
                PointD np = GeometryUtil.GetRotatePointByAngle(at, pts[i], angle);
                newPts[i].X = np.X;
                newPts[i].Y = np.Y;
            }

            // From here the steps match MirrorFigure: derive angles from the rotated directions,
            // order them, then settle orientation by sweep and midpoint.
            double cx = newPts[0].X;
            double cy = newPts[0].Y;
            double startRad = GeometryUtil.GetRadian(newPts[1].X - newPts[0].X, newPts[1].Y - newPts[0].Y);
            double endRad = GeometryUtil.GetRadian(newPts[3].X - newPts[0].X, newPts[3].Y - newPts[0].Y);
            double start = MathUtil.RadianToDegree(startRad);
            double end = MathUtil.RadianToDegree(endRad);

            start = GeometryUtil.GetAdjustAngle(start);
            end = GeometryUtil.GetAdjustAngle(end);

            if (start > end)
            {
                GeometryUtil.Swap(ref start, ref end);
            }

            double sweepAng = GeometryUtil.GetSweepAngle(start, end);
            if (!GeometryUtil.CloseToTolerance(sweepAng - SweepAngle))
            {
                GeometryUtil.Swap(ref start, ref end);
            }

            if (!GeometryUtil.IsPointOnArc(newPts[2], cx, cy, Radius, start, end))
            {
                GeometryUtil.Swap(ref start, ref end);
            }

            ArcFigure arc = new ArcFigure(cx, cy, Radius, start, end);
            // Replaces the sweep recomputed by the constructor with this arc's original sweep
            // value.
            arc.SweepAngle = SweepAngle;
            arc.ReverseDraw = ReverseDraw;
            arc.Category = Category;
            arc.SetStrokeStyle(this);
            return arc;
        }

        /// <summary>
        /// GeomType reports the FigureCategory value, while PureGeomType below reports the
        /// GeomTypes value; both name an arc.
        /// </summary>
        public override int GeomType
        {
            get
            {
                return (int)FigureCategory.Arc;
            }
        }

        public override int PureGeomType
        {
            get
            {
                return (int)GeomTypes.Arc;
            }
        }

        /// <summary>
        /// {diDrawArc, userdescription:Start angle,MemberAttribute:}
        /// </summary>
        [MessagePackMember(13)]
        [JsonProperty]
        public double StartAngle { get; set; }

        /// <summary>
        /// {diDrawArc, userdescription:End angle,MemberAttribute:}
        /// </summary>
        [MessagePackMember(14)]
        [JsonProperty]
        public double EndAngle { get; set; }

        #region helper properties

        /// <summary>
        /// {diDrawArc, userdescription:Start point,MemberAttribute:}
        /// </summary>
        [MessagePackMember(15)]
        [JsonProperty]
        public PointD StartPoint 
        { 
            get 
            {
                return m_startPoint; 
            }
            // Setting the point does not touch StartAngle, so the two can differ after assignment.
            set
            {
                m_startPoint = value;
            }
        }

        /// <summary>
        /// {diDrawArc, userdescription:End point,MemberAttribute:}
        /// </summary>
        [MessagePackMember(16)]
        [JsonProperty]
        public PointD EndPoint 
        {
            get
            {
                return m_endPoint;
            }
            set
            {
                m_endPoint = value;
            }
        }  
        /// <summary>
        /// {userdescription:Sweep angle,MemberAttribute:}
        /// </summary>
        [MessagePackMember(17)]
        [JsonProperty]
        public double SweepAngle { get; set; }

        /// <summary>
        /// {diDrawArc, userdescription:Reverse the draw,MemberAttribute:}
        /// </summary>
        [MessagePackMember(18)]
        [JsonProperty]
        public bool ReverseDraw { get; set; }

        /// <summary>
        /// {userdescription:Indicates if can draw the center point for the hit test,MemberAttribute:}
        /// </summary>
        [MessagePackMember(19)]
        [JsonIgnore]
        public bool CanCenterPointHitTestDraw { get; set; }
        #endregion

        /// <summary>
        /// Returns false only when the pixel width and height both reach MinimumDrawDimension, the
        /// sweep reaches MinDrawSweepAngle, and X and Y are finite numbers. Any other case
        /// suppresses drawing.
        /// </summary>
        private bool UnableDraw(ArcDrawer arc)
        {
            if ((arc.Width >= DrawingConverter.MinimumDrawDimension && arc.Height >= DrawingConverter.MinimumDrawDimension) &&
                arc.SweepAngle >= DrawingConverter.MinDrawSweepAngle &&
                (!float.IsInfinity(arc.X) && !float.IsInfinity(arc.Y) && !float.IsNaN(arc.X) && !float.IsNaN(arc.Y)))
                return false; 

            return true;
        }


        public override bool IsSameGeometry(IFigure other)
        {
            ArcFigure arc = other as ArcFigure;
            if (arc == null)
                return false;

            // GeomParamComparer is used through static members. The count is set first and all
            // five slots are filled before Equals reads them, so this sequence has to stay
            // together.
            GeomParamComparer.NumOfParameter = 5;
            GeomParamComparer.AddCompareParameter(0, CenterX, arc.CenterX);
            GeomParamComparer.AddCompareParameter(1, CenterY, arc.CenterY);
            GeomParamComparer.AddCompareParameter(2, Radius, arc.Radius);
            GeomParamComparer.AddCompareParameter(3, StartAngle, arc.StartAngle);
            GeomParamComparer.AddCompareParameter(4, EndAngle, arc.EndAngle);
            return GeomParamComparer.Equals();
        }

        public override void Move(Vector2D delta)
        {
            // The base call moves the center, and the cached end points are shifted by the same
            // delta so they stay on the moved arc.
            base.Move(delta);
            m_startPoint.X += delta.X;
            m_startPoint.Y += delta.Y;

            m_endPoint.X += delta.X;
            m_endPoint.Y += delta.Y;
        }

        /// <summary>
        /// Copies the geometry from another ArcFigure, taking new PointD instances for the end
        /// points. A figure that is not an ArcFigure is ignored, and boxes and stroke style are
        /// left unchanged.
        /// </summary>
        public override void Save(IFigure figure)
        {
            ArcFigure arc = figure as ArcFigure;
            if (arc == null)
                return;
            CenterX = arc.CenterX;
            CenterY = arc.CenterY;
            Radius = arc.Radius;
            StartAngle = arc.StartAngle;
            EndAngle = arc.EndAngle;
            ReverseDraw = arc.ReverseDraw;
            StartPoint = new PointD(arc.StartPoint);
            EndPoint = new PointD(arc.EndPoint);
            SweepAngle = arc.SweepAngle;
        }

        /// <summary>
        /// Recomputes both boxes from the current center, radius and angles, using the same steps
        /// as the main constructor.
        /// </summary>
        public override void SetBoundBoxes()
        {
            MinMaxBox boundingBox = GeometryUtil.GetArcBoundBox(CenterX, CenterY, Radius, StartAngle, EndAngle);
            FitBox = new Rectangle2D(boundingBox);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(boundingBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }
    }
}
