/*
 * Draws a rectangle with a solid fill on top of the outlined rectangle figure it extends. The fill
 * is painted first through a stored brush, and the inherited outline is drawn over it. Each
 * geometric transform builds a new filled figure from the transformed base result so the fill
 * color carries over, then restores stroke style, rotation angle and bounding boxes. Filling,
 * hit-test drawing and hit testing follow the inherited boundary polygon when one exists, and
 * otherwise the plain rectangle.
 */
using System;

using System.Drawing;
using ZenbeNex.View;
using System.Xml.Serialization;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
     /// <summary>
    /// 矩形Filling
    /// </summary>
    [JsonObject(memberSerialization = Newtonsoft.Json.MemberSerialization.OptIn)]
    public class FillRectFigure : RectangleFigure,IFillFigure
    {
        /// <summary>
        /// Brush used only by DrawFill. Its Color is reassigned from FillColor before every fill,
        /// so changing FillColor after construction still shows on the next draw.
        /// </summary>
        private readonly SolidBrush m_fillBrush;

        [JsonProperty]
        [MessagePackMember(14)]
        public Color FillColor {get; set;}

        /// <summary>
        /// The coordinates go straight to the base rectangle. Category gets the same value that
        /// GeomType returns.
        /// </summary>
        public FillRectFigure(double x1, double y1, double x2, double y2,
                             Color fillColor) 
            : base(x1,y1,x2,y2)
        {
            Category = -97;

            FillColor = fillColor;
            SolidBrush solidBrush = (SolidBrush)GraphicsFactory.GetSolidBrush("FillRectBrushID");
            solidBrush.Color = fillColor;
            m_fillBrush = solidBrush;
        }

        public FillRectFigure(PointD bottomLeftPoint, PointD topRightPoint, Color fillColor) : this(bottomLeftPoint.X, bottomLeftPoint.Y, topRightPoint.X, topRightPoint.Y, fillColor){

        }

        /// <summary>
        /// Rectangle2D corners map Left,Bottom to the first point and Right,Top to the second,
        /// matching the bottom-left/top-right order of the PointD overload.
        /// </summary>
        public FillRectFigure(Rectangle2D rect, Color fillColor) : this(rect.Left, rect.Bottom, rect.Right, rect.Top, fillColor){

        }

        public FillRectFigure(IRect rect, Color fillColor) : this(rect.X1, rect.Y1, rect.X2, rect.Y2, fillColor){

        }

        /// <summary>
        /// FillColor still holds its default value here, so the brush starts with that color until
        /// DrawFill overwrites it from FillColor.
        /// </summary>
        public FillRectFigure()
        {
            Category = -97;
            SolidBrush solidBrush = (SolidBrush)GraphicsFactory.GetSolidBrush("FillRectBrushID");
            solidBrush.Color = FillColor;
            m_fillBrush = solidBrush;
        }


        /// <summary>
        /// The fill is painted before the base outline so the outline stays visible on top of it.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            DrawFill(viewInfo, vh);
            base.Draw(viewInfo, vh);
        }

        /// <summary>
        /// Fills with the caller's brush rather than the fill brush, so the hit-test surface covers
        /// the whole interior. Shapes narrower or shorter on screen than MinimumDrawDimension
        /// produce nothing.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            RectDrawer rect = DrawingConverter.GetRectangleDrawer(this, vh);
            if (rect.Width < DrawingConverter.MinimumDrawDimension || rect.Height < DrawingConverter.MinimumDrawDimension) return;
 
            if (m_boundaryPolygon != null)
                DrawUtil.DrawFillPolygon(gfx, brush, vh, m_boundaryPolygon.Points);
            else gfx.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// Prints only the fill and reports success; the outline is not drawn on this path.
        /// </summary>
        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs)
        {
            DrawFill(vi,vh);
            
            return true;
        }

        /// <summary>
        /// Tests world coordinates for containment, so a point anywhere inside counts as a hit, not
        /// only one near the edge. The polygon is used when present, otherwise the rectangle
        /// bounds.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            double x = hitInfo.WorldPointX;
            double y = hitInfo.WorldPointY;

            if (m_boundaryPolygon != null)
            {
                return GeometryUtil.IsPointInPolygon(x, y, m_boundaryPolygon.Points);
            }
            else return GeometryUtil.Contains((IRect)this, x, y);    
        }

        /// <summary>
        /// Rebuilds the figure from the corner coordinates and fill color. Bounding boxes are
        /// recomputed only when RotationAngle is above zero.
        /// </summary>
        public override IFigure Copy()
        {
            var retObj = new FillRectFigure(X1, Y1, X2, Y2, FillColor);
            retObj.Category= -97;

            retObj.SetStrokeStyle(this);

            retObj.RotationAngle = RotationAngle;
            if (RotationAngle>0) retObj.SetBoundBoxes();
            return retObj;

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
        /// The base result supplies the mirrored corners and rotation angle. A new filled figure is
        /// built from them so FillColor is kept, and the angle is set before SetBoundBoxes runs.
        /// </summary>
        public override IFigure Mirror(Axis axis, double basePoint)
        {
            var bi = base.Mirror(axis, basePoint) as RectangleFigure;
            var retObj = new FillRectFigure((IRect)bi, FillColor);
            retObj.Tag = Tag;

            retObj.RotationAngle = bi.RotationAngle;

            retObj.SetBoundBoxes();

            retObj.SetStrokeStyle(this );
            return retObj;
        }

        /// <summary>
        /// Keeps this figure's own rotation angle, whereas Mirror and RotateAt take the angle from
        /// the transformed base result.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            var bi = base.ScaleAt(factor, at) as IRect;
            var retObj = new FillRectFigure(bi, FillColor);
            retObj.Tag = Tag;

            retObj.SetStrokeStyle(this);
            retObj.RotationAngle = RotationAngle;
            retObj.SetBoundBoxes();

            return retObj;

        }
        /// <summary>
        /// The base result carries the updated rotation angle, which is copied before the boxes are
        /// recomputed.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            var bi = base.RotateAt(angle, at) as RectangleFigure;
            var retObj = new FillRectFigure((IRect)bi, FillColor);
            retObj.Tag = Tag;
            retObj.RotationAngle = bi.RotationAngle;

            retObj.SetBoundBoxes();

            retObj.SetStrokeStyle(this);

            return retObj;
        }
        /// <summary>
        /// Same value that the constructors store in Category.
        /// </summary>
        public override int GeomType
        {
            get { return -97; }
        }

        /// <summary>
        /// Skips the fill when the on-screen size is below the minimum. Otherwise it colors the
        /// brush from FillColor and fills the polygon or rectangle on the view's RenderGraphics.
        /// </summary>
        private void DrawFill(ViewInfo vi, IViewHandler vh)
        {
            RectDrawer rect = DrawingConverter.GetRectangleDrawer(this, vh);
            if (rect.Width < DrawingConverter.MinimumDrawDimension || rect.Height < DrawingConverter.MinimumDrawDimension) return;

            m_fillBrush.Color = FillColor;
            Graphics gui = vi.RenderGraphics;
            if (m_boundaryPolygon != null)
            {
                DrawUtil.DrawFillPolygon(gui, m_fillBrush, vh, m_boundaryPolygon.Points);
            }
            else
            {
                gui.FillRectangle(m_fillBrush, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }
}
}
