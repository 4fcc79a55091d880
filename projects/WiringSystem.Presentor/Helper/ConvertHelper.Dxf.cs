// Written from its callers because no file of the tree held it: the piece of the partial class
// ConvertHelper that turns single figures into DXF entities for the harness drawing export
// (053 ExportToCadFile, GetDxfModels and CompoundToBlock). The same helpers stand in the circuit
// presentor as CircuitDesignPresentor.Util.DxfConvertUtil (051), which this assembly does not
// reference; they are written here with the same signatures and results.
using System.Collections.Generic;
using Lemonade.Mathmatics;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using ZenbeNex;

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        /// <summary>
        /// A line between the two end points of a SegmentFigure.
        /// </summary>
        public static DxfLine AddSegmentFigure(IFigure fig, EntityColor entColor)
        {
            SegmentFigure seg = fig as SegmentFigure;
            return new DxfLine(entColor, new Point3D(seg.X1, seg.Y1, 0), new Point3D(seg.X2, seg.Y2, 0));
        }

        /// <summary>
        /// A solid hatch filling the circle of centre (x, y) and radius r: one boundary made of a
        /// full counter-clockwise arc from 0 to 2π.
        /// </summary>
        public static DxfHatch AddCircleHatch(IFigure fig, EntityColor entColor, float x, float y, float r)
        {
            DxfHatch.BoundaryPath.ArcEdge edge = new DxfHatch.BoundaryPath.ArcEdge();
            edge.Center = new Point2D(x, y);
            edge.Radius = r;
            edge.StartAngle = 0;
            edge.EndAngle = System.Math.PI * 2;
            edge.CounterClockWise = true;

            DxfHatch.BoundaryPath boundary = new DxfHatch.BoundaryPath();
            boundary.Type = BoundaryPathType.Default;
            boundary.Edges.Add(edge);

            DxfHatch hatch = new DxfHatch();
            hatch.Color = entColor;
            hatch.BoundaryPaths.Add(boundary);
            return hatch;
        }

        /// <summary>
        /// A circle with the centre and radius of a CircleFigure.
        /// </summary>
        public static DxfCircle AddDxfCircleFigure(IFigure fig, EntityColor entColor)
        {
            CircleFigure circle = fig as CircleFigure;
            DxfCircle dxfCircle = new DxfCircle(new Point3D((float)circle.CenterX, (float)circle.CenterY, 0), (float)circle.Radius);
            dxfCircle.Color = entColor;
            return dxfCircle;
        }

        /// <summary>
        /// A solid hatch bounded by the given polyline vertices, closed or open as given.
        /// </summary>
        public static DxfHatch AddDxfPolylineHatch(DxfHatch.BoundaryPath.Polyline.Vertex[] vertexes, EntityColor entColor, bool isClosed)
        {
            DxfHatch.BoundaryPath boundary = new DxfHatch.BoundaryPath();
            boundary.Type = BoundaryPathType.Polyline;
            boundary.PolylineData = new DxfHatch.BoundaryPath.Polyline(vertexes);
            boundary.PolylineData.Closed = isClosed;

            DxfHatch hatch = new DxfHatch();
            hatch.Color = entColor;
            hatch.BoundaryPaths.Add(boundary);
            return hatch;
        }

        /// <summary>
        /// A 2D polyline through the points of a PolylineFigure, closed when the figure is.
        /// </summary>
        public static DxfPolyline2D AddDxfPolylineFigure(IFigure fig, EntityColor entColor)
        {
            PolylineFigure polyline = fig as PolylineFigure;
            List<Point2D> points = new List<Point2D>();
            foreach (PointD p in polyline.Points)
                points.Add(new Point2D(p.X, p.Y));

            DxfPolyline2D dxfPolyline = new DxfPolyline2D(entColor, points);
            dxfPolyline.Closed = polyline.IsClosed;
            return dxfPolyline;
        }

        /// <summary>
        /// A closed 2D polyline round a RectangleFigure: its boundary polygon when it has one (a
        /// turned rectangle), else the corners X1Y1, X2Y1, X2Y2, X1Y2.
        /// </summary>
        public static DxfPolyline2D AddDxfRectangleFigure(IFigure fig, EntityColor entColor)
        {
            RectangleFigure rect = fig as RectangleFigure;
            List<Point2D> points = new List<Point2D>();
            IPolygonBoundary boundary = fig as IPolygonBoundary;
            if (boundary != null && boundary.BoundaryPolygon != null)
            {
                foreach (PointD p in boundary.BoundaryPolygon.Points)
                    points.Add(new Point2D(p.X, p.Y));
            }
            else
            {
                points.Add(new Point2D(rect.X1, rect.Y1));
                points.Add(new Point2D(rect.X2, rect.Y1));
                points.Add(new Point2D(rect.X2, rect.Y2));
                points.Add(new Point2D(rect.X1, rect.Y2));
            }

            DxfPolyline2D dxfRect = new DxfPolyline2D(entColor, points);
            dxfRect.Closed = true;
            return dxfRect;
        }

        /// <summary>
        /// A cubic spline whose control points are the points of the figure (read as a
        /// BezierSplineFigure); no knots are given, so the writer makes the default ones.
        /// </summary>
        public static DxfSpline AddBezierFigure(IFigure fig, EntityColor entColor)
        {
            BezierSplineFigure bezier = fig as BezierSplineFigure;
            DxfSpline spline = new DxfSpline(3);
            spline.Color = entColor;
            foreach (PointD p in bezier.Points)
                spline.ControlPoints.Add(new Point3D(p.X, p.Y, 0));
            return spline;
        }

        /// <summary>
        /// A cubic spline through the control points of a BezierSplineFigure, closed when the
        /// figure is, with the default knot vector for that many points.
        /// </summary>
        public static DxfSpline AddBezierSplineFigure(IFigure fig, EntityColor entColor)
        {
            BezierSplineFigure bezier = fig as BezierSplineFigure;
            DxfSpline spline = new DxfSpline() { Degree = 3 };
            spline.Color = entColor;
            spline.Closed = bezier.IsClosed;
            foreach (PointD p in bezier.Points)
                spline.ControlPoints.Add(new Point3D(p.X, p.Y, 0));
            spline.Knots.AddRange(BSplineD.CreateDefaultKnotValues(spline.Degree, spline.ControlPoints.Count, spline.Closed));
            return spline;
        }

        /// <summary>
        /// An arc with the centre and radius of an ArcFigure; the figure's angles are in degrees,
        /// the entity's in radians.
        /// </summary>
        public static DxfArc AddDxfArcFigure(IFigure fig, EntityColor entColor)
        {
            ArcFigure arc = fig as ArcFigure;
            DxfArc dxfArc = new DxfArc(new Point3D((float)arc.CenterX, (float)arc.CenterY, 0), (float)arc.Radius,
                System.Math.PI * arc.StartAngle / 180, System.Math.PI * arc.EndAngle / 180);
            dxfArc.Color = entColor;
            return dxfArc;
        }

        /// <summary>
        /// A single-line text centred (middle-centre alignment) on the figure's box, turned by its
        /// angle, 0.73 of the figure height high (the glyph height within the text box).
        /// </summary>
        public static DxfText AddDxfTextFigure(TextFigure tf, EntityColor entColor, DxfTextStyle fStyle)
        {
            DxfText text = new DxfText();
            text.AlignmentPoint1 = new Point3D(tf.FitBox.CenterX, tf.FitBox.CenterY, 0);
            text.AlignmentPoint2 = new Point3D(tf.FitBox.CenterX, tf.FitBox.CenterY, 0);
            text.Rotation = 2 * System.Math.PI * tf.RotationAngle / 360;
            text.Text = tf.Text;
            text.Height = (float)tf.Height * 0.73;
            text.HorizontalAlignment = TextHorizontalAlignment.Center;
            text.VerticalAlignment = TextVerticalAlignment.Middle;
            text.Color = entColor;
            text.WidthFactor = tf.FontWidthRatio;
            text.Style = fStyle;
            return text;
        }

        /// <summary>
        /// A multi-line text for text with CR-LF breaks: the breaks become \P, the insertion point
        /// is the figure's X with Y dropped from the box top by 0.7 of one line's height, and the
        /// text height is 0.7 of the figure height.
        /// </summary>
        public static DxfMText AddDxfMTextFigure(TextFigure tf, EntityColor entColor, DxfTextStyle fStyle)
        {
            float h = (float)tf.Height;
            string[] lines = tf.Text.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
            float y = (float)tf.FitBox.Top - h / lines.Length * 0.7f;

            DxfMText mtext = new DxfMText(tf.Text.Replace("\r\n", @"\P"), new Point3D((float)tf.X, y, 0), h * 0.7);
            mtext.Color = entColor;
            mtext.Style = fStyle;
            return mtext;
        }
    }
}
