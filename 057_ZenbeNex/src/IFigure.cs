/*
 * Every figure implements this on top of IMovable. It carries stroke settings (color, dash style,
 * dash pattern and its name, thickness, PenStyle), rotation, a visible box and a fit box, and
 * drawing in normal, highlight and hit-test forms. It also covers snap, hit and clip tests,
 * geometry comparison, and copy, mirror, scale and rotate calls that return an IFigure.
 * UniqueName, DataId, HashId and Order identify and order it, and Category, GeomType and
 * PureGeomType are plain ints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    public interface IFigure : ZenbeNex.Kernel.IMovable
	{
        string UniqueName
        {
            get;
            set;
        }

        string DashPatternName
        {
            get;
            set;
        }

        Color StrokeColor
        {
            get;
            set;
        }

        DashStyle StrokeDashStyle
        {
            get;
            set;
        }

        float StrokeThickness
        {
            get;
            set;
        }

        double RotationAngle
        {
            get;
            set;
        }

        float[] DashPattern
        {
            get;
            set;
        }

        IRectangle2D VisibleBox
        {
            get;
            set;
        }

        IRectangle2D FitBox
        {
            get;
            set;
        }

        void SetStrokeStyle(IFigure figure);

        void SetStrokeStyle(PenStyle style);

        PenStyle StrokeStyle { get; }

        void Draw(ViewInfo viewInfo, IViewHandler vh);

        void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush);

        void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush);

        /// <summary>
        /// x, y and snapCatg are passed by ref, so the call can change the caller's point and snap
        /// category in place as well as return a bool.
        /// </summary>
        bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg);

        PointD NearPoint(double x, double y);

        bool HitTest(IHitTestInfo hitInfo, IViewHandler vh);

	    /// <summary>
	    /// clipRectPoints is a ref array, so the call may replace the caller's array reference
	    /// itself, not only its elements.
	    /// </summary>
	    bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints);

        bool IsSameGeometry(IFigure other);

        IFigure Copy();

        IFigure MirrorX(double baseY);

        IFigure MirrorY(double baseX);

        /// <summary>
        /// Mirror takes an Axis and one base value. MirrorX takes a Y base and MirrorY an X base.
        /// </summary>
        IFigure Mirror(Axis axis, double baseValue);

        IFigure ScaleAt(double factor, PointD at);

        IFigure RotateAt(double angle, PointD at);

        void Save(IFigure figure);

        void Move(Vector2D delta);
        void SetBoundBoxes();
        void SetBoundBoxes(IRectangle2D box);

        object Tag
        {
            get;
            set;
        }

        int Category
        {
            get;
            set;
        }

        int GeomType
        {
            get;
        }

        int PureGeomType
        {
            get;
        }

        string DataId
        {
            get;
            set;
        }

        int HashId
        {
            get;
            set;
        }

        int Order
        {
            get;
            set;
        }
    }
}
