using System;
using ZenbeNex;
// using Lemonade.Utility.Extends; (no file declares this namespace)
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using ZenbeNex.View;
// using ZenbeNex.SpaceIndex.SpatialIndex; (no file declares this namespace)
using System.Drawing;
// using ZenbeNex.RenderObject; (no file declares this namespace)
using WW.Cad.Drawing.GDI;

namespace CircuitDesignPresentor.ExtendFigure
{
    /// <summary>
    /// 腳位 FIGURE
    /// </summary>
    public class PinFigure : PixelCircleFigure
    {

        public PinFigure()
        {

        }


        public PinFigure(PointD point, double pixelRadius)
            : base(point, pixelRadius)
        {

        }


        public PinFigure(Vector2D point, double pixelRadius)
            : base(point, pixelRadius)
        {

        }

        public PinFigure(double x, double y, double pixelRadius)
            : base(x, y, pixelRadius)
        {

        }

        #region PinFigure member methomed
        /// <summary>
        /// GDI 繪圖函數
        /// </summary>
        /// <param name="gfx"></param>
        /// <param name="vh"></param>
        /// <param name="pen"></param>
        /// <param name="brush"></param>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            float cX = (float)vh.XPositionToPixel(this.CenterX);
            float cY = (float)vh.YPositionToPixel(this.CenterY);

            // The fill is 2.1 radii across but offset by only one radius, so it reaches 0.1 radius
            // further right and down; with radius 10 it spans 21 pixels from cX - 10.
            float lengthX = (float)(this.Radius * 2.1);
            float lengthY = (float)(this.Radius * 2.1);

            // Radius is used directly as pixels while the centre is converted from world
            // coordinates, so the hit area keeps the same screen size at any zoom.
            gfx.FillEllipse(brush, (float)(cX - this.Radius), (float)(cY - this.Radius), lengthX, lengthY);//填滿外面的圈圈
        }


        /// <summary>
        /// 複製自己的座標一個相同座標組合
        /// </summary>
        /// <returns></returns>
        public override IFigure Copy()
        {
            PinFigure copy = new PinFigure(this.CenterX, this.CenterY, this.Radius);
            copy.Category = this.Category;
            copy.CanSee = this.CanSee;
            copy.SetStrokeStyle(this);
            return copy;
        }


        /// <summary>
        /// 對X軸鏡射
        /// </summary>
        /// <param name="baseY"></param>
        /// <returns></returns>
        public override IFigure MirrorX(double baseY)
        {
            return this.Mirror(Axis.X, baseY);
        }


        /// <summary>
        /// 對Y軸鏡射
        /// </summary>
        /// <param name="baseX"></param>
        /// <returns></returns>
        public override IFigure MirrorY(double baseX)
        {
            return this.Mirror(Axis.Y, baseX);
        }


        /// <summary>
        /// 對 {Axis轉軸} 與 {baseBalue 基準屬性}
        /// 為基準 進行鏡射座標轉換
        /// Return IFigure 物件
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="baseValue"></param>
        /// <returns></returns>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] pts = new PointD[] { new PointD(this.CenterX, this.CenterY) };

            PointD[] newPts = axis == Axis.X
                ? GeometryUtil.GetFlipPointsByAxisX(pts, baseValue) : GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);

            // A null flip result makes Mirror return null instead of a figure, so callers must
            // handle null.
            if (newPts == null) return null;

            double newX = newPts[0].X;
            double newY = newPts[0].Y;

            // Only the centre is mirrored; the radius is unchanged.
            PinFigure newFig = new PinFigure(newX, newY, this.Radius);
            newFig.Category = this.Category;
            newFig.CanSee = this.CanSee;
            newFig.SetStrokeStyle(this);
            return newFig;
        }


        /// <summary>
        /// 以 傳入的 at點為基準 並根據factor放大或縮小
        /// Return IFigure 物件
        /// </summary>
        /// <param name="factor"></param>
        /// <param name="at"></param>
        /// <returns></returns>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] transedPs = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(this.CenterX, this.CenterY) }, factor, at);

            // ScaleAt moves only the centre; the radius is not multiplied by factor, so pins keep
            // their size when a drawing is scaled.
            PinFigure newFig = new PinFigure(transedPs[0].X, transedPs[0].Y, this.Radius);
            newFig.Category = this.Category;
            newFig.CanSee = this.CanSee;
            newFig.SetStrokeStyle(this);
            return newFig;
        }


        /// <summary>
        /// 以 傳入的 at點為基準 並"根據角度angle"旋轉
        /// Return IFigure 物件
        /// </summary>
        /// <param name="angle"></param>
        /// <param name="at"></param>
        /// <returns></returns>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD transedP = GeometryUtil.GetRotatePointByAngle(at, new PointD(this.CenterX, this.CenterY), angle);

            // RotateAt moves only the centre; the result's RotationAngle is not set from angle.
            PinFigure newFig = new PinFigure(transedP.X, transedP.Y, this.Radius);
            newFig.Category = this.Category;
            newFig.CanSee = this.CanSee;
            newFig.SetStrokeStyle(this);
            return newFig;
        }


        /// <summary>
        /// 比較圖形是否一樣 (只要傳進來的CenterX,Y,Radius有和自己的其中之一不一樣就回傳false 如果都一樣 才會回傳true)
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool IsSameGeometry(IFigure other)
        {
            PinFigure otherFig = other as PinFigure;
            if (otherFig == null) return false;

            // GeomParamComparer is static and is loaded with three parameters on each call, so
            // comparisons must not overlap across threads.
            GeomParamComparer.NumOfParameter = 3;
            GeomParamComparer.AddCompareParameter(0, this.CenterX, otherFig.CenterX);
            GeomParamComparer.AddCompareParameter(1, this.CenterY, otherFig.CenterY);
            GeomParamComparer.AddCompareParameter(2, this.Radius, otherFig.Radius);

            return GeomParamComparer.Equals();
        }


        /// <summary>
        /// 儲存 (新的 g 取代舊的)
        /// </summary>
        /// <param name="figure"></param>
        public override void Save(IFigure figure)
        {
            PinFigure newFig = figure as PinFigure;

            // Non-PinFigure arguments are ignored and leave this figure unchanged.
            if (newFig != null)
            {
                this.CenterX = newFig.CenterX;
                this.CenterY = newFig.CenterY;
                this.Radius = newFig.Radius;
                this.RotationAngle = newFig.RotationAngle;
            }
        }

        #endregion
    }
}
