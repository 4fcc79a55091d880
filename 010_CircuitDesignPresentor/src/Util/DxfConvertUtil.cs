/*
 * Converts drawing figures into DXF entities, with one static method per figure kind. Each method
 * casts the incoming figure to the type it expects, copies its coordinates into the z=0 plane and
 * applies the given entity color. Angles stored in degrees are converted to radians. Text becomes
 * either a single-line DxfText or a multi-line DxfMText whose CR-LF breaks are rewritten to the
 * MText paragraph code. The two hatch helpers build a filled boundary from a circle or from a
 * vertex array instead of reading figure geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using Lemonade.Mathmatics;
using WW.Cad.Base;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using de = WW.Cad.Model.Entities;

namespace CircuitDesignPresentor.Util
{
    public class DxfConvertUtil
    {
        /// <summary>
        /// The caller must pass a SegmentFigure; its two end points become the line's start and
        /// end.
        /// </summary>
        public static DxfLine AddSegmentFigure(IFigure fig, EntityColor entColor)
        {
            SegmentFigure sFig = fig as SegmentFigure;
            PointD st = new PointD(sFig.X1, sFig.Y1);
            PointD ed = new PointD(sFig.X2, sFig.Y2);

            de.DxfLine line = new DxfLine(entColor, new Point3D(st.X, st.Y, 0), new Point3D(ed.X, ed.Y, 0));
            return line;
        }

        /// <summary>
        /// The boundary is a single counter-clockwise arc edge from 0 to 2π, which is a full circle
        /// centered at (x, y) with radius r.
        /// </summary>
        public static DxfHatch AddCircleHatch(IFigure fig, EntityColor entColor, float x, float y, float r)
        {
            DxfHatch.BoundaryPath.ArcEdge circle = new DxfHatch.BoundaryPath.ArcEdge();
            circle.Center = new Point2D(x, y);
            circle.Radius = r;
            circle.StartAngle = 0;
            circle.EndAngle = 2 * Math.PI;
            circle.CounterClockWise = true;
            DxfHatch.BoundaryPath boundary = new DxfHatch.BoundaryPath();
            boundary.Type = BoundaryPathType.Default;
            boundary.Edges.Add(circle);
            DxfHatch hatch = new DxfHatch();
            hatch.Color = entColor;
            hatch.BoundaryPaths.Add(boundary);
            return hatch;
        }

        /// <summary>
        /// Center and radius are narrowed to float before the circle is built.
        /// </summary>
        public static DxfCircle AddDxfCircleFigure(IFigure fig, EntityColor entColor)
        {
            CircleFigure cFig = fig as CircleFigure;

            float x = (float)cFig.CenterX;
            float y = (float)cFig.CenterY;
            float r = (float)cFig.Radius;

            DxfCircle circle = new DxfCircle(new Point3D(x, y, 0), r);
            circle.Color = entColor;
            return circle;
        }

        /// <summary>
        /// The vertices are used in the given order, and isClosed decides whether the boundary
        /// joins the last vertex back to the first.
        /// </summary>
        public static DxfHatch AddDxfPolylineHatch(DxfHatch.BoundaryPath.Polyline.Vertex[] VertexesArray, EntityColor entColor, bool isClosed)
        {
            DxfHatch.BoundaryPath boundary = new DxfHatch.BoundaryPath();
            boundary.Type = BoundaryPathType.Polyline;
            boundary.PolylineData = new DxfHatch.BoundaryPath.Polyline(VertexesArray);
            boundary.PolylineData.Closed = isClosed;
            
            DxfHatch hatch = new DxfHatch();
            hatch.Color = entColor;

            hatch.BoundaryPaths.Add(boundary);
            return hatch;
        }

        /// <summary>
        /// Point order is kept, and the polyline's closed flag follows the figure.
        /// </summary>
        public static DxfPolyline2D AddDxfPolylineFigure(IFigure fig, EntityColor entColor)
        {
            PolylineFigure pFig = fig as PolylineFigure;

            List<Point2D> pointList = new List<Point2D>();
            foreach (PointD p in pFig.Points)
            {
                pointList.Add(new Point2D(p.X, p.Y));
            }

            DxfPolyline2D line = new DxfPolyline2D(entColor, pointList);
            line.Closed = pFig.IsClosed;
            return line;
        }

        /// <summary>
        /// Uses the figure's boundary polygon points in order when a polygon is present. Otherwise
        /// it emits the four corners (X1,Y1), (X2,Y1), (X2,Y2), (X1,Y2). Either way the polyline is
        /// closed.
        /// </summary>
        public static DxfPolyline2D AddDxfRectangleFigure(IFigure fig, EntityColor entColor)
        {
            RectangleFigure rFig = fig as RectangleFigure;


            List<Point2D> pointList = new List<Point2D>();

            IPolygonBoundary boundary = fig as IPolygonBoundary;
            if (boundary != null && boundary.BoundaryPolygon != null)
            {
                int len = boundary.BoundaryPolygon.Points.Length;
                for (int i = 0; i < len; i++)
                {
                    PointD p = boundary.BoundaryPolygon.Points[i];
                    pointList.Add(new Point2D(p.X, p.Y));
                }
            }
            else
            {
                pointList.Add(new Point2D(rFig.X1, rFig.Y1));
                pointList.Add(new Point2D(rFig.X2, rFig.Y1));
                pointList.Add(new Point2D(rFig.X2, rFig.Y2));
                pointList.Add(new Point2D(rFig.X1, rFig.Y2));
            }

            DxfPolyline2D line = new DxfPolyline2D(entColor, pointList);
            line.Closed = true;
            return line;
        }

        /// <summary>
        /// Sets only the degree-3 setting, the color and the control points taken from the figure's
        /// points; AddBezierSplineFigure also sets the closed flag and default knots.
        /// </summary>
        public static DxfSpline AddBezierFigure(IFigure fig, EntityColor entColor)
        {
            BezierSplineFigure bFig = fig as BezierSplineFigure;

            DxfSpline spline = new DxfSpline(3);
            spline.Color = entColor;
            List<Point2D> pointList = new List<Point2D>();
            foreach (PointD p in bFig.Points)
            {
                spline.ControlPoints.Add(new Point3D(p.X, p.Y, 0));
            }
            return spline;
        }

        public static DxfSpline AddBezierSplineFigure(IFigure fig, EntityColor entColor)
        {
            BezierSplineFigure bFig = fig as BezierSplineFigure;
            DxfSpline spline = new DxfSpline { Degree = 3, Color = entColor, Closed = bFig.IsClosed };
            foreach (PointD p in bFig.Points)
            {
                spline.ControlPoints.Add(new Point3D(p.X, p.Y, 0));
            }
            // The knots depend on the degree, the control point count and the closed flag, so they
            // must be computed after all control points are added.
            spline.Knots.AddRange(BSplineD.CreateDefaultKnotValues(spline.Degree, spline.ControlPoints.Count, spline.Closed));
            return spline;
        }

        public static DxfArc AddDxfArcFigure(IFigure fig, EntityColor entColor)
        {
            ArcFigure aFig = fig as ArcFigure;
            float x = (float)aFig.CenterX;
            float y = (float)aFig.CenterY;
            float r = (float)aFig.Radius;
            // Degrees become radians, so a StartAngle of 90 becomes π/2.
            DxfArc arc = new DxfArc(new Point3D(x, y, 0), r, Math.PI * aFig.StartAngle / 180, Math.PI * aFig.EndAngle / 180);
            arc.Color = entColor;
            return arc;
        }

        public static DxfText AddDxfTextFigure(TextFigure tf, EntityColor entColor, DxfTextStyle fStyle)
        {
            float x = (float)tf.X;
            float y = (float)tf.Y;
            float height = (float)tf.Height;
            
            // The width factor is written onto the passed style object itself, so it carries over
            // to every later text using that style; the text then copies it.
            if(fStyle.Name.Equals("Standard")) fStyle.WidthFactor = 0.785;
            
            DxfText text = new DxfText(tf.Text, new Point3D(x, y, 0), height);
            // Degrees become radians, so 180 becomes π.
            text.Rotation = Math.PI * tf.RotationAngle / 180;
            text.Color = entColor;
            text.Style = fStyle;
            text.WidthFactor = fStyle.WidthFactor;
            return text;
        }

        public static DxfMText AddDxfMTextFigure(TextFigure tf, EntityColor entColor, DxfTextStyle fStyle)
        {
            float x = (float)(tf.X);   
            float y = (float)tf.Y;
            float height = (float)(tf.Height);

            string[] ss = { "\r\n" };
            // Splits on CR-LF only, so a bare LF does not start a new line in this count.
            string[] s = tf.Text.Split(ss, StringSplitOptions.None);

            // Overrides the earlier y: it sits below the fit box top by 0.7 of one line's share of
            // the height. Example: Height 30 with three lines gives 30 / 3 * 0.7 = 7, so y = Top -
            // 7.
            y = (float)tf.FitBox.Top - height / s.Count() * 0.7f;

            // \P is the MText paragraph break code.
            string mtext = tf.Text.Replace("\r\n", "\\P");

            // The text height is 70% of the figure height, the same 0.7 factor used when placing
            // y.
            DxfMText text = new DxfMText(mtext, new Point3D(x, y, 0), height * 0.7);
            text.Color = entColor;
            text.Style = fStyle;
            return text;
        }      
    }
}
