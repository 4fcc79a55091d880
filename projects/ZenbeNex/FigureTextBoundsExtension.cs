// Written from its callers (WiringSystem.Presentor's CenterStripJointCreator, FBDInputTextTool and
// SegmentAnnotationMoveStrategy) because no file of the tree held it: they ask a text figure for its
// bound box, and have a figure set its text bound boxes, on the figure itself; FigureItemUtil holds
// both as static methods taking the figure first.
namespace ZenbeNex
{
    using ZenbeNex.Kernel;
    using ZenbeNex.View;

    public static class FigureTextBoundsExtension
    {
        /// <summary>Sets the bound boxes of a text figure's characters (FigureItemUtil.SetTextBoundBoxes).</summary>
        public static bool SetTextBoundBoxes(this IFigure figure, IViewHandler vh)
        {
            return FigureItemUtil.SetTextBoundBoxes(figure, vh);
        }

        /// <summary>The box the text takes on the view (FigureItemUtil.GetTextBoundBox).</summary>
        public static Rectangle2D GetTextBoundBox(this IText text, IViewHandler vh)
        {
            return FigureItemUtil.GetTextBoundBox(text, vh);
        }
    }
}
