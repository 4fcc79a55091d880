/*
 * Converts ZenbeNex drawing figures into WW.Cad DXF entities, with one static method per figure
 * kind: segments become lines, circles and arcs become circle and arc entities, polylines and
 * rectangles become 2D polylines, Bezier figures become splines, and text figures become
 * single-line or multi-line text. Each method casts the given figure to its concrete type and
 * copies its coordinates into WW.Math points, with Z fixed at 0. It then applies the given
 * EntityColor and returns the new entity without adding it to any model, so the caller decides
 * where it goes. The two hatch methods instead build a boundary path, from a full circle or from a
 * vertex array, and wrap it in a DxfHatch. The methods share no state and can be called in any
 * order.
 */
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using WW.Cad.Base;
using WW.Cad.Model.Entities;
using System.Collections.Generic;
using System.Linq;
using WW.Cad.Model.Tables;
using DevExpress.XtraEditors;
using WW.Cad.Model;
using WW.Math;

namespace CircuitDesignPresentor.Util
{
    /// <summary>
    /// DxfEntity 변환 및 생성 클래스
    /// </summary>
    public class DxfConvertUtil
    {

        /// <summary>
        /// line 생성
        /// </summary>
        /// <param name="fig">fig</param>
        /// <param name="entColor">엔티티 색</param>
        /// <returns></returns>
        public static DxfLine AddSegmentFigure(IFigure fig, EntityColor entColor)
        {
            SegmentFigure sFig = fig as SegmentFigure;
            var point1 = new PointD(sFig.X1, sFig.Y1);
            var point2 = new PointD(sFig.X2, sFig.Y2);
            // Z is fixed at 0 for both endpoints, so the line lies in the XY plane of the DXF
            // model.
            var dLine = new DxfLine(entColor, new WW.Math.Point3D(point1.X, point1.Y, 0), new WW.Math.Point3D(point2.X, point2.Y, 0));

            return dLine;
        }

        /// <summary>
        /// Hatch 생성, circle
        /// </summary>
        /// <param name="fig"></param>
        /// <param name="entColor"></param>
        /// <returns></returns>
        public static DxfHatch AddCircleHatch(IFigure fig, EntityColor entColor, float x, float y, float r)
        {
            // The boundary is one arc edge that sweeps from 0 to 2π radians counterclockwise,
            // which forms a closed full circle at (x, y) with radius r; the center and radius come
            // from the float arguments, not from fig.
            var circleEdge = new DxfHatch.BoundaryPath.ArcEdge();
            circleEdge.Center = new WW.Math.Point2D(x, y);      //중심점
            circleEdge.Radius = r;                              //반지름
            circleEdge.StartAngle = 0;                          //시작 각도 rad
            circleEdge.EndAngle = System.Math.PI * 2;           //끝나는 각도 rad
            circleEdge.CounterClockWise = true;                 // 반시계방향 여부

            var boundary1 = new DxfHatch.BoundaryPath();
            // This boundary is described through its Edges list with the Default type, whereas
            // AddDxfPolylineHatch sets the Polyline type and fills PolylineData instead.
            boundary1.Type = BoundaryPathType.Default;
            boundary1.Edges.Add(circleEdge);

            var dHatch = new DxfHatch(); //Hatch 원 생성
            dHatch.Color = entColor;     // 색깔
            dHatch.BoundaryPaths.Add(boundary1);
            return dHatch;
        }

        /// <summary>
        /// Circle 엔티티 생성
        /// </summary>
        /// <param name="fig">fig</param>
        /// <param name="entColor">엔티티 색</param>
        /// <returns></returns>
        public static DxfCircle AddDxfCircleFigure(IFigure fig, EntityColor entColor)
        {
            CircleFigure circleFig = fig as CircleFigure;
            // Center and radius are narrowed from double to float before the Point3D is built, so
            // only about seven significant digits survive; for example, 10.123456789 keeps roughly
            // 10.12346.
            var x = (float)circleFig.CenterX;
            var y = (float)circleFig.CenterY;
            var r = (float)circleFig.Radius;
            DxfCircle dCircle = new DxfCircle(new WW.Math.Point3D(x, y, 0), r);
            dCircle.Color = entColor;
            return dCircle;
        }

