/*
 * Represents a pin as a circle whose radius is kept in pixels, so only its center lives in model
 * coordinates. Every transform moves the center, keeps the radius, and builds a new pin that
 * carries over category, visibility and stroke style. Hit testing fills a slightly oversized disc
 * in screen space, and geometry equality compares center and radius through the shared
 * GeomParamComparer.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Drawing;

namespace CircuitDesignPresentor.ExtendFigure
{
    public class PinFigure : PixelCircleFigure
    {
        public PinFigure()
        {
        }

        public PinFigure(PointD point, double pixelRadius) : base(point, pixelRadius)
        {
        }

        public PinFigure(Vector2D point, double pixelRadius) : base(point, pixelRadius)
        {
        }

        public PinFigure(double x, double y, double pixelRadius) : base(x, y, pixelRadius)
        {
        }

        /// <summary>
        /// Radius is subtracted directly from the pixel position, so it is treated as pixels. The
        /// disc starts at center minus Radius but is 2.1 radii wide: Radius 4 at pixel (100,100)
        /// spans 96 to 104.4 on each axis, reaching a little further right and down. The pen is not
        /// used.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            float x = (float)vh.XPositionToPixel(this.CenterX);
            float y = (float)vh.YPositionToPixel(this.CenterY);
            float lx = (float)(x - this.Radius);
            float ly = (float)(y - this.Radius);
            float d = (float)(this.Radius * 2.1);
            gfx.FillEllipse(brush, lx, ly, d, d);
        }

        /// <summary>
        /// Builds a new pin at the same center and radius and copies category, visibility and
        /// stroke style onto it.
        /// </summary>
        public override IFigure Copy()
        {
            PinFigure pinF = new PinFigure(this.CenterX, this.CenterY, this.Radius);
            pinF.Category = this.Category;
            pinF.CanSee = this.CanSee;
            pinF.SetStrokeStyle(this);
            return pinF;
        }

        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        /// <summary>
        /// Flips only the center about baseValue; the pixel radius stays the same. Returns null if
        /// no flipped point comes back.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] pts = new PointD[1];
            pts[0] = new PointD(this.CenterX, this.CenterY);

            PointD[] flipPts = (axis == Axis.X) ? GeometryUtil.GetFlipPointsByAxisX(pts, baseValue) : GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);

            if (flipPts == null) return null;

            double flipCenterX = flipPts[0].X;
            double flipCenterY = flipPts[0].Y;

            PinFigure pinF = new PinFigure(flipCenterX, flipCenterY, this.Radius);
            pinF.Category = this.Category;
            pinF.CanSee = this.CanSee;
            pinF.SetStrokeStyle(this);
            return pinF;
        }

        /// <summary>
        /// The factor moves the center relative to at but leaves the radius alone, so pins keep
        /// their on-screen size when a drawing is scaled.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD center = new PointD(this.CenterX, this.CenterY);
            PointD[] scalePoints = GeometryUtil.GetScaleAtPoints(new PointD[] { center }, factor, at);
            PinFigure pinF = new PinFigure(scalePoints[0].X, scalePoints[0].Y, this.Radius);
            pinF.Category = this.Category;
            pinF.CanSee = this.CanSee;
            pinF.SetStrokeStyle(this);
            return pinF;
        }

        /// <summary>
        /// Rotates only the center about at; a circle needs no orientation, so the radius carries
        /// over unchanged.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD center = new PointD(this.CenterX, this.CenterY);
            PointD rotateCenter = GeometryUtil.GetRotatePointByAngle(at, center, angle);
            PinFigure pinF = new PinFigure(rotateCenter.X, rotateCenter.Y, this.Radius);
            pinF.Category = this.Category;
            pinF.CanSee = this.CanSee;
            pinF.SetStrokeStyle(this);
            return pinF;
        }

        /// <summary>
        /// GeomParamComparer is static shared state: the count must be set before the three slots
        /// are filled, and Equals reads whatever those slots hold, so these calls must stay in this
        /// order.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            PinFigure figure = other as PinFigure;
            if (figure == null) return false;

            GeomParamComparer.NumOfParameter = 3;
            GeomParamComparer.AddCompareParameter(0, CenterX, figure.CenterX);
            GeomParamComparer.AddCompareParameter(1, CenterY, figure.CenterY);
            GeomParamComparer.AddCompareParameter(2, Radius, figure.Radius);
            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// Takes center, radius and rotation angle from another pin; category and visibility stay
        /// as they are, and non-pin figures are ignored.
        /// </summary>
        public override void Save(IFigure figure)
        {
            PinFigure f = figure as PinFigure;
            if (f != null)
            {
                this.CenterX = f.CenterX;
                this.CenterY = f.CenterY;
                this.Radius = f.Radius;
                this.RotationAngle = f.RotationAngle;
            }
        }
    }
}
