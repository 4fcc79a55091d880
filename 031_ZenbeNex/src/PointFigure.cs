/*
 * Represents a single world-coordinate point drawn as a cross, and highlighted or hit-tested as a
 * small fixed-size pixel target around its projected position. Transforms compute the new position
 * through GeometryUtil and return a new PointFigure carrying this figure's Category and stroke
 * style, whereas Move changes this instance. The boxes are set in the constructor as a
 * MinDimension square around the point.
 */
using System;
using System.Linq;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Drawing;
using ZenbeNex.Util;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace ZenbeNex
{
    /// <summary>
    /// 点实物图元
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PointFigure : BaseFigure,IPoint
    {
        /// <summary>
        /// 构造点实物图元
        /// </summary>
        /// <param name="x">X的坐标值</param>
        /// <param name="y">Y坐标值</param>
        public PointFigure(double x,double y)
        {
            this.X = x;
            this.Y = y;
            // Gives the point a non-zero extent: a square of side 2 × MinDimension centred on (x,
            // y), with VisibleBox a separate copy of FitBox.
            double RC = GeomDefine.MinDimension;
            this.FitBox = new Rectangle2D(x - RC, y - RC, RC * 2.0, RC * 2.0);
            this.VisibleBox = new Rectangle2D(this.FitBox);
            Category = (int)FigureCategory.FigurePoint;

        }
        /// <summary>
        /// 构造点实物图元
        /// </summary>
        /// <param name="point"></param>
        public PointFigure(PointD point) : this(point.X, point.Y)
        {
        }

        public PointFigure(Vector2D point) : this(point.X, point.Y)
        {
        }



        /// <summary>
        /// Leaves X and Y at zero and FitBox and VisibleBox unset.
        /// </summary>
        public PointFigure()
        {
            Category = (int)FigureCategory.FigurePoint;
        }
        #region 属性
        /// <summary>
        /// The MessagePack indices 10 and 11 identify X and Y in the binary form and must remain
        /// stable.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public double X { set; get; }
        [JsonProperty]
        [MessagePackMember(11)]
        public double Y { set; get; }
        #endregion
        #region 绘制
        /// <summary>
        /// The end points of both cross strokes come from the CrossDrawer computed for this figure
        /// and view; only the pen settings are applied here.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            viewInfo.Stroke.Color = StrokeColor;
            viewInfo.Stroke.Width = StrokeThickness;
            viewInfo.Stroke.DashStyle = StrokeDashStyle;
            CrossDrawer cd = DrawingConverter.GetCrossDrawer(this, vh);
            viewInfo.RenderGraphics.DrawLine(viewInfo.Stroke, cd.HorizontalStartX, cd.HorizontalStartY, cd.HorizontalEndX, cd.HorizontalEndY);
            viewInfo.RenderGraphics.DrawLine(viewInfo.Stroke, cd.VerticalStartX, cd.VerticalStartY, cd.VerticalEndX, cd.VerticalEndY);
        }
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Pixel coordinates are truncated to int; for a point at pixel (100, 50) a 10 × 10
            // ellipse is drawn from (95, 45), a 5-pixel radius at any zoom.
            int x = (int)vh.XPositionToPixel(X);
            int y = (int)vh.YPositionToPixel(Y);
            int cx = x - 5;
            int cy = y - 5;
            gfx.DrawEllipse(pen, cx, cy, 10, 10);

        }
        /// <summary>
        /// Hit-test drawing is the same outline as the highlight and does not use the brush.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            this.HighlightDraw(gfx, vh, pen, brush);
        }
        #endregion
        #region 查寻
        /// <summary>
        /// Snapping returns the point itself with the Point category, filling the out values even
        /// when false is returned.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.Point;

            x = this.X;
            y = this.Y;
            return rect.Contains(this.X, this.Y);
        }
        #endregion
        #region 命中检查
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            return HitTest(hitInfo.ScreenPoint, vh);
        }
        public bool HitTest(Point point, IViewHandler vh)
        {
            int cx = (int)vh.XPositionToPixel(X);
            int cy = (int)vh.YPositionToPixel(Y);
            // An inclusive ±2 pixel window, a 5 × 5 square: with the point at pixel (100, 50),
            // screen points with x from 98 to 102 and y from 48 to 52 hit, so the hit area is
            // smaller than the 10-pixel highlight circle.
            int mimX = cx - 2;
            int maxX = cx + 2;
            int minY = cy - 2;
            int maxY = cy + 2;
            int x = point.X;
            int y = point.Y;
            if (x >= mimX && x <= maxX && y >= minY && y <= maxY)
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 图元拷贝
        /// </summary>
        /// <returns></returns>
        public override IFigure Copy()
        {
            // The copy keeps this figure's Category rather than resetting it, and takes its stroke
            // style.
            var cFigure = new PointFigure(this.X, this.Y)
            {
                Category = this.Category
            };
            cFigure.SetStrokeStyle(this);
            return cFigure;
        }
        #region 镜像变换
        /// <summary>
        /// X轴对称
        /// </summary>
        /// <param name="baseY"></param>
        /// <returns></returns>
        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.AxisX, baseY);
        }

        /// <summary>
        /// Y轴对称
        /// </summary>
        /// <param name="baseX"></param>
        /// <returns></returns>
        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.AxisY, baseX);
        }
        /// <summary>
        /// Reflects the point across the horizontal or vertical line at baseValue; if the flip
        /// helper returns null the result is null too.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] points = new PointD[] {
                new PointD(X,Y)
            };
            PointD[] flips = axis == Axis.AxisX ? GeometryUtil.GetFlipPointsByAxisX(points, baseValue) : GeometryUtil.GetFlipPointsByAxisY(points, baseValue);
            if (flips == null) return null;
            double x = flips[0].X;
            double y = flips[0].Y;
            var cFigure = new PointFigure(x, y)
            {
                Category = this.Category
            };
            cFigure.SetStrokeStyle(this);
            return cFigure;
        }
        /// <summary>
        /// Works like the axis mirror but reflects across the line through s and e.
        /// </summary>
        public override IFigure Mirror(PointD s, PointD e)
        {
            PointD[] points = new PointD[] {
                new PointD(X,Y)
            };
            PointD[] flips = GeometryUtil.GetReflectionPointAtLine(points, s, e);
            if (flips == null) return null;
            double x = flips[0].X;
            double y = flips[0].Y;
            var cFigure = new PointFigure(x, y)
            {
                Category = this.Category
            };
            cFigure.SetStrokeStyle(this);
            return cFigure;
        }
        #endregion
        #region 平移变换
        /// <summary>
        /// Scales the point about at through GeometryUtil; the constructor rebuilds the boxes
        /// around the new position.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
             PointD[] points= GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(X, Y) }, factor, at);
             var cFigure = new PointFigure(points[0].X, points[0].Y) { Category = this.Category };
             cFigure.SetStrokeStyle(this);
             return cFigure;
        }
        #region 按角度旋转
        /// <summary>
        /// Rotates the point about at by angle; the PointD constructor overload builds the new
        /// figure and its boxes.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD pt = GeometryUtil.GetRotatePointByAngle(at, new PointD(X,Y), angle);
            
            var cFigure = new PointFigure(pt)
            {
                Category = this.Category
            };
            cFigure.SetStrokeStyle(this);
            return cFigure;
        }
        #endregion
        #endregion
        #region 相同图形判定
        /// <summary>
        /// The comparer count is set to two before the X and Y pairs are added, then Equals
        /// decides; null or a non-PointFigure is never the same.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            PointFigure o = other as PointFigure;
            if (o == null) return false;
            GeomParamComparer.NumOfParameter = 2;
            GeomParamComparer.AddCompareParameter((int)enumPointParameter.AX, this.X, o.X);
            GeomParamComparer.AddCompareParameter((int)enumPointParameter.AY, this.Y, o.Y);
            return GeomParamComparer.Equals();
        }
        #endregion
        /// <summary>
        /// Shifts the stored coordinates; FitBox and VisibleBox are not recomputed in this method.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            X += delta.X;
            Y += delta.Y;
        }
        /// <summary>
        /// Always the point category, whatever Category holds.
        /// </summary>
        public override int GeomType
        {
            get
            {
                return (int)FigureCategory.FigurePoint;
            }
        }
    }
}