        /// <summary>
        /// 폴리라인 Hatch 형태 생성
        /// </summary>
        /// <param name="VertexesArray">꼭지점 정보</param>
        /// <param name="entColor">엔티티 색</param>
        /// <param name="isClosed">닫힘 여부</param>
        /// <returns></returns>
        public static DxfHatch AddDxfPolylineHatch(DxfHatch.BoundaryPath.Polyline.Vertex[] VertexesArray, EntityColor entColor, bool isClosed)
        {
            DxfHatch.BoundaryPath boundary = new DxfHatch.BoundaryPath();
            boundary.Type = BoundaryPathType.Polyline;
            // The caller's vertex array is used as given, and isClosed decides whether the hatch
            // boundary joins the last vertex back to the first.
            boundary.PolylineData = new DxfHatch.BoundaryPath.Polyline(VertexesArray);
            boundary.PolylineData.Closed = isClosed;
            DxfHatch dHatch = new DxfHatch();
            dHatch.Color = entColor;
            dHatch.BoundaryPaths.Add(boundary);

            return dHatch;
        }

        /// <summary>
        /// 폴리라인 Figure (물결) 생성
        /// </summary>
        /// <param name="fig">fig</param>
        /// <param name="entColor">엔티티 색</param>
        /// <returns></returns>
        public static DxfPolyline2D AddDxfPolylineFigure(IFigure fig, EntityColor entColor)
        {
            PolylineFigure polylineFig = fig as PolylineFigure;
            List<WW.Math.Point2D> pntList = new List<WW.Math.Point2D>();
            // Points are copied in their stored order, so the DXF vertex order matches the
            // figure's point order.
            foreach (PointD pnt in polylineFig.Points)
            {
                pntList.Add(new WW.Math.Point2D(pnt.X, pnt.Y));
            }

            DxfPolyline2D dPoly = new DxfPolyline2D(entColor, pntList);
            //Closed <= true면 시작점 endpoint, extrusion 삭제됨
            dPoly.Closed = polylineFig.IsClosed;
            return dPoly;
        }
        /// <summary>
        /// Rectangle2D 사각형 생성
        /// </summary>
        /// <param name="fig">사각형 fig</param>
        /// <param name="entColor">엔티티 색</param>
        /// <returns></returns>
        public static DxfPolyline2D AddDxfRectangleFigure(IFigure fig, EntityColor entColor)
        {
            RectangleFigure rectFig = fig as RectangleFigure;

            List<WW.Math.Point2D> pointList = new List<WW.Math.Point2D>();
            IPolygonBoundary bpFig = fig as IPolygonBoundary;
            // When the figure exposes a non-null boundary polygon, its points are used in order,
            // so whatever shape is stored there is kept; otherwise four corners are built from the
            // rectangle's two corner coordinates.
            if (bpFig != null && bpFig.BoundaryPolygon != null)
            {
                int nPoints = bpFig.BoundaryPolygon.Points.Length;
                for (int ii = 0; ii < nPoints; ++ii)
                {
                    PointD p1 = bpFig.BoundaryPolygon.Points[ii];
                    pointList.Add(new WW.Math.Point2D(p1.X, p1.Y));
                }
            }
            else
            {
                // The corners run (X1,Y1), (X2,Y1), (X2,Y2), (X1,Y2), walking the edges in turn;
                // for example, X1=0, Y1=0, X2=10, Y2=5 gives (0,0), (10,0), (10,5), (0,5).
                pointList.Add(new WW.Math.Point2D(rectFig.X1, rectFig.Y1));
                pointList.Add(new WW.Math.Point2D(rectFig.X2, rectFig.Y1));
                pointList.Add(new WW.Math.Point2D(rectFig.X2, rectFig.Y2));
                pointList.Add(new WW.Math.Point2D(rectFig.X1, rectFig.Y2));
            }
            DxfPolyline2D dRect = new DxfPolyline2D(entColor, pointList);
            // Closed is set for both branches, so the last point links back to the first without
            // repeating the start point.
            dRect.Closed = true;
            return dRect;
        }

        /// <summary>
        /// BezierSpline 엔티티 생성
        /// </summary>
        /// <param name="fig">fig</param>
        /// <param name="entColor">엔티티 색</param>
        /// <returns></returns>
        public static DxfSpline AddBezierFigure(IFigure fig, EntityColor entColor)
        {
            BezierSplineFigure bsFig = fig as BezierSplineFigure;
            // This is a degree-3 spline whose control points are the figure's points; unlike
            // AddBezierSplineFigure, no knots are added here and Closed is not set.
            DxfSpline spline = new DxfSpline(3);
            spline.Color = entColor;
            List<WW.Math.Point2D> pList = new List<WW.Math.Point2D>();
            foreach(PointD p in bsFig.Points)
            {
                spline.ControlPoints.Add(new WW.Math.Point3D(p.X, p.Y, 0));
            }

            return spline;
        }

