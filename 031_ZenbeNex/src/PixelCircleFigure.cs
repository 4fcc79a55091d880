/*
 * Draws and edits a circle whose centre is in world coordinates but whose radius is in screen
 * pixels, so it keeps the same on-screen size at any zoom. Drawing, hit testing and snapping
 * convert only the centre through the IViewHandler and then add Radius directly in pixels. Mirror,
 * scale and rotate move only the centre and return a new figure with the same Radius and stroke
 * style, while Move and Save change this instance. The fit and visible boxes are a fixed
 * MinDimension square around the centre, independent of Radius.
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
    /// Only members marked JsonProperty are written by Json.NET; the MessagePackMember indices 10
    /// to 13 identify the fields in the binary form and must stay stable for stored data to read
    /// back.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PixelCircleFigure : BaseFigure, ICircle, ICenter, IVisible
    {

        /// <summary>
        /// Takes the centre in world units and the radius in pixels. The boxes ignore the radius
        /// because a pixel length has no fixed world size; they become a square of side 2 ×
        /// MinDimension centred on (x, y), and VisibleBox is a separate copy of FitBox.
        /// </summary>
        public PixelCircleFigure(double x, double y, double pixelRadius)
        {
            CenterX = x;
            CenterY = y;
            Radius = pixelRadius;
            CanSee = true;
            double a = GeomDefine.MinDimension;
            this.FitBox = new Rectangle2D(x - a, y - a, a * 2.0, a * 2.0);
            this.VisibleBox = new Rectangle2D(this.FitBox);
            Category = (int)FigureCategory.FigurePixelCircle;
        }

        public PixelCircleFigure(PointD point, double pixelRadius) : this(point.X, point.Y, pixelRadius)
        {
        }

        public PixelCircleFigure(Vector2D point, double pixelRadius) : this(point.X, point.Y, pixelRadius)
        { }

        /// <summary>
        /// Leaves the centre and radius at zero, the boxes unset and CanSee false, so Draw renders
        /// nothing until those properties are assigned.
        /// </summary>
        public PixelCircleFigure()
        {
            Category = (int)FigureCategory.FigurePixelCircle;
        }
        #region 属性
        [JsonProperty]
        [MessagePackMember(10)]
        public double CenterX { set; get; }
        [JsonProperty]
        [MessagePackMember(11)]
        public double CenterY { set; get; }
        [JsonProperty]
        [MessagePackMember(12)]
        public double Radius{ set; get; }
        /// <summary>
        /// 临时解决方案 是否可见，用于删除
        /// </summary>
        [JsonProperty]
        [MessagePackMember(13)]
        public bool CanSee { set; get; }
        #endregion
        #region 绘制

        /// <summary>
        /// Loads this figure's stroke colour, width and dash style into the view's pen, then reuses
        /// HighlightDraw with no brush, so normal and highlighted drawing share one geometry.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            if (!CanSee) return;
            viewInfo.Stroke.Color = this.StrokeColor;
            viewInfo.Stroke.Width = this.StrokeThickness;
            viewInfo.Stroke.DashStyle = StrokeDashStyle;
            HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
        }
        /// <summary>
        /// Converts the centre to pixels and treats Radius as already in pixels; for a centre at
        /// pixel (200, 150) and Radius 5 the ellipse box starts at (195, 145) with width and height
        /// 10.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            float cx = (float)vh.XPositionToPixel(CenterX);
            float cy = (float)vh.YPositionToPixel(CenterY);
            float rx = (float)(cx - Radius);
            float ry = (float)(cy - Radius);
            float d = (float)(Radius * 2.0);

            gfx.DrawEllipse(pen, rx, ry, d, d);

        }
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            float cx = (float)vh.XPositionToPixel(CenterX);
            float cy = (float)vh.YPositionToPixel(CenterY);
            float rx = (float)(cx - Radius);
            float ry = (float)(cy - Radius);
            float d = (float)(Radius * 2.0);
            gfx.DrawEllipse(pen, rx, ry, d, d);
            // The filled square has half-side 0.6 × Radius: Radius 5 gives a 6 × 6 pixel square,
            // while a Radius up to about 1.67 gives dc ≤ 1 and no fill.
            float dc = (float)(Radius * 0.6);
            if (dc > 1)
            {
                gfx.FillRectangle(brush, cx - dc, cy - dc, dc * 2, dc * 2);
            }
        }
        #endregion
        #region 查寻
        /// <summary>
        /// Snaps only to the centre; the out values are set to the centre and the Center category
        /// even when the rectangle does not contain it and false is returned.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.Center;
            x = CenterX;
            y = CenterY;
            return rect.Contains(x, y);
        }
        #endregion

        #region 命中检查
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            return HitTest(hitInfo.ScreenPoint, vh);
        }
        /// <summary>
        /// Accepts a screen point within Radius + 3 pixels of the projected centre, so a 4-pixel
        /// circle is hit up to 7 pixels away. CanSee is not checked here.
        /// </summary>
        public bool HitTest(Point point, IViewHandler vh)
        {
            double x = vh.XPositionToPixel(CenterX);
            double y = vh.YPositionToPixel(CenterY);
            return GeometryUtil.IsPointInCircle(point.X, point.Y, x, y, Radius + 3.0);
        }
        #endregion
        /// <summary>
        /// 图元拷贝
        /// </summary>
        /// <returns></returns>
        public override IFigure Copy()
        {
            // CanSee comes from the constructor, so the copy is visible whatever this figure's
            // CanSee is.
            var cFigure = new PixelCircleFigure(CenterX, CenterY, Radius)
            {
                Category = (int)FigureCategory.FigurePixelCircle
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
        /// Flips the centre across the horizontal or vertical line at baseValue and keeps Radius,
        /// since a pixel radius does not change under reflection; a null result from the flip
        /// helper is passed on as null.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] points = new PointD[] {
                new PointD(CenterX,CenterY)
            };
            PointD[] flips = axis == Axis.AxisX ? GeometryUtil.GetFlipPointsByAxisX(points, baseValue) : GeometryUtil.GetFlipPointsByAxisY(points, baseValue);
            if (flips == null) return null;
            double x = flips[0].X;
            double y = flips[0].Y;
            var cFigure = new PixelCircleFigure(x, y,Radius)
            {
                Category = this.Category
            };
            cFigure.SetStrokeStyle(this);
            return cFigure;
        }
        public override IFigure Mirror(PointD s, PointD e)
        {
            PointD[] points = new PointD[] {
                new PointD(CenterX,CenterY)
            };
            PointD[] flips = GeometryUtil.GetReflectionPointAtLine(points, s, e);
            if (flips == null) return null;
            double x = flips[0].X;
            double y = flips[0].Y;
            var cFigure = new PixelCircleFigure(x, y, Radius)
            {
                Category = this.Category
            };
            cFigure.SetStrokeStyle(this);
            return cFigure;
        }
        #endregion
        #region 平移变换
        /// <summary>
        /// Only the centre is scaled; the pixel radius stays the same whatever the factor.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] points = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(CenterX, CenterY) }, factor, at);
            var cFigure = new PixelCircleFigure(points[0].X, points[0].Y, Radius)
            {
                Category = this.Category
            };
            cFigure.SetStrokeStyle(this);
            return cFigure;
        }
        #region 按角度旋转
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD pt = GeometryUtil.GetRotatePointByAngle(at, new PointD(CenterX, CenterY), angle);
            var cFigure = new PixelCircleFigure(pt.X, pt.Y, Radius)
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
        /// The comparer is given the parameter count before the centre and radius pairs are added,
        /// and Equals is evaluated only after all three are in; null or any other figure type is
        /// never the same.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            PixelCircleFigure o = other as PixelCircleFigure;
            if (o == null) return false;
            GeomParamComparer.NumOfParameter = 3;
            GeomParamComparer.AddCompareParameter((int)enumPCircleParameter.AX, this.CenterX, o.CenterX);
            GeomParamComparer.AddCompareParameter((int)enumPCircleParameter.AY, this.CenterY, o.CenterY);
            GeomParamComparer.AddCompareParameter((int)enumPCircleParameter.ARADIUS, this.Radius, o.Radius);
            return GeomParamComparer.Equals();
        }
        #endregion
        #region 修改
        /// <summary>
        /// Copies centre, radius and rotation from another pixel circle; stroke style and CanSee
        /// stay as they are, and a figure of another type is ignored.
        /// </summary>
        public override void Save(IFigure figure)
        {
            PixelCircleFigure cf = figure as PixelCircleFigure;
            if (cf != null)
            {
                CenterX = cf.CenterX;
                CenterY = cf.CenterY;
                Radius = cf.Radius;
                RotationAngle = cf.RotationAngle;
            }
        }
        #endregion
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            CenterX += delta.X;
            CenterY += delta.Y;
        }
        /// <summary>
        /// Rebuilds the boxes from the current centre with the same MinDimension square as the
        /// constructor, so the boxes follow the centre only when this runs.
        /// </summary>
        public override void SetBoundBoxes()
        {
            double RC = GeomDefine.MinDimension;
            double x = CenterX;
            double y = CenterY;
            this.FitBox = new Rectangle2D(x - RC, y - RC, RC * 2.0, RC * 2.0);
            this.VisibleBox = new Rectangle2D(this.FitBox);
        }
        /// <summary>
        /// Always reports the pixel-circle category, independent of the settable Category.
        /// </summary>
        public override int GeomType
        {
            get
            {
                return (int)FigureCategory.FigurePixelCircle;
            }
        }
    }
}
