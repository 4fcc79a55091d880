/*
 * Contract for a drawable figure in logical coordinates. It covers stroke settings, a visible box
 * and a fit box, drawing and highlighting, hit and clip tests, snapping, and geometric transforms.
 * The drawing and testing methods take an IViewHandler, which converts between logical positions
 * and pixels. Category, GeomType, DataId, HashId and Order are plain identifiers and codes whose
 * meaning the implementers set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;


namespace ZenbeNex
{
    public interface IFigure:IMovable
    {
        string UniqueName { get; set; }



        string DashPatternName { get; set; }

        Color StrokeColor { get; set; }

        System.Drawing.Drawing2D.DashStyle StrokeDashStyle { get; set; }

        float StrokeThickness { get; set; }

        double RotationAngle { get; set; }

        float[] DashPattern { get; set; }

        IRectangle2D VisibleBox { get; set; }

        IRectangle2D FitBox { get; set; }

        void SetStrokeStyle(IFigure figure);

        void SetStrokeStyle(PenStyle style);

        PenStyle StrokeStyle { get; }

        void Draw(ViewInfo viewInfo, IViewHandler vh);

        void HighlightDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen, System.Drawing.Brush brush);

        void HitTestDraw(System.Drawing.Graphics gfx, IViewHandler vh, System.Drawing.Pen pen, System.Drawing.Brush brush);

        /// <summary>
        /// x, y and the snap category are passed by reference, so the figure can write back a
        /// snapped point and the kind of snap found.
        /// </summary>
        bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref  SnapPointCategory snapCatg);

        PointD NearPoint(double x, double y);

        bool HitTest(IHitTestInfo hitInfo, IViewHandler vh);

        /// <summary>
        /// clipRectPoints is passed by reference, so an implementer may replace the array itself,
        /// not just its contents.
        /// </summary>
        bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints);

        bool IsSameGeometry(IFigure other);

        IFigure Copy();

        IFigure MirrorX(double baseY);

        IFigure MirrorY(double baseX);

        IFigure Mirror(Axis axis, double baseValue);

        IFigure Mirror(PointD s, PointD e);

        IFigure ScaleAt(double factor, PointD at);

        IFigure RotateAt(double angle, PointD at);

        void Save(IFigure figure);

        void Move(Lemonade.Mathmatics.Vector2D delta);

        void SetBoundBoxes();

        void SetBoundBoxes(IRectangle2D box);

        object Tag { get; set; }

		int Category { get; set; }

        /// <summary>
        /// An int code; GeomTypes values are powers of two (1, 2, 4 up to 32), so they can be
        /// combined as bit flags.
        /// </summary>
        int GeomType { get; }
        /// ///
        /// `get geometry type. 
        /// `
        /// /// 
        int PureGeomType { get; }

		string DataId { get; set; }

		int HashId { get; set; }

        int Order { get; set; }

    }
}
