/*
 * Represents a single point as a figure. It draws as a cross of two lines, highlights as a
 * 10-pixel circle and counts as hit within a few pixels of its screen position. Copy, mirror,
 * scale and rotate each build a new PointFigure through the coordinate constructor, which
 * recomputes the boxes, and carry over Category and stroke style. Of the geometric operations,
 * only Move changes this figure in place. X and Y are its serialized state for JSON and
 * MessagePack.
 */
using System;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// Represent a Point Figure class.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PointFigure : BaseFigure, IPoint
    {
        #region Private Constant Data Members

        /// <summary>
        /// Used both as the initial Category and as the fixed GeomType.
        /// </summary>
        private const int POINT_CATEGORY = -100;
        /// <summary>
        /// Half-width in pixels of the hit square, so a hit covers 5 by 5 pixels.
        /// </summary>
        private const int HIT_PIXEL_MARGIN = 2;

        #endregion

        #region Private Data members

        private double m_x;
        private double m_y;

        #endregion

        #region Constructor Ds And Finalizer

        /// <summary>
        /// Initializes a new instance of the PointFigure class
        /// </summary>
        public PointFigure(double x, double y)
        {
            X = x;
            Y = y;

            double fitValue = GeomDefine.MinDimension;
            // The fit box is a square of side 2 × MinDimension centered on the point, which gives
            // a point a nonzero extent. The visible box starts as a copy of it.
            FitBox = new Rectangle2D(x - fitValue, y - fitValue, fitValue * 2, fitValue * 2);
            VisibleBox = new Rectangle2D(FitBox);

            Category = POINT_CATEGORY;
        }

        public PointFigure(PointD point) : this(point.X, point.Y)
        {
        }

        public PointFigure(Lemonade.Mathmatics.Vector2D point)
            : this(point.X, point.Y)
        {
        }

        /// <summary>
        /// Leaves X, Y and the boxes at their defaults; only Category is set.
        /// </summary>
        public PointFigure()
            : base()
        {
            Category = POINT_CATEGORY;
        }

        #endregion

        #region Draw Functions

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            viewInfo.Stroke.Color = StrokeColor;
            viewInfo.Stroke.Width = StrokeThickness;
            viewInfo.Stroke.DashStyle = StrokeDashStyle;

            CrossDrawer cross = DrawingConverter.GetCrossDrawer(this, vh);

            viewInfo.RenderGraphics.DrawLine(viewInfo.Stroke, cross.HorizontalStartX, cross.HorizontalStartY, cross.HorizontalEndX, cross.HorizontalEndY);
            viewInfo.RenderGraphics.DrawLine(viewInfo.Stroke, cross.VerticalStartX, cross.VerticalStartY, cross.VerticalEndX, cross.VerticalEndY);
        }

        /// <summary>
        /// Pixel center truncated to integers. The circle is drawn in a 10 by 10 square offset by
        /// 5, so it centers on the point.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            int x = (int)vh.XPositionToPixel(X);
            int y = (int)vh.YPositionToPixel(Y);
            int xx = x - 5;
            int yy = y - 5;
            gfx.DrawEllipse(pen, xx, yy, 10, 10);
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            this.HighlightDraw(gfx, vh, pen, brush);
        }

        #endregion

        #region Override Methods
        
        /// <summary>
        /// Always reports an End snap and writes the point's coordinates to x and y. It does this
        /// even when the rectangle does not contain the point and false is returned.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.End;
            x = X;
            y = Y;
            return rect.Contains(X, Y);
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            return HitTest(hitInfo.ScreenPoint, vh);
        }

        /// <summary>
        /// Inclusive test around the truncated pixel center. With the center at (100, 50), a click
        /// at (102, 48) hits and one at (103, 50) misses.
        /// </summary>
        public bool HitTest(Point point, IViewHandler vh)
        {
            int centerX = (int)vh.XPositionToPixel(X);
            int centerY = (int)vh.YPositionToPixel(Y);
            int leftX = centerX - HIT_PIXEL_MARGIN;
            int rightX = centerX + HIT_PIXEL_MARGIN;
            int topY = centerY - HIT_PIXEL_MARGIN;
            int bottomY = centerY + HIT_PIXEL_MARGIN;
            int hitX = point.X;
            int hitY = point.Y;
            // 포인터가 컨트롤 포인트 사각형의 안에 있으면 true
            if (hitX >= leftX && hitX <= rightX && hitY >= topY && hitY <= bottomY)
            {
                return true;
            }
            return false;
        }

        public override IFigure Copy()
        {
            PointFigure pointFigure = new PointFigure(X, Y);
            pointFigure.Category = Category;
            pointFigure.SetStrokeStyle(this);

            return pointFigure;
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
            PointD[] pts = new PointD[]
                               {
                                   new PointD(X, Y)
                               };

            PointD[] flippedPoints = axis == Axis.X
                                         ? GeometryUtil.GetFlipPointsByAxisX(pts, baseValue)
                                         : GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);

            // Returns null when the flip helper yields null, before index 0 is read.
            if (flippedPoints == null)
                return null;

            double xx = flippedPoints[0].X;
            double yy = flippedPoints[0].Y;

            PointFigure pt = new PointFigure(xx, yy);
            pt.Category = Category;
            pt.SetStrokeStyle(this);

            return pt;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] points = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD (X, Y) }, factor, at);

            PointFigure pt = new PointFigure(points[0].X, points[0].Y);
            pt.Category = Category;
            pt.SetStrokeStyle(this);

            return pt;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD point = GeometryUtil.GetRotatePointByAngle(at, new PointD(X, Y), angle);

            PointFigure pt = new PointFigure(point);
            pt.Category = Category;
            pt.SetStrokeStyle(this);

            return pt;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            // Null, or any figure that is not a PointFigure, is never the same geometry.
            PointFigure o = other as PointFigure;
            if (o == null)
                return false;

            // The comparer is used through shared members. The parameter count is set first, each
            // pair is then stored at index 0 and 1, and Equals compares them.
            GeomParamComparer.NumOfParameter = 2;
            GeomParamComparer.AddCompareParameter(0, X, o.X);
            GeomParamComparer.AddCompareParameter(1, Y, o.Y);

            return GeomParamComparer.Equals();
        }

        public override void Move(Vector2D delta)
        {
            // The base part runs first, then the stored coordinates shift by the same delta.
            base.Move(delta);

            X += delta.X;
            Y += delta.Y;
        }

        public override int GeomType
        {
            get { return POINT_CATEGORY; }
        }

        #endregion

        /// <summary>
        /// Setting X or Y changes only the stored coordinate. The fit and visible boxes are set by
        /// the coordinate constructor.
        /// </summary>
        [JsonProperty()]
        [MessagePackMember(10)]
        public double X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        /// <summary>
        /// MessagePack key 11 pairs with key 10 on X, and both properties are opted into JSON.
        /// </summary>
        [JsonProperty()]
        [MessagePackMember(11)]
        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }
    }
}
