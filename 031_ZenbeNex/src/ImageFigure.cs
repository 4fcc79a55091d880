/*
 * Places a raster image in the drawing as a box from (X1,Y1) to (X2,Y2), with an optional
 * RotationAngle in degrees. When the angle is positive, SetBoundBoxes builds a BoxPolygon, and the
 * hit, clip and draw code use it instead of the plain box. Rotate, mirror, scale and copy each
 * return a new ImageFigure made by the main constructor. Each then calls SetImgSrc and reassigns
 * ImgResourceID, so the result shares the source's image and resource id. Only the id, corners,
 * path and pixel sizes carry JSON and MessagePack member attributes; the image and polygon do not.
 */
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.View;
using System;
using System.Diagnostics;
using MongoDB.Bson;
using MsgPack.Serialization;
using Newtonsoft.Json;
// using ZenbeNex.Resource; (Resource is a class here; no file declares this namespace)
using System.Drawing;
using System.Drawing.Imaging;
using Lemonade;

namespace ZenbeNex
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class ImageFigure : BaseFigure, IRect, IPolygonBoundary
    {
        /// <summary>
        /// The bitmap drawn by Draw. When it is null, Draw shows a crossed placeholder box instead.
        /// </summary>
        private System.Drawing.Image m_image;
        /// <summary>
        /// Starts null and becomes non-null only in SetBoundBoxes with a positive angle or in Save
        /// from a rotated source. While it is null, HitTest and ClipTest use the plain corner box.
        /// </summary>
        private ZenbeNex.Kernel.BoxPolygon m_boundaryPolygon;
        /// <summary>
        /// The second corner is the first plus w and h, e.g. x=2, y=3, w=10, h=4 gives
        /// (2,3)-(12,7). Each call generates a new ObjectId, so copies must overwrite ImgResourceID
        /// to keep the source's id. No polygon is built here.
        /// </summary>
        public ImageFigure(System.Drawing.Image img, string filePath, double pixelW, double pixelH, double x, double y, double w, double h)
        {
            m_image = img;

            X1 = x;
            Y1 = y;
            X2 = x + w;
            Y2 = y + h;

            this.FitBox = new Rectangle2D(x, y, w, h);
            this.VisibleBox = new Rectangle2D(this.FitBox);
            // to adapt view change.
            this.VisibleBox.Scale(GeomDefine.BoundBoxScale);

            ImgResourceID = ObjectId.GenerateNewId().ToString();
            FilePath = filePath;

            PixelSizeX = pixelW;
            PixelSizeY = pixelH;

            Category = (int)FigureCategory.Image;
        }

        /// <summary>
        /// Sets only Category; the corners stay zero and the image, id and polygon stay null.
        /// </summary>
        public ImageFigure()
        {
            Category = (int)FigureCategory.Image;
        }

        /// <summary>
        /// The corners are shifted after the base move, and the polygon is shifted in place rather
        /// than rebuilt.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);

            X1 = X1 + delta.X;
            Y1 = Y1 + delta.Y;
            X2 = X2 + delta.X;
            Y2 = Y2 + delta.Y;

            if (m_boundaryPolygon != null)
            {
                m_boundaryPolygon.Move(delta);
            }
        }

        /// <summary>
        /// Takes the corners and angle from another ImageFigure and ignores any other type. The
        /// polygon is rebuilt from a copy of the source's polygon only when the source is rotated
        /// and has one; otherwise it is cleared. FitBox, VisibleBox and the image are left as they
        /// are.
        /// </summary>
        public override void Save(IFigure figure)
        {
            ImageFigure img = figure as ImageFigure;
            if (img != null)
            {
                X1 = img.X1;
                Y1 = img.Y1;
                X2 = img.X2;
                Y2 = img.Y2;
                RotationAngle = img.RotationAngle;
                if (img.BoundaryPolygon != null && img.RotationAngle > 0)
                {
                    this.m_boundaryPolygon = new BoxPolygon(img.X1, img.Y1, img.X2, img.Y2, img.BoundaryPolygon.Copy());
                }
                else
                {
                    this.m_boundaryPolygon = null;
                }
            }
        }

        public override bool IsSameGeometry(IFigure other)
        {
            ImageFigure rectFig1 = other as ImageFigure;
            if (rectFig1 == null) return false;

            // GeomParamComparer is static, so the count must be set before the slots are filled.
            // Only corners and angle are compared, so figures with different images can still
            // match.
            GeomParamComparer.NumOfParameter = 5;
            GeomParamComparer.AddCompareParameter(0, X1, rectFig1.X1);
            GeomParamComparer.AddCompareParameter(1, Y1, rectFig1.Y1);
            GeomParamComparer.AddCompareParameter(2, X2, rectFig1.X2);
            GeomParamComparer.AddCompareParameter(3, Y2, rectFig1.Y2);
            GeomParamComparer.AddCompareParameter(4, RotationAngle, other.RotationAngle);

            return GeomParamComparer.Equals();
        }

        public override void SetBoundBoxes()
        {
            // With a positive angle, FitBox is the axis-aligned box around the rotated polygon, so
            // it can be larger than the unrotated box. An angle of zero or below uses the corners
            // as they are.
            if (RotationAngle > 0)
            {
                this.m_boundaryPolygon = new BoxPolygon(X1, Y1, X2, Y2, RotationAngle);

                this.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_boundaryPolygon.Points));
                this.VisibleBox = new Rectangle2D(this.FitBox);
                // to adapt view change.
                this.VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
            else
            {
                this.FitBox = new Rectangle2D(X1, Y1, X2 - X1, Y2 - Y1);
                this.VisibleBox = new Rectangle2D(this.FitBox);
                // to adapt view change.
                this.VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // The first corner is turned back by the current angle about 'at', then forward by the
            // new total. For example, at 30° turned by 20°, if GetAdjustAngle leaves 50 unchanged,
            // the net turn is 20°. Width and Height stay those of the unrotated box.
            double currRadian = MathUtil.DegreeToRadian(RotationAngle);

            double modifiedAngle = RotationAngle + angle;
            modifiedAngle = GeometryUtil.GetAdjustAngle(modifiedAngle);
            
            double modifiedRadian = MathUtil.DegreeToRadian(modifiedAngle);

            PointD p1 = GeometryUtil.GetRotatePointByRadian(at, new PointD(X1, Y1), -currRadian);
            PointD p2 = GeometryUtil.GetRotatePointByRadian(at, p1, modifiedRadian);

            ImageFigure clone = new ImageFigure(this.ImgSrc, FilePath, PixelSizeX, PixelSizeY, p2.X, p2.Y, Width, Height);
            clone.RotationAngle = modifiedAngle;
            if (modifiedAngle > 0) clone.SetBoundBoxes();
            // The clone already holds the same image under a fresh id, so SetImgSrc only reassigns
            // that image. The next line then restores the source's id.
            clone.SetImgSrc(this.ImgSrc, ImgResourceID);
            clone.ImgResourceID = ImgResourceID;

            return clone;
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
        /// Only the two corners are reflected. The picture is not flipped and the angle is kept.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] px = new PointD[] { 
                new PointD(this.X1, this.Y1),
                new PointD(this.X2, this.Y2)};

            PointD[] mirrorPoints =
                (axis == Axis.X)
                ? GeometryUtil.GetFlipPointsByAxisX(px, baseValue)
                : GeometryUtil.GetFlipPointsByAxisY(px, baseValue);

            return MirrorFigure(mirrorPoints);
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            PointD[] px = new PointD[] { 
                new PointD(this.X1, this.Y1),
                new PointD(this.X2, this.Y2)};

            PointD[] mirrorPoints = GeometryUtil.GetReflectionPointAtLine(px, s, e);

            return MirrorFigure(mirrorPoints);
        }

        /// <summary>
        /// The new anchor takes the smaller x and smaller y of the reflected corners, and Width and
        /// Height are reused. For example, reflected corners (1,-2) and (4,-6) give the box
        /// (1,-6)-(4,-2).
        /// </summary>
        private IFigure MirrorFigure(PointD[] mirrorPoints)
        {
            if (mirrorPoints == null) return null;
            
            double x1 = mirrorPoints[0].X;
            double y1 = mirrorPoints[0].Y;
            double x2 = mirrorPoints[1].X;
            double y2 = mirrorPoints[1].Y;

            double x = x1;
            double y = y1;
            if (x1 > x2) x = x2;
            if (y1 > y2) y = y2;

            ImageFigure f = new ImageFigure(this.ImgSrc, FilePath, PixelSizeX, PixelSizeY, x, y, Width, Height);
            f.SetImgSrc(this.ImgSrc, ImgResourceID);
            f.ImgResourceID = ImgResourceID;
            f.RotationAngle = RotationAngle;
            if (RotationAngle > 0) f.SetBoundBoxes();
            return f;
        }

        /// <summary>
        /// Both corners are shifted to 'at', multiplied, then shifted back. For example, (2,2) and
        /// (4,6) at (0,0) with factor 2 become (4,4) and (8,12), a 4 by 8 box. The assertion
        /// expects exactly two corners.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] p = GeometryUtil.RectToPointArray(this);
            int num = p.Length;
            Debug.Assert(num == 2);
            
            for (int i = 0; i < num; i++)
            {
                p[i].X = p[i].X - at.X;
                p[i].Y = p[i].Y - at.Y;
                p[i].X = p[i].X * factor;
                p[i].Y = p[i].Y * factor;
                p[i].X = p[i].X + at.X;
                p[i].Y = p[i].Y + at.Y;
            }

            double x1 = p[0].X;
            double y1 = p[0].Y;
            double x2 = p[1].X;
            double y2 = p[1].Y;

            ImageFigure f = new ImageFigure(this.ImgSrc, FilePath, PixelSizeX, PixelSizeY, x1, y1, x2 - x1, y2 - y1);
            f.SetImgSrc(this.ImgSrc, ImgResourceID);
            f.ImgResourceID = ImgResourceID;
            f.RotationAngle = RotationAngle;
            if (f.RotationAngle > 0) f.SetBoundBoxes();

            return f;
        }

        /// <summary>
        /// A rotated figure uses point-in-polygon. Otherwise the point must lie in the corner box
        /// with edges included, which assumes X1 &lt;= X2 and Y1 &lt;= Y2.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            Double worldPointX = hitInfo.WorldPointX;
            Double worldPointY = hitInfo.WorldPointY;

            if (this.m_boundaryPolygon != null)
            {
                return GeometryUtil.IsPointInPolygon(worldPointX, worldPointY, this.m_boundaryPolygon.Points);
            }
            else
            {
                if (worldPointX >= X1 && worldPointX <= X2)
                {
                    if (worldPointY >= Y1 && worldPointY <= Y2)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The first test rejects a box wholly outside the clip rectangle, where Top is the larger
        /// y. The second also returns false when the box surrounds the clip, e.g. clip 0..10 with
        /// box -5..15; overlap or containment returns true.
        /// </summary>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            if (this.m_boundaryPolygon != null)
            {
                return this.m_boundaryPolygon.ClipTest(ref clipRectPoints);
            }
            else
            {
                if (X1 > clipRect.Right ||
                    X2 < clipRect.Left ||
                    Y1 > clipRect.Top ||
                    Y2 < clipRect.Bottom)
                {
                    return false;
                }
                else if (X1 < clipRect.Left && X2 > clipRect.Right && Y1 < clipRect.Bottom && Y2 > clipRect.Top)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Builds a snap-check polyline on each call and leaves the snap decision to it.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            PolylineFigure snapCheckPolyline = SnapUtil.GetSnapCheckPolyline(this, this);
            return snapCheckPolyline.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg);
        }

        /// <summary>
        /// The nearest point also comes from a freshly built snap polyline.
        /// </summary>
        public override PointD NearPoint(double x, double y)
        {
            PolylineFigure snapCheckPolyline = SnapUtil.GetSnapCheckPolyline(this, this);
            return snapCheckPolyline.NearPoint(x, y);
        }

        /// <summary>
        /// Follows the same order as RotateAt, without the turn.
        /// </summary>
        public override IFigure Copy()
        {
            ImageFigure clone = new ImageFigure(this.ImgSrc, FilePath, PixelSizeX, PixelSizeY, X1, Y1, Width, Height);
            clone.RotationAngle = RotationAngle;
            if (RotationAngle > 0) clone.SetBoundBoxes();
            clone.SetImgSrc(this.ImgSrc, ImgResourceID);
            clone.ImgResourceID = ImgResourceID;
            return clone;
        }

        #region Drawing

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            RectDrawer rd = DrawingConverter.GetRectangleDrawer(X1, Y1, X2, Y2, vh);

            if (rd.Width < DrawingConverter.MinimumDrawDimension || rd.Height < DrawingConverter.MinimumDrawDimension) return;

            var gfx = viewInfo.RenderGraphics;

            if (this.ImgSrc == null)
            {
                SetPenProperties(viewInfo, vh);

                if (RotationAngle > 0)
                {
                    if (this.m_boundaryPolygon != null)
                    {
                        PointD[] points = m_boundaryPolygon.Points;
                        DrawUtil.DrawPolygon(viewInfo.RenderGraphics, viewInfo.Stroke, vh, points);

                        float x1 = (float)vh.XPositionToPixel(points[0].X);
                        float y1 = (float)vh.YPositionToPixel(points[0].Y);
                        float x2 = (float)vh.XPositionToPixel(points[2].X);
                        float y2 = (float)vh.YPositionToPixel(points[2].Y);
                        gfx.DrawLine(viewInfo.Stroke, x1, y1, x2, y2);

                        x1 = (float)vh.XPositionToPixel(points[1].X);
                        y1 = (float)vh.YPositionToPixel(points[1].Y);
                        x2 = (float)vh.XPositionToPixel(points[3].X);
                        y2 = (float)vh.YPositionToPixel(points[3].Y);
                        gfx.DrawLine(viewInfo.Stroke, x1, y1, x2, y2);
                    }
                }
                else
                {
                    gfx.DrawRectangle(viewInfo.Stroke, rd.X, rd.Y, rd.Width, rd.Height);
                    gfx.DrawLine(viewInfo.Stroke, rd.X, rd.Y, rd.X + rd.Width, rd.Y + rd.Height);
                    gfx.DrawLine(viewInfo.Stroke, rd.X, rd.Y + rd.Height, rd.X + rd.Width, rd.Y);
                }
            }
            else
            {
                // Copying into a RectangleF local gives a value copy, so the shared rectangle is
                // not altered.
                RectangleF drawRect = DrawingConverter.ImageDrawRect;
                drawRect.X = rd.X;
                drawRect.Y = rd.Y;
                drawRect.Width = rd.Width;
                drawRect.Height = rd.Height;

                // Precondition: a positive angle needs the boundary polygon already built, because
                // its first point anchors the image.
                if (RotationAngle > 0) 
                {
                    double pixelY2 = vh.YPositionToPixel(Y2);
                    double pixelY1 = vh.YPositionToPixel(Y1);

                    double rad = MathUtil.DegreeToRadian(RotationAngle);
                    double x2 = 0;
                    double y2 = 0;
                    GeometryUtil.GetRotatePoint(X1, Y1, Y2 - Y1, rad, ref x2, ref y2);
                    double pixelY21 = vh.YPositionToPixel(y2);

                    float f = (float)(pixelY1 - pixelY2);
                    float xx = (float)vh.XPositionToPixel(m_boundaryPolygon.Points[0].X);
                    float yy = (float)vh.YPositionToPixel(m_boundaryPolygon.Points[0].Y);

                    float dx = xx - rd.X;
                    float dy = yy - rd.Y - f;
                    xx = rd.X + dx;
                    yy = rd.Y + f + dy;

                    drawRect.X = 0;
                    drawRect.Y = 0;
                    // The image is drawn at (0,0) in a frame moved to that point's pixel position.
                    // GDI+ turns clockwise on screen for positive angles, so the angle is negated.
                    // ResetTransform then clears every transform on this Graphics.
                    gfx.TranslateTransform(xx, yy);
                    gfx.RotateTransform(-(float)RotationAngle);
                    gfx.DrawImage(this.ImgSrc, drawRect);
                    gfx.ResetTransform();
                }
                else
                {
                    gfx.DrawImage(this.ImgSrc, drawRect);
                }
            }
        }

        /// <summary>
        /// Outlines the polygon or the pixel rectangle; the brush is unused.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            RectDrawer rd = DrawingConverter.GetRectangleDrawer(X1, Y1, X2, Y2, vh);

            if (rd.Width < DrawingConverter.MinimumDrawDimension || rd.Height < DrawingConverter.MinimumDrawDimension) return;

            if (RotationAngle > 0)
            {
                DrawUtil.DrawPolygon(gfx, pen, vh, this.m_boundaryPolygon.Points);
            }
            else
            {
                gfx.DrawRectangle(pen, rd.X, rd.Y, rd.Width, rd.Height);
            }
        }

        /// <summary>
        /// Uses the same cut-off and shape choice as HighlightDraw, but fills the shape with the
        /// brush.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            RectDrawer rd = DrawingConverter.GetRectangleDrawer(X1, Y1, X2, Y2, vh);

            if (rd.Width < DrawingConverter.MinimumDrawDimension || rd.Height < DrawingConverter.MinimumDrawDimension) return;

            if (RotationAngle > 0)
            {
                DrawUtil.DrawFillPolygon(gfx, brush, vh, this.m_boundaryPolygon.Points);
            }
            else
            {
                gfx.FillRectangle(brush, rd.X, rd.Y, rd.Width, rd.Height);
            }
        }

        #endregion

        public System.Drawing.Image ImgSrc { get { return this.m_image; } }
        /// <summary>
        /// When an image and a non-empty id are already set, a different sourceId swaps the image
        /// but keeps the current id, and a matching one changes nothing. Otherwise both are taken
        /// from the arguments.
        /// </summary>
        public void SetImgSrc(System.Drawing.Image img, string sourceId) 
        {
            if (this.m_image != null && !string.IsNullOrEmpty(ImgResourceID))
            {
                if (!ImgResourceID.Equals(sourceId))
                {
                    m_image = img;
                }
            }
            else
            {
                this.ImgResourceID = sourceId;
                m_image = img;
            }
        }

        /// <summary>
        /// Re-encodes the image on each read and returns null when there is no image.
        /// </summary>
        public Byte[] ImgBlob
        {
            get
            {
                if (this.ImgSrc != null)
                {
                    Byte[] imgBlob = ImageUtil.ImageToByteArray(ImgSrc);
                    return imgBlob;
                }

                return null;
            }
        }

        public override int GeomType
        {
            get
            {
                return (int)FigureCategory.Image;
            }
        }

        public override int PureGeomType
        {
            get
            {
                // Base FigureType
                return (int)GeomTypes.Polyline;
            }
        }

        /// <summary>
        /// MessagePack keys 10 to 17 identify the serialized members, so changing a key breaks
        /// reading earlier data.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public string ImgResourceID { get; set; }

        /// <summary>
        /// The code treats X1,Y1 as the minimum corner and X2,Y2 as the maximum corner of the
        /// unrotated box.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(11)]
        public double X1 { get; set; }

        [JsonProperty]
        [MessagePackMember(12)]
        public double Y1 { get; set; }

        [JsonProperty]
        [MessagePackMember(13)]
        public double X2 { get; set; }

        [JsonProperty]
        [MessagePackMember(14)]
        public double Y2 { get; set; }

        [JsonProperty]
        [MessagePackMember(15)]
        public string FilePath { get; set; }

        /// <summary>
        /// Passed through every transform unchanged; nothing here reads them.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(16)]
        public double PixelSizeX { get; set; }

        [JsonProperty]
        [MessagePackMember(17)]
        public double PixelSizeY { get; set; }

        /// <summary>
        /// Derived from the corners, so they are negative if the corners are out of order.
        /// </summary>
        public double Width { get { return X2 - X1; } }
        public double Height { get { return Y2 - Y1; } }

        public ZenbeNex.Kernel.BoxPolygon BoundaryPolygon
        {
            get
            {
                return m_boundaryPolygon;
            }
        }
    }
}