        public static DxfSpline AddBezierSplineFigure(IFigure fig, EntityColor entColor)
        {
            BezierSplineFigure bsFig = fig as BezierSplineFigure;
            DxfSpline spline = new DxfSpline() { Degree = 3 };
            //Bezier 3차 곱선
            spline.Color = entColor;
            // Closed must be set before the knots are created, because CreateDefaultKnotValues
            // reads spline.Closed along with the degree and the control-point count.
            spline.Closed = bsFig.IsClosed;
            foreach (PointD p in bsFig.Points)
            {
                spline.ControlPoints.Add(new WW.Math.Point3D(p.X, p.Y, 0));
            }

            //Bezier에 사용될 Knot 값 저장
            spline.Knots.AddRange(BSplineD.CreateDefaultKnotValues(spline.Degree, spline.ControlPoints.Count, spline.Closed));

            return spline;
        }

        public static DxfArc AddDxfArcFigure(IFigure fig, EntityColor entColor)
        {
            ArcFigure arcFig = fig as ArcFigure;
            var x = (float)arcFig.CenterX;
            var y = (float)arcFig.CenterY;
            var r = (float)arcFig.Radius;
            // ArcFigure holds its start and end angles in degrees, while DxfArc is given radians,
            // so each angle is multiplied by π/180; for example, 90 becomes about 1.5708.
            DxfArc arc = new DxfArc(new WW.Math.Point3D(x, y, 0), r, System.Math.PI*arcFig.StartAngle/180, System.Math.PI * arcFig.EndAngle / 180);
            arc.Color = entColor;
            return arc;
        }

        public static DxfText AddDxfTextFigure(TextFigure tf, EntityColor entColor, DxfTextStyle fStyle)
        {
            var x = (float)tf.X;
            var y = (float)tf.Y;
            var h = (float)tf.Height;
            DxfText dText = new DxfText();
            // Both alignment points are the center of the figure's fit box, and with Center/Middle
            // alignment the text is laid out around that center rather than at tf.X and tf.Y.
            dText.AlignmentPoint1 = new WW.Math.Point3D(tf.FitBox.CenterX, tf.FitBox.CenterY, 0);
            dText.AlignmentPoint2 = new WW.Math.Point3D(tf.FitBox.CenterX, tf.FitBox.CenterY, 0);
            // Degrees are converted to radians as 2π·angle/360, so 45 gives about 0.785.
            dText.Rotation = 2 * System.Math.PI * tf.RotationAngle / 360;
            dText.Text = tf.Text;
            // Text height is 73% of the figure's height; for example, 10 becomes 7.3.
            dText.Height = h * 0.73;
            dText.HorizontalAlignment = TextHorizontalAlignment.Center;
            dText.VerticalAlignment = TextVerticalAlignment.Middle;
            dText.Color = entColor;
            dText.WidthFactor = tf.FontWidthRatio;
            dText.Style = fStyle;
            return dText;
        }

        public static DxfMText AddDxfMTextFigure(TextFigure tf, EntityColor entColor, DxfTextStyle fStyle){
            var x = (float)tf.X;
            var y = (float)tf.Y;
            var h = (float)tf.Height;

            //\r\n 을 기준으로 나누기 리스트형태로 out
            string[] words = tf.Text.Split(new[] { "\r\n" }, System.StringSplitOptions.None);

            // y moves down from the fit box top by 0.7 of one line's height, where a line's height
            // is h divided by the number of CRLF-separated lines; for example, Top=100, h=20 and
            // two lines give y = 100 − 10·0.7 = 93.
            y = (float)tf.FitBox.Top - h / (words.Count()) * 0.7f; 
            // Each CRLF pair becomes the MText paragraph break \P, so line breaks carry into the
            // DXF text; a lone \n is left as it is.
            string test = tf.Text.Replace("\r\n", @"\P"); //한줄내리기 문자열로 바꾸어준다
            
            // The insertion point keeps tf.X but uses the adjusted y, and the text height is 70%
            // of h; for example, h=20 gives 14.
            DxfMText dMText = new DxfMText(test, new WW.Math.Point3D(x, y, 0), h*0.7);
            dMText.Color = entColor;
            dMText.Style = fStyle;
            return dMText;
        }
    }
}
