// Written from its callers (the draw tools and figure controllers of ZenbeNex, CircuitDesignPresentor,
// WiringSystem.Presentor) because no file of the tree held it: they highlight a figure with a pen
// only, where the other copies of the same code pass a null brush.
namespace ZenbeNex
{
    using System.Drawing;
    using ZenbeNex.View;

    public static class FigureDrawExtension
    {
        /// <summary>
        /// Highlights the figure with the pen and no fill brush.
        /// </summary>
        public static void HighlightDraw(this IFigure figure, Graphics gfx, IViewHandler vh, Pen pen)
        {
            figure.HighlightDraw(gfx, vh, pen, null);
        }
    }
}
